/*
 * Runs a three-tier fish-plate upgrade tile backed by PlayerPrefs flags. The refresh sets the
 * price and quantity preview for each tier, with later set flags overriding earlier ones, and
 * redraws the tile through changeStatusOfUpgradeItem. On level 6 the first tier gets a highlighted
 * child and a price tied to the player's coins. Clicking hides that child, writes the flag and
 * refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishPlatesUpgrade : UpgradeItems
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
     if(PlayerPrefs.GetInt(GameConstants.unlockFishPlates + "0",0) == 0)
     {
        unlockedNumber = 1;
       // On level 6, with the first plate unbought, the last child is shown and the price becomes
       // coins minus 5, at least 1. For example, 100 coins gives 95 and 3 coins gives 1.
       if(upgradeItemsManager.levelManager.levelNumber == 6 && PlayerPrefs.GetInt(GameConstants.unlockFishPlates + unlockedNumber,0) == 0) 
      {
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
        priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 5);
      }
      else
        priceOfUpgrade = 250;
        // These lines follow the single-statement else, so they run in both price cases.
        quantityFrom = 1;
        quantityTo = 2;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.unlockFishPlates + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 550;
        quantityFrom = 2;
        quantityTo = 3;
        changeStatusOfUpgradeItem(false);
     }
     // Having both earlier flags set leads here, at unlockedNumber 3, which marks the tile
     // finished.
     if(PlayerPrefs.GetInt(GameConstants.unlockFishPlates + "2",0) == 1)
     {
        unlockedNumber = 3;
        priceOfUpgrade = 600;
        changeStatusOfUpgradeItem(true);
     }
   }
   #endregion
   //change Image & Status of upgrade item
   private void changeStatusOfUpgradeItem(bool status)
   {
    if(isUnlocked)
      {
        // upgradeImages is indexed 0 to 2 by tier.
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
   //on Clicked Upgrade
   public override void upgradeClickedItem()
   {
      // The last child is hidden on every click, not only on level 6; the flag number written
      // equals the tier being bought.
      transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
      PlayerPrefs.SetInt(GameConstants.unlockFishPlates + unlockedNumber,1);
      updateStatusOfUpgrade();
   }
}
