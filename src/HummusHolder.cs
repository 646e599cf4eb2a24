/*
 * Provides a slot that holds one hummus dish. placeHummusOnPosition marks the slot busy, links the
 * dish back to it, makes the dish opaque and tweens it to movePosition and then onto the slot.
 * Only on arrival does it parent the dish, make it tappable and try auto-serve. Serving the dish
 * sets isFree back to true and clears hummusOnPlace.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class HummusHolder : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject hummusOnPlace;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked = false;
    public int unlockedNumber;
    public float scaleOfItem;
    public float timeToReach;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void upgradeItem()
    {
        // The key is the hummus-making upgrade flag plus this holder's number.
        if(PlayerPrefs.GetInt(GameConstants.upgradeHummusMaking+unlockedNumber.ToString(),0)==1)
        {
            isLocked = false;
            isFree = true;
        }
    }
    public void placeHummusOnPosition(GameObject hummus)
    {
        // The tutorial step is sent on every placement, not only the first.
        Tutorial.instance.sendIDForTutorial("D1_2_Click");
        isFree = false;
        hummusOnPlace = hummus;
        hummusOnPlace.GetComponent<Hummus>().hummusHolder = this;
        // Full opaque white so the dish shows its sprite's own colours.
        hummusOnPlace.GetComponent<Image>().color = new Color (1, 1, 1, 1);
        // The dish grows to scaleOfItem while it moves and is reset to unit scale after it is
        // parented on arrival.
        hummusOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
        SoundManager._instance.cakeOrPiePlaceSound(1.0f);
        if (hummusOnPlace.transform != null)
        {
            hummusOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(()=> 
            {
                hummusOnPlace.transform.DOMove(this.transform.position, timeToReach).OnComplete(()=> 
                {
                    if(hummusOnPlace.transform!=null)
                    {
                        // Taps are enabled only on arrival, so the dish cannot be tapped while it
                        // is moving.
                        hummusOnPlace.GetComponent<Image>().raycastTarget = true;
                        hummusOnPlace.transform.SetParent(this.transform);
                        hummusOnPlace.transform.localScale = Vector3.one;
                        // Auto-serve succeeds here only if the dish's auto-serve is already on.
                        serveItemAuto();

                    }
                });
                
            });
        }
    }
    public void serveItemAuto()
    {
        if(hummusOnPlace != null)
        {
            hummusOnPlace.GetComponent<Hummus>().serveHummusAuto();
        }
    }
    public void autoServePowerUpisActive()
    {
        if (hummusOnPlace != null)
        {
            hummusOnPlace.GetComponent<Hummus>().autoServePowerUpisActive();
        }
    }
}
