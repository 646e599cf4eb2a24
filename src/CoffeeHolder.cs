/*
 * Provides a slot that holds one coffee cup. placeGlassiOnPosition marks the slot busy, links the
 * cup back to it and tweens the cup to movePosition and then onto the slot. When the first leg
 * ends, it asks the cup to serve itself, which works only with auto-serve on. Serving the cup sets
 * isFree back to true and clears glassOnPosition.
 */
using UnityEngine;
using DG.Tweening;
public class CoffeeHolder : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("Posiitons")]
    public Transform movePosition;
    public GameObject glassOnPosition;

    [Header("Other Variables")]
    public bool isFree;
    public bool isLocked = false;
    public int unlockedNumber;
    public float timeToReach;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void upgradeItem()
    {
        // The key is the coffee-cup flag plus this holder's number, so each holder unlocks with
        // its own tier.
        if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;

        }
    }
    public void placeGlassiOnPosition(GameObject glass)
    {
        isFree = false;
        glassOnPosition = glass;
        // The cup needs this back-reference: it ignores taps while cupHolder is null and clears
        // this slot when served.
        glassOnPosition.GetComponent<CoffeeCup>().cupHolder = this;
        glassOnPosition.transform.DOScale(Vector3.one, 0.5f);
        glassOnPosition.transform.SetParent(transform);
        if (glassOnPosition.transform != null)
        {
            glassOnPosition.transform.DOMove(movePosition.position, 0.2f).OnComplete(()=> 
            {
                glassOnPosition.transform.DOMove(this.transform.position, timeToReach);
                // The auto-serve attempt fires when the cup begins its second move, not when it
                // arrives.
                serveItemAuto();
            });
        }
        
    }
    public void serveItemAuto()
    {
        if(glassOnPosition != null)
        {
            glassOnPosition.GetComponent<CoffeeCup>().serveJuiceAuto();
        }
    }
    public void autoServePowerUpisActive()
    {
        if (glassOnPosition != null)
        {
            glassOnPosition.GetComponent<CoffeeCup>().autoServePowerUpisActive();
        }
    }
}
