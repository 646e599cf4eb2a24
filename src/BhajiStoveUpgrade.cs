/*
 * Drives one shop tile that upgrades the bhaji stove through three saved tiers; each purchase
 * lowers the bhaji cooking timer and raises the burning timer on the shared ItemsEconomy instance.
 * updateStatusOfUpgrade reads PlayerPrefs flags to choose the tier and fills the price and from/to
 * fields. It then calls changeStatusOfUpgradeItem to set the tile's sprite, price label and
 * button. upgradeClickedItem saves the flag for the current tier, applies the timer change and
 * refreshes, which moves the tile to the next tier. Until the level-1 flag is saved, the tile
 * shows boxImage and no tier logic runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class BhajiStoveUpgrade : UpgradeItems
{
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The tile stays locked while the key levelNumber followed by 1 holds 0 or is absent; the
        // early return skips every tier block and changeStatusOfUpgradeItem.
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
        // The three checks are not exclusive, and later blocks overwrite what earlier ones set, so
        // the last matching block decides the tier. With suffix 1 saved and suffix 2 not, blocks
        // one and two run and the tile ends at tier 2 with price 3000.
        if (PlayerPrefs.GetInt(GameConstants.unlockBhajiStoves + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE;
            advantageTo = (ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE - 1);
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockBhajiStoves + "1",0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 3000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE;
            advantageTo = (ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE - 1);
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        // The final tier leaves the advantage and quantity fields as the earlier blocks set them;
        // passing true marks the tile complete.
        if (PlayerPrefs.GetInt(GameConstants.unlockBhajiStoves + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            changeStatusOfUpgradeItem(true);
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        // While locked, nothing here runs; upgradeImages is indexed by unlockedNumber - 1, so it
        // needs three sprites.
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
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
        // The suffix equals unlockedNumber, so buying at tier 1 writes suffix 1, which the next
        // refresh reads as tier 2.
        PlayerPrefs.SetInt(GameConstants.unlockBhajiStoves + unlockedNumber, 1);
        // Example: with effectFactor 1, a cooking timer of 5 and a burning timer of 10 become 4
        // and 13.
        ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE = ItemsEconomy.instance.TIMER_OF_COOKING_BHAJI_STOVE - effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNING_BHAJI_STOVE = ItemsEconomy.instance.TIMER_OF_BURNING_BHAJI_STOVE + effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
