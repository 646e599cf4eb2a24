/*
 * Runs the lettuce topping slot that is tied to the fish upgrade. It chooses a raw sprite and a
 * plated sprite from saved flags, toggles itself by its unlock flag, and clones a plated item for
 * the vegetable manager when tapped. upgradeItem must have run for vegiPlateImage and priceOfItem
 * to hold usable values when clickOnItem or autoServe fire.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class AdOn2 : Vegitables
{


    public override void upgradeItem()
    {

        DoActiveItems();
        // The fish upgrade level picks the plate array, checking 2 before 1 with 0 as fallback.
        // The lettuce unlock level picks the index into both that array and vegiRawImage. For
        // example, fish 2 set and lettuce 2 set gives vegiUpgrade2PlateImage[2] with
        // vegiRawImage[2], and no flags at all gives index 0 of vegiUpgrade0PlateImage.
        if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockLettuce + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade2PlateImage[2];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockLettuce + "1", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade2PlateImage[1];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[1];
            }
            else
            {
                vegiPlateImage = vegiUpgrade2PlateImage[0];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[0];
            }
        }

        else if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockLettuce + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade1PlateImage[2];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockLettuce + "1", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade1PlateImage[1];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[1];
            }
            else
            {
                vegiPlateImage = vegiUpgrade1PlateImage[0];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[0];
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockLettuce + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade0PlateImage[2];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockLettuce + "1", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade0PlateImage[1];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[1];
            }
            else
            {
                vegiPlateImage = vegiUpgrade0PlateImage[0];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[0];
            }
        }
        // The lettuce price is fixed and does not depend on which level branch ran.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD;
    }
    public override void DoActiveItems()
    {
        // The item is shown when its name-keyed saved flag is 1 or byDefaultUnlock is true, and
        // hidden otherwise.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock) {
            // The persisted Particles flag makes the unlock effect and sound a one-time event per
            // object name, surviving restarts.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 0) == 0) {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + this.name + "Particles", 1);

                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(1);
            }
            this.gameObject.SetActive(true);
        }
        else {
            this.gameObject.SetActive(false);
        }
    }

    public override void clickOnItem()
    {
        if (isClickable)
        {
            Tutorial.instance.offTutorial();
            // The copy is made at this slot's position and carries every component of this object,
            // including its unlock particles, which are switched off on the clone.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;

            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            // SetParent keeps world position, so the clone appears over the slot, and its local
            // scale is then forced to one.
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            // Turning off raycasts keeps the clone from blocking taps on the slot beneath it.
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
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
