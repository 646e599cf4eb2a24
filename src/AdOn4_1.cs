/*
 * Runs the rice side-salad item. DoActiveItems shows it only when its saved unlock flag is set or
 * byDefaultUnlock is true, upgradeItem then chooses sprites and price from saved levels, and
 * clickOnItem hands a plated clone to vegitableManager. It shares the chiniesRiceUpgraded level
 * with AdOn2_1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
 
public class AdOn4_1 : Vegitables
{
    public override void upgradeItem()
    {
       DoActiveItems();
        // chiniesRiceUpgraded chooses among vegiUpgrade0/1/2PlateImage and
        // unlockChinies_Rice_Salad chooses the index. For example, only salad "1" set gives
        // vegiUpgrade0PlateImage[1] and vegiRawImage[1].
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "2", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade2PlateImage[2];
                // The tray sprite uses the same index as the plate but ignores the upgrade level.
                transform.GetComponent<Image>().sprite = vegiRawImage[2];

            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "1", 0) == 1)
            {
                vegiPlateImage = vegiUpgrade2PlateImage[1];
                transform.GetComponent<Image>().sprite = vegiRawImage[1];

            }
            else
            {
                vegiPlateImage = vegiUpgrade2PlateImage[0];
                transform.GetComponent<Image>().sprite = vegiRawImage[0];

            }
        }
        else if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "2", 0) == 1)
            {

                vegiPlateImage  = vegiUpgrade1PlateImage[2];
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "1", 0) == 1)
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
            if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "2", 0) == 1)
            {

                vegiPlateImage  = vegiUpgrade0PlateImage[2];
                transform.GetComponent<Image>().sprite = vegiRawImage[2];
                
            }
            else if (PlayerPrefs.GetInt(GameConstants.unlockChinies_Rice_Salad + "1", 0) == 1)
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
        // The price comes from ItemsEconomy for every branch above.
        priceOfItem = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SALAD;
    }
    public override void DoActiveItems()
    {
        // When neither flag nor byDefaultUnlock holds, the whole object is deactivated, which also
        // stops it receiving taps.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
                if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
			{
				// Saving the flag first keeps the particles and upgrade sound from repeating on
				// later calls.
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
            // The clone starts as an exact copy of this item, tray sprite and particles included,
            // so both are replaced on the copy.
            cloneObject = Instantiate(transform.gameObject, transform.position, Quaternion.identity);
            cloneObject.GetComponent<Image>().sprite = vegiPlateImage;
            cloneObject.GetComponent<Vegitables>().unlockParticles.SetActive(false);
            // Because SetParent keeps world scale, localScale is forced to one before
            // SetNativeSize fits the plate sprite.
            cloneObject.transform.SetParent(transform );
            cloneObject.transform.localScale = Vector3.one;
            cloneObject.GetComponent<Image>().SetNativeSize();
            // With raycasts off, the clone cannot block taps on the item it sits over.
            cloneObject.GetComponent<Image>().raycastTarget = false;
            setPrice(cloneObject);
            // The clone has its price set before vegitableManager.clickeOnVegitable receives it.
            vegitableManager.clickeOnVegitable(cloneObject);
        }
    }
}
