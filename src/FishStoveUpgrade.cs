/*
 * Manages a three-tier fish-stove upgrade tile whose progress lives in PlayerPrefs flags. Each
 * refresh reads the flags in order, with later tiers overwriting earlier values, and previews the
 * cooking timer dropping by one. On level 5 the first tier is highlighted and priced just under
 * the player's coins. Each purchase shortens cooking time and lengthens burn time in ItemsEconomy
 * before the tile is refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishStoveUpgrade : UpgradeItems
{
   void Start()
   {   
       updateStatusOfUpgrade();
   }
   #region updateStatusOfUpgrade Functions
   //update status of upgrade
   public override void updateStatusOfUpgrade()
   {
    // The tile is locked until the level-1 flag exists; the method returns early, so no tier
    // fields are touched.
    if(PlayerPrefs.GetInt(GameConstants.levelNumber + 1,0) == 0)
    {
        unlockLevelNumber = 1;
        priceInfo.SetActive(false);
        GetComponent<Image>().sprite = boxImage;
        isUnlocked = false;
        return;
    }
     isUnlocked = true;
     if(PlayerPrefs.GetInt(GameConstants.unlockFishStoves + "0",0) == 0)
     {
        unlockedNumber = 1;
       // In the level 5 case, the last child is shown and the price is coins minus 7, floored at
       // 1; for example, 50 coins gives 43.
       if(upgradeItemsManager.levelManager.levelNumber == 5 && PlayerPrefs.GetInt(GameConstants.unlockFishStoves + unlockedNumber,0) == 0) 
      {
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
        priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 7);
      }
      else
        priceOfUpgrade = 200;
        // These lines sit outside the else, so they run for both prices. The preview reads the
        // live timer, e.g. 6 becomes 5.
        advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE;
        advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE - 1;
        effectFactor = 1;
        quantityFrom = 1;
        quantityTo = 2;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.unlockFishStoves + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 800;
        advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE;
        advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE - 1;
        effectFactor = 1;
        quantityFrom = 2;
        quantityTo = 3;
        changeStatusOfUpgradeItem(false);
     }
     // Reaching the third flag means the stove is maxed; the 300 price is still set, but the
     // finished tile hides the price text.
     if(PlayerPrefs.GetInt(GameConstants.unlockFishStoves + "2",0) == 1)
     {
        unlockedNumber = 3;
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
      // Hides the highlight child that is shown on level 5.
      transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
      PlayerPrefs.SetInt(GameConstants.unlockFishStoves + unlockedNumber,1);
      // Cooking time falls by effectFactor (1) and burn time rises by effectFactor + 2, i.e. 3.
      // For example, timers of 6 and 10 become 5 and 13 before the refresh reads the new cooking
      // timer for the next preview.
      ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE -= effectFactor;
      ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE += effectFactor + 2;
      updateStatusOfUpgrade();
   }
}
