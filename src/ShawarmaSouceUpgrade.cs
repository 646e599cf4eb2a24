/*
 * Runs the shop card for the shawarma sauce upgrade, which has two paid steps.
 * updateStatusOfUpgrade reads PlayerPrefs flags to choose the current step, its price and its
 * before and after sauce price. changeStatusOfUpgradeItem then swaps the card sprite and the order
 * sprite and shows either the price or the finished mark. upgradeClickedItem saves the flag for
 * the current step, raises the in-memory sauce price and runs updateStatusOfUpgrade again, so the
 * card moves on to the next step.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShawarmaSouceUpgrade : UpgradeItems
{
    /// <summary>
    /// Sauce sprites for orders, one per step, picked by unlockedNumber - 1, so the array needs at
    /// least three entries.
    /// </summary>
    public Sprite[] upgradeOrderImages;
    void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        // This entry unlocks once level 123 is reached, that is after level 122 is cleared.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 123.ToString(), 0) == 0)
        {
            unlockLevelNumber = 122;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        isUnlocked = true;

        // These checks are not else-if: each later check that matches overwrites the values set
        // before it, so the highest saved step decides what the card shows.
        if (PlayerPrefs.GetInt(GameConstants.upgradeShawarmaSauce + 0.ToString(), 0) == 0)  //means level 1 is not upgraded so upgrade the next level 
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2700;
            // The before and after values come from the current sauce price; with a price of 10
            // this step shows 10 to 12.
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_SAUCE + 2;
            effectFactor = 2;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.upgradeShawarmaSauce + 1.ToString(), 0) == 1)  //means level 1 is upgraded so now go to level 2
        {
            unlockedNumber = 2;
            priceOfUpgrade = 13550;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_SAUCE + 4;
            effectFactor = 4;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.upgradeShawarmaSauce + 2.ToString(), 0) == 1)    //means level 2 is upgraded so no upgrade left
        {
            unlockedNumber = 3;
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }
    }
    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // The order sprite is set before loadSprites so that the reload picks up this step's
            // sprite.
            ProductsGame.instance.shawarmaSouce = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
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
        // The key written here is the same as the one read with unlockedNumber.ToString(), because
        // an int joined to a string uses its text form. Worked example: the price goes from 10 to
        // 12, and the next pass reaches step 2 and shows 12 to 16.
        PlayerPrefs.SetInt(GameConstants.upgradeShawarmaSauce + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_SHAWARMA_SAUCE += effectFactor;
        updateStatusOfUpgrade();
    }
}
