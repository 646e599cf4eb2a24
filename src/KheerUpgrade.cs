/*
 * Runs a three-stage shop card that raises the sale price of kheer and unlocks at level 86.
 * updateStatusOfUpgrade reads the PlayerPrefs stage flags and sets the preview values.
 * changeStatusOfUpgradeItem paints the card, swaps the kheer sprite on ProductsGame.instance and
 * hands the card to upgradeItemsManager.recommendOption. upgradeClickedItem writes the next flag,
 * raises ItemsEconomy.instance.PRICE_OF_KHEER and refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class KheerUpgrade : UpgradeItems {

    /// <summary>
    /// One order sprite per stage, read at unlockedNumber - 1, so it needs three entries.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // Until the level-86 key is set (a missing key reads as 0), the card shows boxImage and no
        // price.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 86, 0) == 0) {
            unlockLevelNumber = 86;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "" + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 3000;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_KHEER;
                advantageTo = ItemsEconomy.instance.PRICE_OF_KHEER + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            // Not chained with else, so a set suffix 1 overwrites stage 1's values; a set suffix 2
            // then wins over both.
            if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 9500;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_KHEER;
                advantageTo = ItemsEconomy.instance.PRICE_OF_KHEER + 4;
                effectFactor = 4;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.upgradeKheer + "" + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                // Final stage: the price is hidden, the finish badge is shown and the Button
                // component is disabled.
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.kheer = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
            if (status) {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade + "";
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem() {
        PlayerPrefs.SetInt(GameConstants.upgradeKheer + unlockedNumber, 1);
        // A price of 20 becomes 22 after stage 1 and 26 after stage 2.
        ItemsEconomy.instance.PRICE_OF_KHEER += effectFactor;
        updateStatusOfUpgrade();
    }



}
