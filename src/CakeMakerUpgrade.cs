/*
 * Drives a shop tile for a cake-maker upgrade with three purchase steps stored as PlayerPrefs
 * flags. updateStatusOfUpgrade reads the flags in tier order, and each later matching block
 * overwrites the price, preview values and sprites set by the block before it. It then hands off
 * to changeStatusOfUpgradeItem, which redraws the tile and pushes the matching order sprite into
 * ProductsGame. upgradeClickedItem writes the next flag, shortens the cake timer and re-runs the
 * refresh, so the tile advances one tier per click.
 */
using UnityEngine;
using UnityEngine.UI;

public class CakeMakerUpgrade : UpgradeItems
{
    /// <summary>
    /// Receives the current cake sprite from the second and third tiers, which keeps that tile's
    /// pictures in step with this one.
    /// </summary>
    public CakeCoinsUpgrade cakeCoinsUpgrade;
    public Sprite upgradedCake;
    /// <summary>
    /// Both arrays are indexed by unlockedNumber - 1 (0 to 2), so each needs at least three
    /// entries.
    /// </summary>
    public Sprite[] upgradedCakeImages,upgradeOrderImages;
   void Start()
   {   
       updateStatusOfUpgrade();
   }
   #region updateStatusOfUpgrade Functions
   //update status of upgrade
   public override void updateStatusOfUpgrade()
   {
    // Until the level flag is set, the tile stays a closed box and nothing below runs;
    // unlockLevelNumber tells the UI which level opens it.
    if(PlayerPrefs.GetInt(GameConstants.levelNumber + 1,0) == 0)
    {
        unlockLevelNumber = 1;
        priceInfo.SetActive(false);
        GetComponent<Image>().sprite = boxImage;
        isUnlocked = false;
        return;
    }
     isUnlocked = true;
     // upgradeClickedItem writes flags from 1 upward, so it never sets the 0 flag; this base tier
     // therefore runs first and is overwritten by the later blocks.
     if(PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "0",0) == 0)
     {
      unlockedNumber = 1;
      // On level 7, while the first purchase is still open, the last child is shown and the price
      // is pulled just below the player's coin total.
      if(upgradeItemsManager.levelManager.levelNumber == 7 && PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + unlockedNumber,0) == 0) 
      {
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
        // Example: with 250 coins the price shown is 240; with 10 coins or fewer it is 1.
        priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 10);
      }
      else
        priceOfUpgrade = 300;
        // The else governs only the 300 assignment, so this line and the ones after it run in both
        // price cases. The preview shows the timer before and after one purchase, e.g. 8 to 7.
        advantageFrom = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING;
        advantageTo = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING - 1;
        effectFactor = 1;
        quantityFrom = 1;
        quantityTo = 2;
        upgradedCake = upgradedCakeImages[0];
        changeStatusOfUpgradeItem(false);
     }
     // Each later flag overrides the earlier block, so with flags 1 and 2 both set, unlockedNumber
     // ends at 3 and the tile is drawn as finished.
     if(PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 1100;
        advantageFrom = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING;
        advantageTo = ItemsEconomy.instance.TIMER_OF_CAKE_MAKING - 1;
        effectFactor = 1;
        quantityFrom = 2;
        quantityTo = 3;
        upgradedCake = upgradedCakeImages[1];
        cakeCoinsUpgrade.changeCakeUpgradeImages(upgradedCake);
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.upgradeCakeMaker + "2",0) == 1)
     {
        unlockedNumber = 3;
        priceOfUpgrade = 300;
        upgradedCake = upgradedCakeImages[2];
        cakeCoinsUpgrade.changeCakeUpgradeImages(upgradedCake);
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
        // Swaps the cake picture used in orders to match the tier; loadSprites must follow for the
        // change to show.
        ProductsGame.instance.cakeSprite = upgradeOrderImages[unlockedNumber - 1];
        ProductsGame.instance.loadSprites();
       if(status)
       {
         priceInfo.SetActive(false);
         finishUpgradeImage.gameObject.SetActive(true);
         coinsInfoText.gameObject.SetActive(false);
         // Disabling the button at the last tier means the finished tile can no longer be clicked.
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
      // Hides the level-7 highlight once bought. The flag uses the current unlockedNumber, so the
      // first click writes flag 1, and the timer drops by effectFactor before the refresh
      // recomputes the preview.
      transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
      PlayerPrefs.SetInt(GameConstants.upgradeCakeMaker + unlockedNumber,1);
      ItemsEconomy.instance.TIMER_OF_CAKE_MAKING -= effectFactor;
      updateStatusOfUpgrade();
   }
}
