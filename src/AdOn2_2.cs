/*
 * Drives a sauce add-on keyed by the upgradePooriSauce flags. upgradeItem toggles the object by
 * its unlock state, selects the raw and plated sprite tier, and reads PRICE_OF_POORI_SAUCE.
 * clickOnItem copies the object, swaps in the plated sprite and hands the copy to
 * sauceManager.clickOnSauce.
 */
using UnityEngine;

public class AdOn2_2 : Sauce
{
    public override void upgradeItem()
    {
        DoActiveItems();
        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSauce + "2", 0) == 1)
        {
            saucePlateImage = sauceUpgrade2PlateImage[2];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradePooriSauce + "1", 0) == 1)
        {
            saucePlateImage = sauceUpgrade2PlateImage[1];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[1];
        }
        else
        {
            saucePlateImage = sauceUpgrade2PlateImage[0];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[0];
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_POORI_SAUCE;
    }
    public override void DoActiveItems()
    {
        // byDefaultUnlock shows the item even when no unlock flag is saved. Otherwise the whole
        // object is hidden.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + gameObject.name, 0) == 1 || byDefaultUnlock)
        {

            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + gameObject.name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + gameObject.name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(1);
            }
            gameObject.SetActive(true);
        }
        else
            gameObject.SetActive(false);
    }
    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            cloneObject = Instantiate(gameObject, transform.position, Quaternion.identity);
            // The copy inherits the particles that may be active on this object, so they are
            // switched off on the clone. raycastTarget is cleared below so the floating copy does
            // not catch taps meant for the item beneath it.
            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<UnityEngine.UI.Image>().sprite = saucePlateImage;
            cloneObject.transform.SetParent(transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            cloneObject.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
            setPrice(cloneObject);
            sauceManager.clickOnSauce(cloneObject);
        }
    }
}
