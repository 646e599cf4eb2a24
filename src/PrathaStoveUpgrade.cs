/*
 * Runs a three-stage shop card for a pratha stove upgrade that unlocks at level 81.
 * updateStatusOfUpgrade picks the stage from the PlayerPrefs flags under
 * GameConstants.unlockPrathaStove. changeStatusOfUpgradeItem paints the card and passes it to
 * upgradeItemsManager.recommendOption. upgradeClickedItem writes the next flag, shortens the
 * cooking timer, lengthens the burning timer and refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class PrathaStoveUpgrade : UpgradeItems {

    /// <summary>
    /// Runs on startup so the card reflects saved progress before any click.
    /// </summary>
    void Start()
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
            if (PlayerPrefs.GetInt(GameConstants.unlockPrathaStove + "" + 0, 0) == 0) {
                unlockedNumber = 1;
                priceOfUpgrade = 5200;

                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_PRATHA_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_PRATHA_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }

            // Not an else branch: a set suffix 1 overwrites the stage 1 values, and a set suffix 2
            // then selects stage 3.
            if (PlayerPrefs.GetInt(GameConstants.unlockPrathaStove + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 11900;

                advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_PRATHA_STOVE;
                advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_PRATHA_STOVE - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.unlockPrathaStove + "" + 2, 0) == 1) {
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
        PlayerPrefs.SetInt(GameConstants.unlockPrathaStove + unlockedNumber, 1);
        ItemsEconomy.instance.TIMER_OF_COOKING_PRATHA_STOVE -= effectFactor;
        // With effectFactor 1, a cooking timer of 8 and a burning timer of 4 become 7 and 7.
        ItemsEconomy.instance.TIMER_OF_BURNING_PRATHA_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }


}
