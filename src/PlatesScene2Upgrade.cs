/*
 * Drives one shop tile for the second scene's plates with three saved tiers; it only stores
 * progress and updates the tile. The tile is gated on the level-21 flag. updateStatusOfUpgrade
 * picks the tier from the unlockScene2Plates flags and sets the price and plate counts.
 * changeStatusOfUpgradeItem then sets the sprite, price label and button and passes the tile to
 * upgradeItemsManager. upgradeClickedItem saves the current tier's flag and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatesScene2Upgrade : UpgradeItems
{
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The key is levelNumber followed by 21; while it is 0 or absent, the tile shows boxImage
        // and unlockLevelNumber is 21.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 21, 0) == 0)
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
        // Later matching blocks overwrite earlier ones, so the highest saved suffix sets the tier,
        // price and plate counts.
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2Plates + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 300;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2Plates + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 550;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        // Tier 3 keeps the plate counts 2 to 3 from the tier 2 block, and its price of 600 is not
        // shown because the complete branch hides coinsInfoText.
        if (PlayerPrefs.GetInt(GameConstants.unlockScene2Plates + "2", 0) == 1)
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
            // upgradeImages is indexed by unlockedNumber - 1 and needs three sprites.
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
        // Buying at tier 1 writes suffix 1 and at tier 2 writes suffix 2, matching the flags the
        // refresh checks.
        PlayerPrefs.SetInt(GameConstants.unlockScene2Plates + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
