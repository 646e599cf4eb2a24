/*
 * Runs a three-stage price upgrade for plain rice, and its saved stage flags also choose the order
 * sprite sets used by the salad and sauce upgrades. updateStatusOfUpgrade reads the flags, sets
 * the next price and a price gain of 2, and calls changeStatusOfUpgradeItem. That method updates
 * the card and writes the rice order sprite straight into ProductsGame. upgradeClickedItem saves
 * the stage, adds effectFactor to the rice price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chinies_Rice_Upgrade : UpgradeItems
{
    /// <summary>
    /// Order sprites per rice stage, read at unlockedNumber - 1, so this array needs three entries.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The card stays locked while the saved value under levelNumber plus "21" is 0, and it
        // returns before any stage logic runs.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber +21, 0) == 0)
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

        // The stage checks are not exclusive, and the last block whose flag is set decides the
        // shown stage. With flags "1" and "2" saved, the card ends finished at stage 3.
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 350;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 750;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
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
            // Only this card's refresh changes chinies_Rice_Sprite. The salad and sauce cards read
            // the rice flags again only when they refresh themselves.
            ProductsGame.instance.chinies_Rice_Sprite = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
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

    public override void upgradeClickedItem()
    {
        // Buying at stage 1 saves flag "1" and adds 2 to the price, so a rice price of 10 becomes
        // 12.
        PlayerPrefs.SetInt(GameConstants.chiniesRiceUpgraded + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_CHINIES_RICE += effectFactor;
        updateStatusOfUpgrade();
    }
}
