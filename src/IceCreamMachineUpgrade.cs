/*
 * Drives a four-tier ice-cream machine upgrade whose steps are stored as PlayerPrefs flags. The
 * refresh walks the flags in order, with each set flag overwriting the previous tier's price and
 * preview. changeStatusOfUpgradeItem then swaps both the tile picture and the juice order sprite
 * in ProductsGame. Each purchase cuts the ice-cream timer by 2 and refreshes, so the preview
 * starts from the current timer.
 */
using UnityEngine;
using UnityEngine.UI;

public class IceCreamMachineUpgrade : UpgradeItems
{
   /// <summary>
   /// Four order sprites are needed, one per tier, indexed by unlockedNumber - 1.
   /// </summary>
   public Sprite[] upgradeOrderImages;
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
     if(PlayerPrefs.GetInt(GameConstants.unlockIceCreamGlasses + "0",0) == 0)
     {
        unlockedNumber = 1;
        priceOfUpgrade = 400;
        advantageFrom = ItemsEconomy.instance.TIMER_OF_ICE_CREAM;
        // Previews the timer after one purchase, e.g. 10 becomes 8, matching the fixed 2 that is
        // subtracted on click.
        advantageTo = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;
        quantityFrom = 1;
        quantityTo = 2;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.unlockIceCreamGlasses + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 800;
        advantageFrom = ItemsEconomy.instance.TIMER_OF_ICE_CREAM;
        advantageTo = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;
        quantityFrom = 2;
        quantityTo = 3;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.unlockIceCreamGlasses + "2",0) == 1)
     {
        unlockedNumber = 3;
        priceOfUpgrade = 1030;
        advantageFrom = ItemsEconomy.instance.TIMER_OF_ICE_CREAM;
        advantageTo = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;
        quantityFrom = 2;
        quantityTo = 3;
        changeStatusOfUpgradeItem(false);
     }
     // Having all three earlier flags set gives unlockedNumber 4, the finished tile.
     if(PlayerPrefs.GetInt(GameConstants.unlockIceCreamGlasses + "3",0) == 1)
     {
        unlockedNumber = 4;
        priceOfUpgrade = 300;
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
        // Written into the juice slot of ProductsGame; loadSprites follows so the new picture is
        // applied.
        ProductsGame.instance.juiceSprite = upgradeOrderImages[unlockedNumber - 1];
        ProductsGame.instance.loadSprites();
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
   //on Clicked Upgrade
   public override void upgradeClickedItem()
   {
      PlayerPrefs.SetInt(GameConstants.unlockIceCreamGlasses + unlockedNumber,1);
      // This subtracts a fixed 2 rather than effectFactor. For example, after three purchases a
      // timer of 12 becomes 6.
      ItemsEconomy.instance.TIMER_OF_ICE_CREAM = ItemsEconomy.instance.TIMER_OF_ICE_CREAM - 2;
      updateStatusOfUpgrade();
      
   }
}
