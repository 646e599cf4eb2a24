/*
 * Runs one sauce item. DoActiveItems shows or hides it from its saved unlock flag, upgradeItem
 * then picks its raw and plated sprites and its price, and clickOnItem passes a plated copy to the
 * sauce manager. It reads the same chiniesRiceUpgraded level as AdOn4_1, so one rice upgrade
 * changes the plate art of both.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
 
public class AdOn2_1 : Sauce
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // The chiniesRiceUpgraded level selects sauceUpgrade0/1/2PlateImage, highest suffix first,
        // and the unlockChiniesRiceSauce level selects index 0 to 2. With no flags set the result
        // is sauceUpgrade0PlateImage[0] and sauceRawImage[0].
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[2];
                // The tray sprite index tracks only the sauce level.
                GetComponent<Image>().sprite = sauceRawImage[2];

            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[1];
                GetComponent<Image>().sprite = sauceRawImage[1];

            }
            else
            {
                saucePlateImage = sauceUpgrade2PlateImage[0];
                GetComponent<Image>().sprite = sauceRawImage[0];

            }
        }
        else if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[2];
                GetComponent<Image>().sprite = sauceRawImage[2];

            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[1];
                GetComponent<Image>().sprite = sauceRawImage[1];

            }
            else
            {
                saucePlateImage = sauceUpgrade1PlateImage[0];
                GetComponent<Image>().sprite = sauceRawImage[0];

            }
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[2];
                GetComponent<Image>().sprite = sauceRawImage[2];

            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[1];
                GetComponent<Image>().sprite = sauceRawImage[1];

            }
            else
            {
                saucePlateImage = sauceUpgrade0PlateImage[0];
                GetComponent<Image>().sprite = sauceRawImage[0];

            }
        }
        // The price is the same whichever sprites were chosen.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE;
    }
    public override void DoActiveItems()
    {
        // An item shown only because of byDefaultUnlock still gets the one-time particle step on
        // its first run.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
			if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name+"Particles", 0) == 0)
			{
				// The flag is saved before the effect, so later calls skip the particles and
				// sound, including after a restart.
				PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
				unlockParticles.SetActive(true);
				SoundManager._instance.upgradeItemSound();
			}

			gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            // The clone carries its own Sauce component copied from this one, so its particles
            // must be turned off before it shows as a plate.
            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = saucePlateImage;
            cloneObject.transform.SetParent(transform);
            cloneObject.transform.localScale = Vector3.one;
            // Native size matches the plate sprite, and turning off raycastTarget lets later taps
            // still reach this item beneath the clone.
            cloneObject.GetComponent<Image>().SetNativeSize(); 
            cloneObject.GetComponent<Image>().raycastTarget = false;
            // The price is applied to the clone before it is handed to sauceManager.clickOnSauce.
            setPrice(cloneObject);
            sauceManager.clickOnSauce(cloneObject);
        }
    }
}
