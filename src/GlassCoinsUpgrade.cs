/*
 * Handles a three-tier upgrade that raises the cold-drink sale price, with progress saved under
 * flags keyed by both the coins and juice-glass constants. The refresh reads these flags in order,
 * with later ones overriding earlier values, and then redraws the tile. changeGlassUpgradeImages
 * can replace every tier's picture with one glass sprite and then re-runs the refresh so that
 * sprite is shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlassCoinsUpgrade : UpgradeItems
{
   void Start()
   {   
       updateStatusOfUpgrade();
   }
   #region updateStatusOfUpgrade Functions
   //update status of upgrade
   public override void updateStatusOfUpgrade()
   {
    if(PlayerPrefs.GetInt(GameConstants.levelNumber + 1,0) == 0)
    {
        unlockLevelNumber = 1;
        priceInfo.SetActive(false);
        GetComponent<Image>().sprite = boxImage;
        isUnlocked = false;
        return;
    }
     isUnlocked = true;

     // The key joins two constants, so these flags are separate from any that use either constant
     // alone.
     if(PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + "0",0) == 0)
     {
        unlockedNumber = 1;
        priceOfUpgrade = 600;
        advantageFrom = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
        // Previews one purchase: for example, a price of 5 becomes 7 with an effectFactor of 2.
        advantageTo = ItemsEconomy.instance.PRICE_OF_COLD_DRINK + 2;
        effectFactor = 2;
        quantityFrom = 1;
        quantityTo = 1;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 900;
        advantageFrom = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
        advantageTo = ItemsEconomy.instance.PRICE_OF_COLD_DRINK + 2;
        effectFactor = 2;
        changeStatusOfUpgradeItem(false);
        quantityFrom = 1;
        quantityTo = 1;
        changeStatusOfUpgradeItem(false);
     }
     // With both earlier flags set, unlockedNumber 3 marks the tile finished, and its 200 price is
     // not shown.
     if(PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + "2",0) == 1)
     {
        unlockedNumber = 3;
        priceOfUpgrade = 200;
        changeStatusOfUpgradeItem(true);
     }
   }
   #endregion
   //change Image & Status of upgrade item
   private void changeStatusOfUpgradeItem(bool status)
   {
    if(isUnlocked)
      {
        transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
       if(status)
       {
         priceInfo.SetActive(false);
         finishUpgradeImage.gameObject.SetActive(true);
         coinsInfoText.gameObject.SetActive(false);
         GetComponent<Button>().enabled = false;
         isUpgradedComplete = true;
       }
       else
       {
          priceInfo.SetActive(true);
          finishUpgradeImage.gameObject.SetActive(false);
          coinsInfoText.gameObject.SetActive(true);
          coinsInfoText.text = priceOfUpgrade.ToString();
          isUpgradedComplete = false;
       }
       upgradeItemsManager.recommendOption(this);
      }
   }
   //change Glass Upgrade Images
   public void changeGlassUpgradeImages(Sprite glass)
   {
     // Writes into the upgradeImages array itself, so the replacement stays in place for later
     // refreshes, which index the array by tier.
     transform.GetComponent<Image>().sprite = glass;
     for(int i=0;i<upgradeImages.Length;i++)
           upgradeImages[i] = glass;
       // The refresh runs after the array is filled, so the lock state and tier are re-applied;
       // while the tile is locked, this resets the sprite to the box.
       updateStatusOfUpgrade();
   }
   //on Clicked Upgrade
   public override void upgradeClickedItem()
   {
      // The price rises before the flag is written and the refresh runs, so the next preview
      // starts from the new price.
      ItemsEconomy.instance.PRICE_OF_COLD_DRINK += effectFactor;
      PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses + unlockedNumber,1);
      updateStatusOfUpgrade();
   }
}
