/*
 * A plate for onions. It unlocks from saved progress, receives an onion and records it in the
 * plate's order names. On a tap, it passes the onion to the plate manager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class OnionPlate : Plate
{
    GameObject onionInPlate;
    public Sprite unlockImage;
    public override void upgradeItems()
    {
        // A saved 1 under this plate's unlock key swaps in the unlocked sprite and hides the lock.
        if (PlayerPrefs.GetInt(GameConstants.unlockOnionPlate + unlockedNumber, 0) == 1)
        {
            isLocked= false;
            GetComponent<Image>().sprite = unlockImage;
            lockOfPlate.SetActive(false);
        }
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isMainItemPlaced == true && isClickable == true)
        {
            if(PlayerPrefs.GetInt(GameConstants.pooriSaladPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            // The placed flag is cleared only if the manager accepts the onion.
            if (plateManager.clickedOnOnion(onionInPlate))
            {
                isMainItemPlaced = false;
            }
        }

    }

    public void placeOnionOnPlate(GameObject item)
    {
        Debug.Log("Yes Here");
        SoundManager._instance.itemTapSound(1f);
        onionInPlate = item;
        Tutorial.instance.sendIDForTutorial("B2_1");
        // Adds this plate's item name to the order list the plate builds up.
        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        onionInPlate.transform.position = positionOfItems.position;
        // Pointer events pass through the onion image rather than stopping on it.
        onionInPlate.GetComponent<Image>().raycastTarget = false;
        onionInPlate.transform.SetParent(parentOfItems);
        onionInPlate.transform.localScale = Vector3.one;
    }
  

}
