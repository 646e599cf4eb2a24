/*
 * Runs a vegetable add-on button. upgradeItem first shows or hides the button through
 * DoActiveItems. It then picks one of three sprite tiers from saved upgrade flags and loads the
 * item's price. clickOnItem spawns a plated copy of the button and passes it to vegitableManager.
 * vegiPlateImage carries the chosen tier from upgradeItem to clickOnItem, so upgradeItem must run
 * before clicks show the right plate sprite.
 */
using UnityEngine;

public class AdOn1_2 : Vegitables
{
    public override void upgradeItem()
    {

        DoActiveItems();
        // Tiers are checked from the highest down, so a saved "2" flag wins even when "1" is also
        // set. With neither flag set, index 0 is used.
        if (PlayerPrefs.GetInt(GameConstants.upgradeDosaSalad+"2",0) == 1) {
            vegiPlateImage = vegiUpgrade2PlateImage[2];
            transform.GetComponent<UnityEngine.UI.Image>().sprite = vegiRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeDosaSalad+"1",0) == 1) {
            vegiPlateImage = vegiUpgrade2PlateImage[1];
            transform.GetComponent<UnityEngine.UI.Image>().sprite = vegiRawImage[1];
        }
        else
        {
            vegiPlateImage = vegiUpgrade2PlateImage[0];
            transform.GetComponent<UnityEngine.UI.Image>().sprite = vegiRawImage[0];
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_DOSA_SALAD;
    }

    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + gameObject.name, 0) == 1 || byDefaultUnlock)
        {

            // The extra "Particles" key makes the unlock effect and sound play only the first time
            // this object is found unlocked. Later calls just activate it.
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
            cloneObject.GetComponent<UnityEngine.UI.Image>().sprite = vegiPlateImage;
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            cloneObject.transform.SetParent(transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
            cloneObject.GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }
}
