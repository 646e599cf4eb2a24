/*
 * Runs the shop tile for two mandi salad price upgrades, locked until the level-125 flag is set.
 * updateStatusOfUpgrade reads the saved upgrade flags, sets price, effect and preview numbers for
 * the current stage, and calls changeStatusOfUpgradeItem to show the tile and its sprites. A
 * purchase through upgradeClickedItem saves a flag, raises the salad price in ItemsEconomy and
 * refreshes the tile.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MandiSaladUpgrade : UpgradeItems {
  
    /// <summary>
    /// One sprite per stage, read at unlockedNumber - 1; it must hold at least three.
    /// </summary>
    public Sprite[] upgradeOrder0Images;

    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        

        // Checks the level-125 flag, set once level 124 is cleared: the unlock level shown.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "125", 0) == 0)
        {
            unlockLevelNumber = 124;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else {
            isUnlocked = true;
        }

        // Later matching blocks overwrite this one, so the highest bought stage decides what is
        // shown.
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSalad + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2800;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_SALAD + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }

        // Flag "1" is set by buying stage 1; the price shown moves from 2800 to 12250.
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSalad + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 12250;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_SALAD + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }

        // Flag "2" means both upgrades are bought; the tile is drawn complete and its price is not
        // shown.
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSalad + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }



    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Unlike the rice tile, no loadSprites call follows, so the new sprite is only stored
            // in ProductsGame.
            ProductsGame.instance.mandiSalad = upgradeOrder0Images[unlockedNumber - 1];

            if (status)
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

    public override void upgradeClickedItem()
    {
        // Example: buying at stage 1 sets flag "1", then the refresh reaches stage 2.
        PlayerPrefs.SetInt(GameConstants.upgradeMandiSalad + unlockedNumber + "", 1);
        // Each bought stage adds 1, so two purchases raise the salad price by 2 in total.
        ItemsEconomy.instance.PRICE_OF_MANDI_SALAD += effectFactor;
        updateStatusOfUpgrade();
    }

    void loadOrderImages(int unlockNum) {
    
    }
}
