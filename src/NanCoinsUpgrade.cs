/*
 * Runs a three-stage shop card that raises ItemsEconomy.instance.PRICE_OF_NAN by 4 for each bought
 * stage, and unlocks at level 84. Progress flags are keyed by GameConstants.coinsUpgraded, then
 * GameConstants.upgradeTandoor, then a stage suffix. updateStatusOfUpgrade picks the stage, and
 * changeStatusOfUpgradeItem paints the card and passes it to upgradeItemsManager.recommendOption.
 * changeNanUpgradeImages replaces the card art for every stage and then refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class NanCoinsUpgrade : UpgradeItems {

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // A missing level-84 key reads as 0, which keeps the card a locked box.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 84, 0) == 0) {
            unlockLevelNumber = 84;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + "" + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 4000;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_NAN;
                advantageTo = ItemsEconomy.instance.PRICE_OF_NAN + 4;
                effectFactor = 4;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            // Not an else branch: once suffix 1 is set, stage 2 overwrites stage 1's values, and a
            // set suffix 2 leads to stage 3.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 12000;

                advantageFrom = ItemsEconomy.instance.PRICE_OF_NAN;
                advantageTo = ItemsEconomy.instance.PRICE_OF_NAN + 4;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + "" + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 200;
                changeStatusOfUpgradeItem(true);

            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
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

    public void changeNanUpgradeImages(Sprite nan) {
        transform.GetComponent<Image>().sprite = nan;
        // Overwrites the array in place, so later refreshes keep using this sprite at every stage.
        for (int i=0; i < upgradeImages.Length; i++) {
            upgradeImages[i] = nan;
        }
        // If the card is still locked, this refresh sets boxImage and replaces the sprite assigned
        // above.
        updateStatusOfUpgrade();
    }

    public override void upgradeClickedItem() {
        // A price of 30 becomes 34 after stage 1 and 38 after stage 2.
        ItemsEconomy.instance.PRICE_OF_NAN += effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }

}
