/*
 * A slot that receives a freshly made gol gappy and animates it into place. Once the item arrives,
 * the slot makes it tappable and tries to auto-serve it. The slot unlocks with the maker's upgrade
 * level and passes power-up calls on to the item it holds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GolGappyHolder : MonoBehaviour
{
    [Header("Managers")]
    public  IndianDishesHolderManager indianDishesHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject gollGappyOnPlace;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked;
    public int unlockedNumber;
    public float scaleOfItem;
    public float timeToReach;
    // Start is called before the first frame update
    void Start()
    {

    }

    public void upgradeItem()
    {
        // Holder unlock follows the maker upgrade key joined with this holder's number, so the
        // slot opens at that maker level.
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;
        }
    }
    public void placeGolGappyOnPosition(GameObject galGappy)
    {
        Tutorial.instance.sendIDForTutorial("D1_1_Click");
        isFree = false;
        gollGappyOnPlace = galGappy;
        gollGappyOnPlace.gameObject.GetComponent<GolGappy>().golGappyHolder = this;
        // A full white, fully opaque tint shows the item in its own colours.
        gollGappyOnPlace.gameObject.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        gollGappyOnPlace.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.4f);
        SoundManager._instance.cakeOrPiePlaceSound(1f);
        if(gollGappyOnPlace.transform != null)
        {
            // The item hops to movePosition in 0.2 s, then travels home over timeToReach; only on
            // arrival is it reparented and made clickable.
            gollGappyOnPlace.transform.DOMove(movePosition.position, 0.2f).OnComplete(() =>
            {
                gollGappyOnPlace.transform.DOMove(transform.position, timeToReach).OnComplete(() =>
                {
                    if (gollGappyOnPlace.transform != null)
                    {
                        // Taps are accepted only after the item has arrived.
                        gollGappyOnPlace.gameObject.GetComponent<Image>().raycastTarget = true;
                        gollGappyOnPlace.transform.SetParent(transform);
                        // Local scale is reset after reparenting, which overrides the 0.4 s scale
                        // tween started above.
                        gollGappyOnPlace.transform.localScale = Vector3.one;
                        serveItemAuto();
                    }
                });
            });
        }
      
    }

    public void serveItemAuto()
    {
        if (gollGappyOnPlace != null)
        {
            gollGappyOnPlace.GetComponent<GolGappy>().serveGolGappyAuto();
        }
    }

    public void autoServePowerUpisActive()
    {
        if (gollGappyOnPlace != null)
        {
            gollGappyOnPlace.GetComponent<GolGappy>().autoServePowerUpisActive();
        }
    }
}
