/*
 * Runs the shop card for a two-step upgrade that cuts the coffee machine timer by one per step.
 * updateStatusOfUpgrade reads PlayerPrefs flags to choose the step, the price and the before and
 * after timer. On level 8 it gives a reduced first price and shows the card's last child.
 * changeStatusOfUpgradeItem refreshes the card and product sprites. upgradeClickedItem hides that
 * child, saves the step flag, lowers the timer and runs the status update again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurkishTeaUpgrade : UpgradeItems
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

        if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + 0.ToString(), 0) == 0)  //if not unlocked any upgrade up to now
        {
            unlockedNumber = 1;
            // The level 8 discount holds only while the step 1 flag is unset, so the normal prices
            // come back after the first purchase.
            if (upgradeItemsManager.levelManager.levelNumber == 8 && PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + unlockedNumber, 0) == 0)
            {
                // The card's last child is a marker that is shown only in this discounted case;
                // the transform needs at least one child or GetChild throws.
                transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                // With 100 coins the price is 93; with 7 coins or fewer it is 1.
                priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 7);
            }
            else
                priceOfUpgrade = 6500;    //only change when not upgraded to any level
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COFFEE_MACHINE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COFFEE_MACHINE - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        // These checks are not else-if, so a saved step 1 flag lets this block overwrite the
        // values that the block above just set.
        if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + 1.ToString(), 0) == 1)  //means level 1 is upgraded so now go to level 2
        {
            unlockedNumber = 2;
            priceOfUpgrade = 17500;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COFFEE_MACHINE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COFFEE_MACHINE - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + 2.ToString(), 0) == 1)   //means level 2 is upgraded so no upgrade left
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            changeStatusOfUpgradeItem(true);
        }
    }
    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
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
        // With a timer of 5, step 1 shows 5 to 4. Clicking makes the timer 4, and the next pass
        // lands on step 2, showing 4 to 3 at a price of 17500.
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        PlayerPrefs.SetInt(GameConstants.unlockCoffee_Cups + unlockedNumber, 1);
        ItemsEconomy.instance.TIMER_OF_COFFEE_MACHINE -= effectFactor;
        updateStatusOfUpgrade();
    }
}
