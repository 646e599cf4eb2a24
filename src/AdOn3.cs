/*
 * Runs the ketchup sauce slot that is tied to the patty upgrade. It chooses a raw sprite and a
 * plated sprite from saved flags, hides itself until unlocked, and on a tap spawns a plated clone
 * for the sauce manager. upgradeItem runs DoActiveItems and then sets saucePlateImage and
 * priceOfItem. clickOnItem uses both through the clone and setPrice.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class AdOn3 : Sauce
{

    public override void upgradeItem()
    {
        DoActiveItems();
        // The patty upgrade level chooses among sauceUpgrade2/1/0PlateImage, checking the higher
        // level first. The unlockKitchup level chooses the index, which is shared with
        // sauceRawImage. For example, patty 2 unset, patty 1 set and ketchup 1 set gives
        // sauceUpgrade1PlateImage[1] and sauceRawImage[1].
        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade2PlateImage[2];
                this.GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "1", 0) == 1)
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

        else if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade1PlateImage[2];
                this.GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "1", 0) == 1)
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
            if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "2", 0) == 1)
            {
                saucePlateImage = sauceUpgrade0PlateImage[2];
                this.GetComponent<Image>().sprite = sauceRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockKitchup + "1", 0) == 1)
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
        priceOfItem = ItemsEconomy.instance.PRICE_OF_KITCHUP;
    }

    public override void DoActiveItems()
    {
        // Unlock comes from a saved flag keyed by this GameObject's name, or from byDefaultUnlock.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock)
        {
            // The Particles flag is written before the effect, so the particles and sound fire
            // once per name and never again after later upgradeItem calls.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 0) == 0)
            {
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
            // The clone copies this object with its Sauce-derived component. GetComponent<Sauce>()
            // therefore finds this subclass on it, and its particles are turned off.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Sauce>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = saucePlateImage;
            // The clone is parented under this slot, keeping its world position, and then has its
            // local scale reset to one.
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            // Native size is applied after the plate sprite is set, so the clone matches that
            // sprite.
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            sauceManager.clickOnSauce(cloneObject);
        }
    }

    public override void disableTouch()
    {
        base.disableTouch();
    }

    public override void enableTouch()
    {
        base.enableTouch();
    }

    public override void autoServe()
    {
        base.autoServe();
    }

}
