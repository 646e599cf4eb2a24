using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shop entry that adds shawarma plates, from 1 to 2 and then to 3.
/// </summary>
public class ShawarmaPlatesUpgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1.ToString(), 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        isUnlocked = true;

        // Later blocks override this one, so the last set flag picks the current step.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaPlates + 0.ToString(), 0) == 0)  //if not unlocked any upgrade up to now
        {
            unlockedNumber = 1;
            // On level 4, before the first purchase, the price is set just under the player's
            // coins so the first upgrade is affordable from 1 coin.
            if (upgradeItemsManager.levelManager.levelNumber == 4 && PlayerPrefs.GetInt(GameConstants.unlockShawarmaPlates + unlockedNumber, 0) == 0)
            {
                // The last child is taken to be the hint marker; the order of children in the
                // prefab must keep it last.
                transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                // With 500 coins the price becomes 490; with 10 coins or fewer it is 1.
                priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 10);
            }
            else
                priceOfUpgrade = 3500;    //only change when not upgraded to any level
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaPlates + 1.ToString(), 0) == 1)  //means level 1 is upgraded so now go to level 2
        {
            unlockedNumber = 2;
            priceOfUpgrade = 13500;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaPlates + 2.ToString(), 0) == 1)    //means level 2 is upgraded so no upgrade left
        {
            unlockedNumber = 3;
            priceOfUpgrade = 600;
            changeStatusOfUpgradeItem(true);
        }
    }
    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // unlockedNumber runs from 1 to 3, so upgradeImages needs three sprites.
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
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }
            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem()
    {
        // The hint is hidden on every purchase, even when it was never shown.
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        PlayerPrefs.SetInt(GameConstants.unlockShawarmaPlates + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }
}
