/*
 * Runs a three-stage shop card that raises the pratha salad price and unlocks at level 92.
 * updateStatusOfUpgrade reads PlayerPrefs flags under GameConstants.upgradePrathaSald and sets the
 * preview values. changeStatusOfUpgradeItem paints the card, swaps the prathaSalad sprite on
 * ProductsGame.instance and passes the card to upgradeItemsManager.recommendOption.
 * upgradeClickedItem writes the next flag, raises the price and refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class PrathaSaladUpgrade : UpgradeItems {

    /// <summary>
    /// Order sprites per stage, read at unlockedNumber - 1, so three entries are needed.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // A missing level-92 key reads as 0, so the card stays a locked box without a price.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 92, 0) == 0) {
            unlockLevelNumber = 92;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSald + "" + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 3200;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD + 2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
            }

            // Not an else branch: a set suffix 1 overwrites stage 1's values, and a set suffix 2
            // below overwrites them again.
            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSald + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 10800;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD;
                advantageTo = ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD + 4;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.upgradePrathaSald + "" + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.prathaSalad = upgradeOrderImages[unlockedNumber - 1];
            // Runs after prathaSalad is assigned, so it sees the current stage's sprite.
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

        PlayerPrefs.SetInt(GameConstants.upgradePrathaSald + unlockedNumber, 1);
        // A price of 12 becomes 14 after stage 1 and 18 after stage 2, matching each advantageTo
        // preview.
        ItemsEconomy.instance.PRICE_OF_PRATHA_SALAD += effectFactor;
        updateStatusOfUpgrade();
    }


}
