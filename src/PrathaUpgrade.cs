/*
 * Runs a three-stage shop card that raises the pratha price and unlocks at level 81.
 * updateStatusOfUpgrade reads the PlayerPrefs flags under GameConstants.prathaUpgraded and sets
 * the preview values. changeStatusOfUpgradeItem paints the card, swaps the pratha sprite on
 * ProductsGame.instance and passes the card to upgradeItemsManager.recommendOption.
 * upgradeClickedItem writes the next flag, raises ItemsEconomy.instance.PRICE_OF_PRATHA and
 * refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class PrathaUpgrade : UpgradeItems {

    /// <summary>
    /// Order sprites per stage, read at unlockedNumber - 1, so three entries are needed.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // Locked until the level-81 key is set; a missing key reads as 0 and the card shows
        // boxImage.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 81, 0) == 0) {
            unlockLevelNumber = 81;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.prathaUpgraded + "" + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 4000;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA + 4;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
            }

            // Not chained with else, so a set suffix 1 overwrites stage 1's values; a set suffix 2
            // wins over both.
            if (PlayerPrefs.GetInt(GameConstants.prathaUpgraded + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 11500;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA + 4;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.prathaUpgraded + "" + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.pratha = upgradeOrderImages[unlockedNumber - 1];
            // Runs after the pratha field is assigned, so it sees the current stage's sprite.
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
        PlayerPrefs.SetInt(GameConstants.prathaUpgraded + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_PRATHA += effectFactor;
        // A price of 15 becomes 19 after stage 1 and 23 after stage 2.
        updateStatusOfUpgrade();
    }


}
