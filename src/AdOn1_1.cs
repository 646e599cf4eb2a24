/*
 * Sets up one tray side dish: it shows or hides the dish by its saved unlock flag, picks its raw
 * and plated sprites and its price from saved upgrade flags, and spawns a plated copy when tapped.
 * upgradeItem calls DoActiveItems first, so sprites and price are set even when the dish ends up
 * hidden. Each later tap clones the plate sprite that upgradeItem last chose.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
 
public class AdOn1_1 : Vegitables
{
    public override void upgradeItem()
    {
        DoActiveItems();
        // The meatShashlikUpgraded level (suffix "2" tested before "1") picks the plate array and
        // the unlockOnionSalad level picks the index. For example, upgraded "1" plus salad "2"
        // gives vegiUpgrade1PlateImage[2]. Every array needs three entries.
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "2", 0) == 1)
            {

                vegiPlateImage  = vegiUpgrade2PlateImage[2];
                // The raw sprite follows only the salad level; the upgrade level changes only the
                // plate sprite.
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "1", 0) == 1)
            {
                vegiPlateImage  = vegiUpgrade2PlateImage[1];
                transform.GetComponent<Image>().sprite = vegiRawImage[1];
                
            }
            else
            {
                vegiPlateImage = vegiUpgrade2PlateImage[0];
                transform.GetComponent<Image>().sprite = vegiRawImage[0];
               
            }
        }
        else if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "2", 0) == 1)
            {

                vegiPlateImage  = vegiUpgrade1PlateImage[2];
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "1", 0) == 1)
            {
                vegiPlateImage  = vegiUpgrade1PlateImage[1];
                transform.GetComponent<Image>().sprite = vegiRawImage[1];
                
            }
            else
            {
                vegiPlateImage = vegiUpgrade1PlateImage[0];
                transform.GetComponent<Image>().sprite = vegiRawImage[0];
               
            }
        }
        else
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "2", 0) == 1)
            {

                vegiPlateImage  = vegiUpgrade0PlateImage[2];
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockOnionSalad + "1", 0) == 1)
            {
                vegiPlateImage  = vegiUpgrade0PlateImage[1];
                transform.GetComponent<Image>().sprite = vegiRawImage[1];
                
            }
            else
            {
                vegiPlateImage = vegiUpgrade0PlateImage[0];
                transform.GetComponent<Image>().sprite = vegiRawImage[0];
                
            }
        }
        priceOfItem = ItemsEconomy.instance.PRICE_OF_ONION_MIX_SALAD;
    }
    public override void DoActiveItems()
    {
        // Both flags are keyed by the GameObject name, so renaming the object loses its saved
        // state. byDefaultUnlock shows the dish with no saved flag.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
          if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
          {
            // Writing the Particles flag before the effect makes the unlock particles and sound
            // play once per item name, not on every upgradeItem call.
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
            // Instantiate copies this whole object, including any active unlockParticles, which is
            // why the copy's particles are switched off below.
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            cloneObject.transform.SetParent(transform);
            // SetParent keeps the world transform, so scale is reset to one. raycastTarget is off
            // so the clone doesn't catch taps meant for this item.
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }
}
