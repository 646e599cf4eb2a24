/*
 * Works the same way as the other sauce add-on but reads the unlockDosaSauce upgrade flags and
 * PRICE_OF_DOSA_SAUCE. Visibility and tier are set in upgradeItem, and a click produces a plated
 * clone that sauceManager takes over.
 */
using UnityEngine;

public class AdOn3_2 : Sauce
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // With flag "2" = 0 and flag "1" = 1, the middle branch runs, so index 1 supplies both the
        // plated and the raw sprite.
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaSauce + "2", 0) == 1)
        {
            saucePlateImage = sauceUpgrade2PlateImage[2];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockDosaSauce + "1", 0) == 1)
        {
            saucePlateImage = sauceUpgrade2PlateImage[1];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[1];
        }
        else
        {
            saucePlateImage = sauceUpgrade2PlateImage[0];
            GetComponent<UnityEngine.UI.Image>().sprite = sauceRawImage[0];
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_DOSA_SAUCE;
    }
    public override void DoActiveItems()
    {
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
            // The copy is reparented under this object with its local scale reset to one so it
            // matches the original's size. SetNativeSize then fits it to the plate sprite.
            cloneObject = Instantiate(gameObject, transform.position, Quaternion.identity);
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
