/*
 * Runs a plate that takes a jalaibi item as its main dish, shows it as a sheera bowl, and on tap
 * asks plateManager to move it on. placeJalaibiOnPlate must run first, because it sets
 * isMainItemPlaced and jalaibiInPlate, which OnPointerClick needs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SheeraPlate : Plate
{
    GameObject jalaibiInPlate;

    public override void upgradeItems()
    {
        // The plate unlocks when the saved flag for its unlockedNumber is 1; without it, the plate
        // keeps whatever lock state it already has.
        if (PlayerPrefs.GetInt(GameConstants.unlockSheeraPlate + unlockedNumber, 0) == 1)
        {
            isLocked = false;

            lockOfPlate.SetActive(false);
        }

    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isMainItemPlaced)
        {
            if (PlayerPrefs.GetInt(GameConstants.sheeraPlateToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }

            // The plate is cleared only when plateManager reports success; otherwise the bowl
            // stays and another tap can retry.
            if (plateManager.placeJalaibiInPlate(jalaibiInPlate))
            {
                isMainItemPlaced = false;

            }
        }
    }

    public void placeJalaibiOnPlate(GameObject item)
    {
        Debug.Log("Yes Here");
        SoundManager._instance.itemTapSound(1);
        item.GetComponent<CookingItem>().doFreeStove();

        jalaibiInPlate = item;
        Tutorial.instance.sendIDForTutorial("A1_2");

        orderNames.Add(nameOfItem);
        isMainItemPlaced = true;
        jalaibiInPlate.GetComponent<Image>().sprite = item.GetComponent<Jalaibi>().sheeraBowl;
        jalaibiInPlate.GetComponent<Image>().SetNativeSize();
        jalaibiInPlate.transform.position = positionOfItems.position;
        jalaibiInPlate.GetComponent<Image>().raycastTarget = false;
        jalaibiInPlate.transform.SetParent(parentOfItems);
        jalaibiInPlate.transform.localScale = Vector3.one;
    }
}
