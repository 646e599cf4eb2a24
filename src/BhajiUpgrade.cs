/*
 * Drives one shop tile that raises the bhaji sale price through three saved tiers and swaps the
 * order sprite ProductsGame uses for the dish. updateStatusOfUpgrade picks the tier from
 * PlayerPrefs flags and sets the price and from/to fields. changeStatusOfUpgradeItem then updates
 * this tile, pushes the matching upgradeOrderImages entry into ProductsGame and reloads its
 * sprites. upgradeClickedItem saves the current tier's flag, adds effectFactor to
 * ItemsEconomy.PRICE_OF_BHAJI and refreshes. The tile stays on boxImage until the level-1 flag is
 * saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class BhajiUpgrade : UpgradeItems
{
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // Locked path: this hides the price and shows boxImage, and the return skips the tier
        // blocks, so the order sprite is not touched either.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 1, 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }
        // Blocks run in order, and later matches overwrite earlier fields, so the highest saved
        // flag wins.
        if (PlayerPrefs.GetInt(GameConstants.bhajiUpgraded + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2000;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_BHAJI;
            // Example: with PRICE_OF_BHAJI at 10, tier 1 shows 10 to 12; after buying, the price
            // is 12 and tier 2 shows 12 to 16.
            advantageTo = (ItemsEconomy.instance.PRICE_OF_BHAJI + 2);
            effectFactor = 2;
            quantityFrom = 1;
            quantityTo =1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.bhajiUpgraded + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 3000;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_BHAJI;
            advantageTo = (ItemsEconomy.instance.PRICE_OF_BHAJI + 4);
            effectFactor = 4;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.bhajiUpgraded + "2", 0) == 1)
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
            // This runs on every refresh while unlocked, so the order sprite follows the current
            // tier; upgradeOrderImages needs at least three entries.
            ProductsGame.instance.pooriBhaji = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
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
                coinsInfoText.text = priceOfUpgrade + "";
                isUpgradedComplete = false;
            }

            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem()
    {
        // The suffix equals unlockedNumber, so buying at tier 1 writes suffix 1 and the next
        // refresh lands on tier 2.
        PlayerPrefs.SetInt(GameConstants.bhajiUpgraded + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_BHAJI = ItemsEconomy.instance.PRICE_OF_BHAJI + effectFactor;
        updateStatusOfUpgrade();
    }
}
