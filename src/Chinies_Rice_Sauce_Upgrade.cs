/*
 * Runs a three-stage price upgrade for the rice sauce card, shown only once a saved level flag is
 * set. updateStatusOfUpgrade turns the PlayerPrefs stage flags into the next price and advantage
 * values and passes control to changeStatusOfUpgradeItem. That method sets the card sprite, picks
 * an order sprite through loadOrderImages and shows either the price or the finished state.
 * upgradeClickedItem records the bought stage, raises the sauce price by effectFactor in
 * ItemsEconomy and refreshes again.
 */
using UnityEngine;
using UnityEngine.UI;

public class Chinies_Rice_Sauce_Upgrade : UpgradeItems
{

    /// <summary>
    /// Order sprites per sauce stage, one array for each rice upgrade stage (0, 1, 2). Each array
    /// is read at unlockNum - 1 and so needs three entries.
    /// </summary>
    public Sprite[] upgradeOrder0Images;
    public Sprite[] upgradeOrder1Images;
    public Sprite[] upgradeOrder2Images;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The card stays a locked box until the saved value under levelNumber plus "24" is
        // nonzero. This branch returns early, so no stage values are set and recommendOption is
        // not called.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 24, 0) == 0)
        {
            unlockLevelNumber = 23;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }

        // The stage blocks run in sequence without else, so the last block whose flag is set
        // decides the final state. For example, with only flag "1" saved, the card shows stage 2
        // at a price of 900.
        if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 900;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE + 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        // The final stage keeps the advantage values from stage 2 and only switches the card to
        // its finished look.
        if (PlayerPrefs.GetInt(GameConstants.unlockChiniesRiceSauce + "2", 0) == 1)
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
            // upgradeImages is read at unlockedNumber - 1, which needs entries for stages 1 to 3.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            loadOrderImages(unlockedNumber);
            if (status)
            {
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);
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
        // String plus int appends the stage digit, so buying at stage 2 saves key "2", and the
        // next refresh reports the item finished.
        PlayerPrefs.SetInt(GameConstants.unlockChiniesRiceSauce + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_CHINIES_RICE_SAUCE += effectFactor;
        updateStatusOfUpgrade();
    }
    /// <summary>
    /// The rice upgrade's highest saved stage flag chooses the array, checked from "2" down to "1",
    /// with the stage 0 array as the fallback. Each branch also reloads the product sprites in
    /// ProductsGame.
    /// </summary>
    void loadOrderImages(int unlockNum)
    {
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            ProductsGame.instance.chinies_Rice_Sauce_Sprite = upgradeOrder2Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            ProductsGame.instance.chinies_Rice_Sauce_Sprite = upgradeOrder1Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
        else
        {
            ProductsGame.instance.chinies_Rice_Sauce_Sprite = upgradeOrder0Images[unlockNum - 1];
            ProductsGame.instance.loadSprites();
        }
    }
}
