/*
 * Runs the shop tile for two mandi sauce price upgrades, hidden behind a locked box image until
 * the level-127 flag is set. updateStatusOfUpgrade turns the saved flags into a stage number,
 * price and before/after preview values, then changeStatusOfUpgradeItem draws that stage and
 * reports it to upgradeItemsManager. upgradeClickedItem saves the bought stage, adds the effect to
 * the sauce price in ItemsEconomy and refreshes the tile.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MandiSouceUpgrade : UpgradeItems
{

    /// <summary>
    /// Read at unlockedNumber - 1, so three sprites are needed, one per stage.
    /// </summary>
    public Sprite[] upgradeOrder0Images;
    

    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        

        // Reads the level-127 flag, set once level 126 is cleared: the unlock level shown.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "127", 0) == 0)
        {
            // While locked, the method returns before any stage is chosen, so the tile shows only
            // the box.
            unlockLevelNumber = 126;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }

        // The blocks below can overwrite this one in turn; the last one that matches sets the
        // final stage.
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSauce + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2900;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_SAUCE + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }


        // Reached after stage 1 is bought; previews show the current price and the price plus 1.
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSauce + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 12250;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_SAUCE + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }

        // Final stage: no effect values are set, and passing true hides the price and disables the
        // button.
        if (PlayerPrefs.GetInt(GameConstants.upgradeMandiSauce + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }



    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {

            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // Stores the sauce sprite for the current stage in ProductsGame; no loadSprites call
            // follows here.
            ProductsGame.instance.mandiSouce = upgradeOrder0Images[unlockedNumber - 1];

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
        // Sets flag "1" or "2" from unlockedNumber, which moves the next refresh one stage on.
        PlayerPrefs.SetInt(GameConstants.upgradeMandiSauce + unlockedNumber + "", 1);
        // Example: a sauce price of 6 becomes 7.
        ItemsEconomy.instance.PRICE_OF_MANDI_SAUCE += effectFactor;
        updateStatusOfUpgrade();
    }

    void loadOrderImages(int unlockNum)
    {
        
    }
}
