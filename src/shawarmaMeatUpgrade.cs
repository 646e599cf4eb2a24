/*
 * Runs the shop card for a two-step upgrade that raises the shawarma meat price by 2 per step.
 * updateStatusOfUpgrade checks that level 1 has been reached, then reads the PlayerPrefs flags in
 * order, and each later saved step overwrites the price and the before and after values of the
 * step before it. changeStatusOfUpgradeItem then updates the card, refreshes the product sprites
 * and notifies the manager. upgradeClickedItem saves the flag, applies the price change and runs
 * the update again.
 */
using UnityEngine;
using UnityEngine.UI;

public class shawarmaMeatUpgrade : UpgradeItems
{
    public Sprite[] upgradeOrderImages;
    void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1.ToString(), 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        isUnlocked = true;

        if (PlayerPrefs.GetInt(GameConstants.ShawarmaMeatUpgraded + 0.ToString(), 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 3500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_MEAT;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_MEAT + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.ShawarmaMeatUpgraded + 1.ToString(), 0) == 1)  //means level 1 is upgraded so now go to level 2
        {
            unlockedNumber = 2;
            priceOfUpgrade = 14550;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_MEAT;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_MEAT + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.ShawarmaMeatUpgraded + 2.ToString(), 0) == 1)  //means level 2 is upgraded so no upgrade left
        {
            unlockedNumber = 3;
            priceOfUpgrade = 9900;
            changeStatusOfUpgradeItem(true);
        }
    }
    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // upgradeImages needs at least three sprites, one per step, with the finished card at
            // unlockedNumber 3.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Disabling the Button stops further clicks on the finished card.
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
        PlayerPrefs.SetInt(GameConstants.ShawarmaMeatUpgraded + unlockedNumber, 1);
        // With a meat price of 20, step 1 shows 20 to 22. Clicking makes the price 22, and the
        // next pass moves to step 2, showing 22 to 24 at a price of 14550.
        ItemsEconomy.instance.PRICE_OF_SHAWARMA_MEAT += effectFactor;
        updateStatusOfUpgrade();
    }
}
