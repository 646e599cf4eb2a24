/*
 * Runs a three-stage pie price upgrade whose saved stage flags combine the coinsUpgraded and
 * upgradePieMaker keys. updateStatusOfUpgrade sets the next price and a price gain of 2 from those
 * flags, and changeStatusOfUpgradeItem updates the card sprite and the price or finished display.
 * upgradeClickedItem adds effectFactor to PRICE_OF_PIE, saves the stage and refreshes.
 * changePieUpgradeImages lets another card replace every stage icon with one sprite and then
 * refresh.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pie price entry; its icon is replaced by PieMakerUpgrade through changePieUpgradeImages.
/// </summary>
public class PieCoinsUpgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The card is locked while the saved value under levelNumber plus "21" is 0. In that case
        // it returns with boxImage before any stage check.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 21, 0) == 0)
        {
            unlockLevelNumber = 21;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }
        // The key is both constants followed by the stage digit. The blocks are not chained with
        // else, so the last one whose flag is set decides the shown stage.
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradePieMaker + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 600;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_PIE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_PIE + 2;
            effectFactor = 2;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradePieMaker + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 900;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_PIE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_PIE + 2;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradePieMaker + "2", 0) == 1)
        {
            unlockedNumber = 3;
            // The stage 3 price is only stored, because the finished branch hides the coins text.
            priceOfUpgrade = 200;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                this.GetComponent<Button>().enabled = false;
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
    public void changePieUpgradeImages(Sprite pie)
    {
        // When the item is unlocked, the refresh below sets the same sprite again from
        // upgradeImages. When it is locked, the refresh replaces it with boxImage.
        transform.GetComponent<Image>().sprite = pie;
        // Every entry is overwritten with the same sprite, so all three stages show this pie icon
        // from now on.
        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = pie;
        }
        updateStatusOfUpgrade();
    }
    public override void upgradeClickedItem()
    {
        // With effectFactor 2, a pie price of 8 becomes 10, and the flag for the stage just bought
        // is then saved.
        ItemsEconomy.instance.PRICE_OF_PIE += effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradePieMaker + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
