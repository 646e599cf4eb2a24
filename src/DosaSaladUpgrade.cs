/*
 * Drives one shop tile that raises the dosa salad sale price over three saved tiers and keeps the
 * dish's order sprite in ProductsGame in step with the tier. updateStatusOfUpgrade reads the
 * upgradeDosaSalad flags and sets the price and from/to values. changeStatusOfUpgradeItem updates
 * the tile, pushes the tier's upgradeOrderImages entry into ProductsGame and reloads its sprites.
 * upgradeClickedItem saves the flag, adds effectFactor to ItemsEconomy.PRICE_OF_DOSA_SALAD and
 * refreshes. Before the level-1 flag is saved, the tile shows boxImage only.
 */
using UnityEngine;
using UnityEngine.UI;

public class DosaSaladUpgrade : UpgradeItems
{
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The locked state returns before any tier block, so neither the price fields nor the
        // order sprite are set.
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
        // The checks are independent, and the last matching block wins, because each one
        // overwrites the fields and calls changeStatusOfUpgradeItem again.
        if (PlayerPrefs.GetInt(GameConstants.upgradeDosaSalad + "0",0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 1700;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_DOSA_SALAD;
            // Example: with PRICE_OF_DOSA_SALAD at 8, tier 1 shows 8 to 10; after buying, tier 2
            // shows 10 to 14.
            advantageTo = ItemsEconomy.instance.PRICE_OF_DOSA_SALAD + 2;
            effectFactor = 2;
            quantityFrom = 1;
            quantityTo =1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.upgradeDosaSalad + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 2500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_DOSA_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_DOSA_SALAD + 4;
            effectFactor = 4;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        // The complete tier sets no advantage fields and relies on the tier 2 block having run
        // before it in the same call.
        if (PlayerPrefs.GetInt(GameConstants.upgradeDosaSalad + "2", 0) == 1)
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
            // This needs three entries in upgradeOrderImages; loadSprites is called right after so
            // ProductsGame picks up the new sprite.
            ProductsGame.instance.dosaSalad = upgradeOrderImages[unlockedNumber - 1];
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
        // Saves suffix unlockedNumber, which is the flag the next tier block checks, then applies
        // the price rise before refreshing.
        PlayerPrefs.SetInt(GameConstants.upgradeDosaSalad + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_DOSA_SALAD = ItemsEconomy.instance.PRICE_OF_DOSA_SALAD + effectFactor;
        updateStatusOfUpgrade();
    }
}
