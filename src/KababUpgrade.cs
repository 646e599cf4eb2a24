/*
 * Runs a three-stage shop card that raises the sale price of kabab, with progress saved in
 * PlayerPrefs flags. updateStatusOfUpgrade picks the stage and its preview values.
 * changeStatusOfUpgradeItem paints the card, swaps the kabab sprite on ProductsGame.instance and
 * passes the card to upgradeItemsManager.recommendOption. upgradeClickedItem writes the next flag,
 * raises ItemsEconomy.instance.PRICE_OF_KABAB and refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class KababUpgrade : UpgradeItems {

    /// <summary>
    /// Order sprites for each stage, indexed by unlockedNumber - 1, so the array needs three
    /// entries.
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
            if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "" +0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 3300;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_KABAB;
                advantageTo = ItemsEconomy.instance.PRICE_OF_KABAB + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            // This is not an else branch: once suffix 1 is set it overwrites stage 1's values, and
            // the suffix 2 check below can overwrite them again.
            if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 11000;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_KABAB;
                advantageTo = ItemsEconomy.instance.PRICE_OF_KABAB + 4;
                effectFactor = 4;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "" + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.kabab = upgradeOrderImages[unlockedNumber - 1];
            // Runs after the kabab field is assigned, so it sees the current stage's sprite.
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
        PlayerPrefs.SetInt(GameConstants.kababUpgraded + unlockedNumber, 1);
        // A price of 10 becomes 12 after stage 1 and 16 after stage 2, matching the advantageTo
        // preview.
        ItemsEconomy.instance.PRICE_OF_KABAB += effectFactor;
        updateStatusOfUpgrade();
    }



}
