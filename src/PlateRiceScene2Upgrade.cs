/*
 * Runs a three-stage upgrade that raises the shown rice plate count from 1 to 3 and changes
 * nothing in ItemsEconomy. updateStatusOfUpgrade reads the unlockScene2PlateRice stage flags to
 * set the price and the plate counts before and after. changeStatusOfUpgradeItem then updates the
 * card sprite and the price or finished display. upgradeClickedItem only saves the bought stage
 * and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlateRiceScene2Upgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The card is locked while the saved value under levelNumber plus "21" is 0. It then shows
        // boxImage with no price and returns before any stage logic runs.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 21, 0) == 0)
        {
            unlockLevelNumber = 21;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }
        // Advantage and effect values are never set here, so only the quantities describe the
        // gain. With flag "1" saved, the later block overwrites this one, and the card shows 2 to
        // 3 plates at a price of 650.
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2PlateRice + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 300;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2PlateRice + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 650;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2PlateRice + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                // Once finished, the button is disabled, and the other branch does not enable it
                // again.
                this.GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }
    public override void upgradeClickedItem()
    {
        // Buying at stage 2 saves key "2", which makes the next refresh mark the card finished.
        PlayerPrefs.SetInt(GameConstants.unlockScene2PlateRice + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
