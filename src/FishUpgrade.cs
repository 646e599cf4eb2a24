/*
 * Controls a fish upgrade tile with three tiers stored as PlayerPrefs flags, and each purchase
 * raises the fish's sale price. The refresh reads the flags in order, with later ones overriding
 * the earlier price and preview. changeStatusOfUpgradeItem then pushes the tier's fish sprite into
 * ProductsGame, plus a square plate at the top tier, before reloading its sprites. Fries_L_Upgrade
 * reads the same flags to pick its own order pictures.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishUpgrade : UpgradeItems
{
   /// <summary>
   /// Holds one fish order sprite per tier, indexed by unlockedNumber - 1.
   /// </summary>
   public Sprite[] upgradeOrderImages;
   /// <summary>
   /// This sprite is applied as the fish plate only once the last tier is reached.
   /// </summary>
   public Sprite squarePlate;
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
     if(PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "0",0) == 0)
     {
        unlockedNumber = 1;
        priceOfUpgrade = 300;
        advantageFrom = ItemsEconomy.instance.PRICE_OF_FISH;
        // Previews the price after one purchase, e.g. 10 becomes 12, matching the effectFactor of
        // 2 that is added on click.
        advantageTo = ItemsEconomy.instance.PRICE_OF_FISH + 2;
        quantityFrom = 1;
        quantityTo = 1;
        effectFactor = 2;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 800;
        advantageFrom = ItemsEconomy.instance.PRICE_OF_FISH;
        advantageTo = ItemsEconomy.instance.PRICE_OF_FISH + 2;
        quantityFrom = 1;
        quantityTo = 1;
        effectFactor = 2;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "2",0) == 1)
     {
        unlockedNumber = 3;
        priceOfUpgrade = 1100;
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
        // This is set before the branch, so every tier, finished or not, updates the order
        // picture.
        ProductsGame.instance.fishSprite = upgradeOrderImages[unlockedNumber - 1];
       if(status)
       {
         ProductsGame.instance.fishPlateSprite = squarePlate;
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
       // This runs after both branches, so the fish and plate sprites set above take effect.
       ProductsGame.instance.loadSprites();
       upgradeItemsManager.recommendOption(this);
      }
   }
   //on Clicked Upgrade
   public override void upgradeClickedItem()
   {
      PlayerPrefs.SetInt(GameConstants.meatFishUpgraded + unlockedNumber,1);
      // The price is raised before the refresh, so the next tier's preview starts from the new
      // value.
      ItemsEconomy.instance.PRICE_OF_FISH += effectFactor;
      updateStatusOfUpgrade();
   }
}
