/*
 * Runs a three-stage shop card for a stove upgrade and keeps its saved progress in PlayerPrefs
 * flags. updateStatusOfUpgrade picks the current stage and its preview values.
 * changeStatusOfUpgradeItem paints the card and passes it to upgradeItemsManager.recommendOption.
 * upgradeClickedItem writes the next flag, adjusts the ItemsEconomy.instance stove timers and
 * refreshes, so the card is rebuilt from the saved flags after each purchase.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class KababStoveUpgrade : UpgradeItems {

                /// <summary>
                /// Runs on startup so the card shows saved progress before any click.
                /// </summary>
                private void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        // A missing level-81 key reads as 0, so the card stays a locked box with its price hidden.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 81, 0) == 0) {
            unlockLevelNumber = 81;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
            // These checks are not chained with else: a set suffix 1 replaces stage 1's values
            // with stage 2, and a set suffix 2 replaces them again with stage 3.
            if (PlayerPrefs.GetInt(GameConstants.unlockKababStoves + "" + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 4900;

                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_KABAB_STOVE;
                advantageTo =  ItemsEconomy.instance.TIMER_OF_COOKING_KABAB_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.unlockKababStoves + "" + 1, 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 12500;

                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_KABAB_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_KABAB_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }
            if (PlayerPrefs.GetInt(GameConstants.unlockKababStoves + "" + 2, 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 300;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            // unlockedNumber 1–3 maps to indices 0–2, so upgradeImages needs three entries.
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

    public override void upgradeClickedItem() {
        // Marks the current stage as bought; stage 1 writes suffix 1, which the next refresh reads
        // as stage 2.
        PlayerPrefs.SetInt(GameConstants.unlockKababStoves + unlockedNumber, 1);
        ItemsEconomy.instance.TIMER_OF_COOKING_KABAB_STOVE -= effectFactor;
        // With effectFactor 1, a cooking timer of 10 and a burning timer of 5 become 9 and 8.
        ItemsEconomy.instance.TIMER_OF_BURNING_KABAB_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }

}
