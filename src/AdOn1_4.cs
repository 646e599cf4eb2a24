/*
 * Shows a sweet item at the sauce upgrade level saved in PlayerPrefs and, on tap, spawns a plated
 * copy for the sweet manager. upgradeItem runs DoActiveItems first, so the object is shown or
 * hidden before its sprites and price are set. clickOnItem uses the sweetPlateImage that
 * upgradeItem picked, so upgradeItem must run before the first tap.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdOn1_4 : Sweets
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // Level 2 is checked before level 1, so if both saved flags are 1 the higher one wins;
        // with neither set, the base sprites at index 0 are used.
        if (PlayerPrefs.GetInt(GameConstants.upgradeShawarmaSauce + "2", 0) == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[2];
            transform.GetComponent<Image>().sprite = sweetRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeShawarmaSauce + "1", 0) == 1)
        {
            sweetPlateImage = sweetUpgrade2PlateImage[1];
            transform.GetComponent<Image>().sprite = sweetRawImage[1];
        }
        else
        {
            sweetPlateImage = sweetUpgrade2PlateImage[0];
            transform.GetComponent<Image>().sprite = sweetRawImage[0];
        }

        priceOfItem = ItemsEconomy.instance.PRICE_OF_SHAWARMA_SAUCE;

    }
    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            // The unlock particles and sound fire only on the first unlocked activation, since the
            // Particles key is saved as 1 right here.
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
            // The clone copies this object's components, so its particles are switched off and its
            // raycast target cleared to keep it from taking taps meant for the original.
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = sweetPlateImage;
            cloneObject.GetComponent<Sweets>().unlockParticles.SetActive(false);
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            sweetManager.clickOnSweet(cloneObject);
        }
    }

}
