/*
 * Drives one shop tile for dosa plates with three saved tiers; it stores progress and updates the
 * tile, and makes no ItemsEconomy change. updateStatusOfUpgrade reads the unlockDosaPlates flags
 * and sets the price and plate counts. changeStatusOfUpgradeItem then sets the sprite, price label
 * and button and hands the tile to upgradeItemsManager. upgradeClickedItem saves the flag for the
 * current tier and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class DosaPlatesUpgrade : UpgradeItems
{
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {

        // The tile stays locked until the level-1 flag is saved; the return skips every tier
        // block.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 1, 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }
        // Later matching blocks overwrite earlier ones, so with suffix 1 saved the tile ends on
        // tier 2, price 4000, plates 2 to 3.
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2500;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 4000;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        // Tier 3 keeps quantityFrom 2 and quantityTo 3 from the tier 2 block. Its price is not
        // displayed, because the complete branch hides coinsInfoText.
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaPlates + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 600;
            changeStatusOfUpgradeItem(true);
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // This is indexed by unlockedNumber - 1, so upgradeImages must hold three sprites.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
                GetComponent<Button>().enabled = false;
                isUpgradedComplete = true;
            }
            else
            {
                priceInfo.SetActive(true);
                finishUpgradeImage.gameObject.SetActive(false);
                coinsInfoText.gameObject.SetActive(true);
                coinsInfoText.text = priceOfUpgrade + "";
                isUpgradedComplete = false;
            }

            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem()
    {
        // Writes the suffix equal to the current tier, so tier 1 writes suffix 1 and the refresh
        // moves the tile to tier 2.
        PlayerPrefs.SetInt(GameConstants.unlockDosaPlates + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
