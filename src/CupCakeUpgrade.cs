/*
 * Shows a cupcake upgrade tile with four tiers tracked by PlayerPrefs flags. updateStatusOfUpgrade
 * walks the flags in order, letting each set flag overwrite the price and the fixed advantage
 * range of the previous tier. changeStatusOfUpgradeItem then redraws the tile and reports it to
 * the manager. A click only writes the next flag and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class CupCakeUpgrade : UpgradeItems
{
   void Start()
   {   
       updateStatusOfUpgrade();
   }
   #region updateStatusOfUpgrade Functions
   //update status of upgrade
   public override void updateStatusOfUpgrade()
   {
    // The tile stays a locked box until the level-1 flag is set, and the early return leaves every
    // tier field untouched.
    if(PlayerPrefs.GetInt(GameConstants.levelNumber + 1,0) == 0)
    {
        unlockLevelNumber = 1;
        priceInfo.SetActive(false);
        GetComponent<Image>().sprite = boxImage;
        isUnlocked = false;
        return;
    }
     isUnlocked = true;
     if(PlayerPrefs.GetInt(GameConstants.cupCakeUpgraded + "0",0) == 0)
     {
        unlockedNumber = 1;
        priceOfUpgrade = 500;
        // The advantage ranges here are fixed numbers rather than values read from ItemsEconomy;
        // across the tiers they chain 7 to 15 to 23 to 30.
        advantageFrom = 7;
        advantageTo = 15;
        quantityFrom = 1;
        quantityTo = 1;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.cupCakeUpgraded + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 800;
        advantageFrom = 15;
        advantageTo = 23;
        quantityFrom = 1;
        quantityTo = 1;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.cupCakeUpgraded + "2",0) == 1)
     {
        unlockedNumber = 3;
        priceOfUpgrade = 950;
        advantageFrom = 23;
        advantageTo = 30;
        quantityFrom = 1;
        quantityTo = 1;
        changeStatusOfUpgradeItem(false);
     }
     // With flag 3 set, unlockedNumber becomes 4, so upgradeImages needs four entries, and the
     // tile is shown as complete.
     if(PlayerPrefs.GetInt(GameConstants.cupCakeUpgraded + "3",0) == 1)
     {
        unlockedNumber = 4;
        priceOfUpgrade = 1200;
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
       // This runs on every redraw of an unlocked tile, finished or not, so the manager receives
       // the tile's current state each time.
       upgradeItemsManager.recommendOption(this);
      }
   }
   //on Clicked Upgrade
   public override void upgradeClickedItem()
   {
      // Example: with no flags set, unlockedNumber is 1, so the click writes flag 1 and the
      // refresh moves the tile to tier 2 at a price of 800.
      PlayerPrefs.SetInt(GameConstants.cupCakeUpgraded + unlockedNumber,1);
      updateStatusOfUpgrade();
   }
}
