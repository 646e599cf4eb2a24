/*
 * Runs a three-stage shop card whose stages show quantity 1 to 2 and then 2 to 3, and which
 * unlocks at level 81. updateStatusOfUpgrade picks the stage from the PlayerPrefs flags.
 * changeStatusOfUpgradeItem paints the card and passes it to upgradeItemsManager.recommendOption.
 * upgradeClickedItem only writes the next flag and refreshes.
 */
using Stores;
using UnityEngine;
using UnityEngine.UI;

public class PrathaPlatesUpgrade : UpgradeItems {

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade() {
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 81, 0) == 0) {
            unlockLevelNumber = 81;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.unlockPrathaPlate + "" + 0, 0) == 0) {
                // Only the quantities are set here; advantageFrom, advantageTo and effectFactor
                // keep whatever values the base class holds.
                unlockedNumber = 1;
                priceOfUpgrade = 5500;
                quantityFrom = 1;
                quantityTo = 2;
                changeStatusOfUpgradeItem(false);
            }

            // Not chained with else, so a set suffix 1 overwrites the stage 1 values just
            // assigned.
            if (PlayerPrefs.GetInt(GameConstants.unlockPrathaPlate + "" + 1, 0) == 1) {
                unlockedNumber = 2;
                priceOfUpgrade = 11500;

                quantityFrom = 2;
                quantityTo = 3;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.unlockPrathaPlate + "" + 2, 0) == 1) {
                unlockedNumber = 3;
                priceOfUpgrade = 600;
                changeStatusOfUpgradeItem(true);

            }
        }
    }

    void changeStatusOfUpgradeItem(bool status) {
        if (isUnlocked) {
            // Stage 1–3 maps to indices 0–2 of upgradeImages.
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
        // No ItemsEconomy value changes here; a purchase is recorded only as the flag, so stage 2
        // writes suffix 2 and the refresh then shows stage 3 as complete.
        PlayerPrefs.SetInt(GameConstants.unlockPrathaPlate + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }


}
