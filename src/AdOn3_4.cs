/*
 * Drives a sweet-counter item from the fries unlock level rather than a sauce level. upgradeItem
 * chooses the raw and plated sprites and the fries price, and clickOnItem turns a tap into a
 * plated clone passed to sweetManager.clickOnSweet. The tap path reads sweetPlateImage, which only
 * upgradeItem assigns.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdOn3_4 : Sweets
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // With the key suffixed "2" set to 1, the sprites at index 2 are used. For example, a
        // player whose saved values are 1 for both "1" and "2" still gets index 2, because this
        // branch runs first.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaFries + "2", 0) == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[2];
            GetComponent<Image>().sprite = sweetRawImage[2];

        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaFries + "1", 0) == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[1];
            GetComponent<Image>().sprite = sweetRawImage[1];
        }
        else
        {
            sweetPlateImage = sweetUpgrade2PlateImage[0];
            GetComponent<Image>().sprite = sweetRawImage[0];
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES;

    }
    public override void DoActiveItems()
    {
        // byDefaultUnlock shows the item even with no saved unlock flag; otherwise a missing key
        // reads as 0 and the object is deactivated.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound();
            }

            this.gameObject.SetActive(true);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            cloneObject.GetComponent<Sweets>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = sweetPlateImage;
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            // The clone sits over the original, so disabling its raycast target lets later taps
            // reach the original item.
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            sweetManager.clickOnSweet(cloneObject);
        }
    }
}
