/*
 * Runs one vegetable topping slot, choosing from saved PlayerPrefs flags which raw sprite it shows
 * and which plated sprite it hands out. It shows or hides itself by its unlock flag, and on a tap
 * it spawns a plated copy for the vegetable manager. upgradeItem calls DoActiveItems and then sets
 * vegiPlateImage and priceOfItem. It has to run before any tap, because clickOnItem reads both of
 * those values through the clone and setPrice.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class AdOn1 : Vegitables
{


    public override void upgradeItem()
    {

        DoActiveItems();
        // The outer branch picks the plate array by the highest saved meatPattyUpgraded level (2
        // before 1, else 0). The inner branch picks the index by the highest unlockTomato level.
        // For example, patty flag 1 set, tomato 2 unset and tomato 1 set gives
        // vegiUpgrade1PlateImage[1] and vegiRawImage[1]. Each array needs at least three entries.
        if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade2PlateImage[2];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "1", 0) == 1)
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

        else if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade1PlateImage[2];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "1", 0) == 1)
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
            if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade0PlateImage[2];
                this.transform.GetComponent<Image>().sprite = vegiRawImage[2];
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockTomato + "1", 0) == 1)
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
        // The price comes from the same economy entry whatever sprite level was chosen.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_VEGITABLE_TOMATO_SALAD;
    }

    public override void DoActiveItems()
    {
        // The saved flag is keyed by this GameObject's name, so renaming the object in the scene
        // makes it read a different flag.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + this.name, 0) == 1 || byDefaultUnlock) {
            // The Particles flag is saved before the effect starts, so the unlock particles and
            // sound play only on the first activation, not on every upgradeItem call.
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
            // The clone copies this whole GameObject, this component included, and is then
            // reshaped into a plated item that ignores raycasts so it cannot catch taps meant for
            // this slot.
            cloneObject = Instantiate(this.transform.gameObject, this.transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;

            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);

            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;

            // This call comes after the sprite swap so the clone takes the plate sprite's size,
            // not the raw one's.
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }

    public override void autoServe()
    {
        base.autoServe();
    }

    public override void disableTouch()
    {
        base.disableTouch();
    }

    public override void enableTouch()
    {
        base.enableTouch();
    }
}
