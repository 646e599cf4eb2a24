/*
 * Drives one shop tile that raises the shashlik sale price over three saved tiers and keeps the
 * shashlik order sprite in ProductsGame matched to the tier, gated on the level-21 flag.
 * updateStatusOfUpgrade reads the meatShashlikUpgraded flags and sets the price and from/to
 * values. changeStatusOfUpgradeItem updates the tile, pushes the tier's upgradeOrderImages entry
 * into ProductsGame and reloads its sprites. upgradeClickedItem saves the flag, adds effectFactor
 * to ItemsEconomy.PRICE_OF_SHASHLIK and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShashlikUpgrade : UpgradeItems
{
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // While locked, the tier blocks are skipped, so the order sprite is not set from here.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 21, 0) == 0)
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
        // Blocks run in order and the last match wins; both purchasable tiers use effectFactor 2.
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 350;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHASHLIK;
            advantageTo = (ItemsEconomy.instance.PRICE_OF_SHASHLIK + 2);
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 750;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHASHLIK;
            // Example: after the first purchase with PRICE_OF_SHASHLIK at 10, the price is 12 and
            // tier 2 shows 12 to 14.
            advantageTo = (ItemsEconomy.instance.PRICE_OF_SHASHLIK + 2);
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);

        }
        // Tier 3 keeps the advantage fields from the tier 2 block; its price is hidden by the
        // complete branch.
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "2", 0) == 1)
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
            // upgradeOrderImages needs three entries; loadSprites makes ProductsGame use the new
            // sprite.
            ProductsGame.instance.shashlikSprite = upgradeOrderImages[unlockedNumber-1];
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
        // Buying at tier 1 writes suffix 1, which the refresh reads as tier 2.
        PlayerPrefs.SetInt(GameConstants.meatShashlikUpgraded + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_SHASHLIK = ItemsEconomy.instance.PRICE_OF_SHASHLIK + effectFactor;
        updateStatusOfUpgrade();
    }
}
