/*
 * Drives one shop tile that sells two price upgrades for mandi rice and keeps its progress as
 * PlayerPrefs flags. Start and each purchase call updateStatusOfUpgrade, which reads the flags,
 * settles on a stage and passes it to changeStatusOfUpgradeItem to redraw the tile.
 * upgradeClickedItem saves the bought stage, raises the shared ItemsEconomy price and refreshes,
 * so the tile moves one stage per purchase.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MandiRiceUpgrade : UpgradeItems
{

    /// <summary>
    /// Indexed by unlockedNumber - 1, so it needs one sprite for each of the three stages.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        

        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "1", 0) == 0)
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

        // The stage blocks are not exclusive: each match overwrites the fields, so the last one
        // wins. After stage 1 is bought, flag "1" is set and stage 2 replaces it with price 14500.
        if (PlayerPrefs.GetInt(GameConstants.mandiRiceUpgraded + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 3100;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_RICE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_RICE + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }


        if (PlayerPrefs.GetInt(GameConstants.mandiRiceUpgraded + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 14500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_RICE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_RICE + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }

        // Both upgrades are bought; true locks the tile as complete and disables its button.
        if (PlayerPrefs.GetInt(GameConstants.mandiRiceUpgraded + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }



    }

    /// <summary>
    /// Can run more than once per refresh, so recommendOption and loadSprites may be called twice
    /// in a row.
    /// </summary>
    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.mandiRice = upgradeOrderImages[unlockedNumber - 1];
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
            ProductsGame.instance.loadSprites();
            upgradeItemsManager.recommendOption(this);
        }
    }

    public override void upgradeClickedItem()
    {
        // unlockedNumber is 1 or 2 here, so this sets flag "1" or "2" for the next refresh to
        // read.
        PlayerPrefs.SetInt(GameConstants.mandiRiceUpgraded + unlockedNumber + "", 1);
        // Example: a price of 10 with effectFactor 2 becomes 12.
        ItemsEconomy.instance.PRICE_OF_MANDI_RICE += effectFactor;
        updateStatusOfUpgrade();
    }
}
