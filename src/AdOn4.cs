/*
 * Runs the sauce slot that is tied to the fish upgrade. It picks a raw sprite and a plated sprite
 * from saved flags, toggles itself by its unlock flag, and hands a plated clone to the sauce
 * manager when tapped or auto-served. saucePlateImage and priceOfItem are only set by upgradeItem,
 * which has to run before any serving.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AdOn4 : Sauce
{

    public override void upgradeItem()
    {

        DoActiveItems();
        // The fish upgrade level picks the plate array, with 2 checked first, then 1, then 0. The
        // unlockSauce level picks the index used for both the plate and the raw sprite. For
        // example, fish 1 set and sauce 2 set gives sauceUpgrade1PlateImage[2] and
        // sauceRawImage[2].
        if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[2];
                this.GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[1];
                this.GetComponent<Image>().sprite = sauceRawImage[1];
            }
            else
            {
                saucePlateImage = sauceUpgrade2PlateImage[0];
                this.GetComponent<Image>().sprite = sauceRawImage[0];
            }
        }

        else if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[2];
                this.GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[1];
                this.GetComponent<Image>().sprite = sauceRawImage[1];
            }
            else
            {
                saucePlateImage = sauceUpgrade1PlateImage[0];
                this.GetComponent<Image>().sprite = sauceRawImage[0];
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[2];
                this.GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockSauce + "1", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[1];
                this.GetComponent<Image>().sprite = sauceRawImage[1];
            }
            else
            {
                saucePlateImage = sauceUpgrade0PlateImage[0];
                this.GetComponent<Image>().sprite = sauceRawImage[0];
            }
        }
        // This price is independent of the level branch chosen above.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_SAUCE;
    }
    public override void DoActiveItems()
    {
        // The unlock check reads a flag keyed by this object's name, so the scene object name has
        // to stay stable.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            // Saving the Particles flag first limits the unlock effect and sound to the first
            // activation.
            if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name+"Particles", 0) == 0) {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);

                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(1);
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
            // The clone takes on every component of this object. Its particles, sprite, scale,
            // size and raycast flag are reset so it acts as a passive plated item under this slot.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = saucePlateImage;
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            // setPrice runs before the clone is handed to the manager, so the manager receives it
            // already priced.
            setPrice(cloneObject);
            sauceManager.clickOnSauce(cloneObject);
        }
    }

    public override void autoServe()
    {
        base.autoServe();
    }
}
