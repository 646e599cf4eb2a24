/*
 * Runs a plate slot that shows its unlocked art once its saved flag is set and then accepts a
 * fries item. placeFriesPlate parks the item at the item position and records the order name. A
 * later tap hands the item to the plate manager, and the plate is freed only if the manager
 * accepts it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class FriesPlate : Plate
{
    private GameObject friesInPlate;
    public Sprite unlockImage;
    public override void upgradeItems()
    {
        // The key is the shawarma plate flag plus this plate's number.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaPlate + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            this.GetComponent<Image>().sprite = unlockImage;
            lockOfPlate.SetActive(false);
        }
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isMainItemPlaced && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.shawarmaPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            if (plateManager.clickedOnFries(friesInPlate))
            {
                // If the manager returns false, the fries stay placed and a later tap can retry.
                isMainItemPlaced = false;
            }
        }
    }
    public void placeFriesPlate(GameObject item)
    {
        Debug.Log("Yes Here");
        SoundManager._instance.itemTapSound(1.0f);
        friesInPlate = item;
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        friesInPlate.transform.position = positionOfItems.position;
        // raycastTarget off lets taps reach the plate rather than the fries.
        friesInPlate.GetComponent<Image>().raycastTarget = false;
        friesInPlate.transform.SetParent(parentOfItems);
        friesInPlate.transform.localScale = Vector3.one;
    } 
}
