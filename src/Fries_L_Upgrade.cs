/*
 * Runs a three-tier upgrade tile, stored under the lettuce PlayerPrefs flags, that raises the
 * lettuce-salad sale price on each purchase. It is gated behind the level-4 flag. Its order
 * picture depends on two things: the tier picks the index, and the fish upgrade's flags pick which
 * of three sprite arrays is used. This keeps the fries picture in ProductsGame matched to both
 * upgrades.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fries_L_Upgrade : UpgradeItems
{
   /// <summary>
   /// Holds three sets of per-tier sprites, one for each fish upgrade stage: no fish flag, first
   /// fish flag, and second fish flag.
   /// </summary>
   public Sprite[] upgradeOrder0Images,upgradeOrder1Images,upgradeOrder2Images;
   void Start()
   {   
       updateStatusOfUpgrade();
   }
   #region updateStatusOfUpgrade Functions
   //update status of upgrade
   public override void updateStatusOfUpgrade()
   {
     // This tile is gated by the level-4 flag rather than the level-1 flag checked by the other
     // tiles.
     if(PlayerPrefs.GetInt(GameConstants.levelNumber + 4,0) == 0)
    {
        unlockLevelNumber = 3;
        priceInfo.SetActive(false);
        GetComponent<Image>().sprite = boxImage;
        isUnlocked = false;
        return;
    }
     isUnlocked = true;
     // Flags are read in order and each set one overrides the last, so two purchases end at
     // unlockedNumber 3 and a finished tile.
     if(PlayerPrefs.GetInt(GameConstants.unlockLettuce + "0",0) == 0)
     {
        unlockedNumber = 1;
        priceOfUpgrade = 400;
        advantageFrom = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD;
        advantageTo = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD + 1;
        effectFactor = 1;
        quantityFrom = 1;
        quantityTo = 1;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.unlockLettuce + "1",0) == 1)
     {
        unlockedNumber = 2;
        priceOfUpgrade = 700;
        advantageFrom = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD;
        advantageTo = ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD + 1;
        effectFactor = 1;
        quantityFrom = 1;
        quantityTo = 1;
        changeStatusOfUpgradeItem(false);
     }
     if(PlayerPrefs.GetInt(GameConstants.unlockLettuce + "2",0) == 1)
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
        // This is called before the branch, so the order picture is refreshed at every tier,
        // including the last.
        loadOrderImages(unlockedNumber);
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
      PlayerPrefs.SetInt(GameConstants.unlockLettuce + unlockedNumber,1);
      // Each click adds effectFactor (1), e.g. a price of 6 becomes 7, before the refresh builds
      // the next preview from it.
      ItemsEconomy.instance.PRICE_OF_VEGITABLE_LETTUCE_SALAD += effectFactor;
      updateStatusOfUpgrade();
   }
   //load OrderImages
   private void loadOrderImages(int unlockNum)
   {
     // The highest fish flag is tested first, so the most upgraded fish stage wins. For example,
     // with fish flags 1 and 2 set and lettuce at tier 2, this picks upgradeOrder2Images[1].
     if(PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "2",0) == 1)
       {
        ProductsGame.instance.fries_L_Sprite = upgradeOrder2Images[unlockNum-1];
        ProductsGame.instance.loadSprites();
       }
       else if(PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "1",0) == 1)
       {
        ProductsGame.instance.fries_L_Sprite = upgradeOrder1Images[unlockNum-1];
        ProductsGame.instance.loadSprites();
       }
       else
       {
        ProductsGame.instance.fries_L_Sprite = upgradeOrder0Images[unlockNum-1];
        ProductsGame.instance.loadSprites();
       }
   }
}
