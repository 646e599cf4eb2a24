/*
 * Runs a three-stage shop card that raises the pratha sauce price and unlocks at level 87.
 * updateStatusOfUpgrade reads the PlayerPrefs stage flags and sets the preview values.
 * changeStatusOfUpgradeItem paints the card, swaps the prathaSauce sprite on ProductsGame.instance
 * and passes the card to upgradeItemsManager.recommendOption. upgradeClickedItem writes the next
 * flag, adds effectFactor to ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE and refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class PrathaSauceUpgrade : UpgradeItems {

    /// <summary>
    /// One order sprite per stage, read at unlockedNumber - 1, so it needs three entries.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // Until the level-87 key is set (a missing key reads as 0), the card shows boxImage and no
        // price.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 87, 0) == 0) {
            unlockLevelNumber = 87;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSauce + "" + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 3600;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE + 4;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
            }

            // Not chained with else: a set suffix 1 replaces stage 1's values, and here the step
            // is 2 rather than 4.
            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSauce + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 9000;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE + 2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSauce + "" + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.prathaSauce = upgradeOrderImages[unlockedNumber - 1];
            // Runs after prathaSauce is set, so it sees the current stage's sprite.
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
        PlayerPrefs.SetInt(GameConstants.upgradePrathaSauce + unlockedNumber, 1);
        // A price of 20 becomes 24 after stage 1 and 26 after stage 2.
        ItemsEconomy.instance.PRICE_OF_PRATHA_SAUCE += effectFactor;
        updateStatusOfUpgrade();
    }

}
