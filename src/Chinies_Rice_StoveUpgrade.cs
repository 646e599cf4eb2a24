/*
 * Runs a three-stage stove upgrade that shortens the rice cooking timer and lengthens its burning
 * timer. updateStatusOfUpgrade reads PlayerPrefs stage flags to set the price, the timer values
 * before and after, and the stove count before and after. changeStatusOfUpgradeItem then updates
 * the card sprite and the price or finished display. upgradeClickedItem saves the bought stage,
 * changes both timers in ItemsEconomy and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;


public class Chinies_Rice_StoveUpgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The stove card unlocks once the saved value under levelNumber plus "21" is nonzero.
        // Until then it shows boxImage and skips every stage check.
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

        // Stage 1 advertises a change from 1 to 2 stoves, and stage 2 advertises a change from 2
        // to 3.
        if (PlayerPrefs.GetInt(GameConstants.unlock_Chinies_Rice_Stoves + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 400;
            // advantageTo is the current timer minus 1, matching the effectFactor of 1 that a
            // purchase subtracts.
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlock_Chinies_Rice_Stoves + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 900;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        // The last block to pass wins, because the blocks are not chained with else.
        if (PlayerPrefs.GetInt(GameConstants.unlock_Chinies_Rice_Stoves + "2", 0) == 1)
        {
            unlockedNumber = 3;
            // The stage 3 price is stored but not shown, because the finished branch hides
            // coinsInfoText.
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
        PlayerPrefs.SetInt(GameConstants.unlock_Chinies_Rice_Stoves + unlockedNumber, 1);
        // With a cooking timer of 10 and effectFactor 1, a purchase leaves cooking at 9 and adds 3
        // to the burning timer.
        ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE -= effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNING_CHINIES_RICE_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
