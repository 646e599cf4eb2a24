/*
 * Picks raw and plated sprites and the price for a vegetable item from the salad upgrade level
 * saved in PlayerPrefs, and on tap clones itself as a plated serving for the vegitableManager.
 * DoActiveItems runs at the start of upgradeItem. clickOnItem depends on vegiPlateImage being set
 * by an earlier upgradeItem call.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdOn2_4 : Vegitables
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // Saved flags are tested from level 2 down, so a player with levels 1 and 2 both marked
        // gets index 2; both arrays need at least three entries for the top level.
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSalad + "2", 0) == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[2];
            GetComponent<Image>().sprite = vegiRawImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSalad + "1", 0) == 1)
        {
            vegiPlateImage = vegiUpgrade2PlateImage[1];
            GetComponent<Image>().sprite = vegiRawImage[1];
        }
        else
        {
            vegiPlateImage = vegiUpgrade2PlateImage[0];
            GetComponent<Image>().sprite = vegiRawImage[0];
        }

        priceOfItem = ItemsEconomy.instance.PRICE_OF_MANDI_SALAD;
    }
    public override void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            // This saved flag makes the unlock effect happen once per object name, across
            // sessions.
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
            // Particles are turned off on the clone before it is reparented under this item, so
            // the copy never replays the unlock effect.
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
            cloneObject.transform.SetParent(this.transform);
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }

}
