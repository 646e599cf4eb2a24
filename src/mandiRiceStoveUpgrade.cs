/*
 * Runs the shop tile for two upgrades of the rice cooker stove, each cutting cooking time by 1 and
 * adding a stove (1 to 2, then 2 to 3). updateStatusOfUpgrade turns the saved flags into a stage
 * and hands it to changeStatusOfUpgradeItem for display. On level 5, before the first purchase,
 * the price is set from the player's coins and an extra child is shown. upgradeClickedItem hides
 * it, saves the stage, changes the rice stove timers and refreshes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class mandiRiceStoveUpgrade : UpgradeItems
{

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
        else {
            isUnlocked = true;
        }

        // Applies until flag "1" is set, after which the next block overwrites these values.
        if (PlayerPrefs.GetInt(GameConstants.unlockRiceCookerStove + "0", 0) == 0)
        {
            unlockedNumber = 1;

            // Unlike the shawarma stoves, this case fires on level 5 and subtracts 7. Appending
            // unlockedNumber builds the same key as "1".
            if (upgradeItemsManager.levelManager.levelNumber == 5 && PlayerPrefs.GetInt(GameConstants.unlockRiceCookerStove + unlockedNumber, 0) == 0)
            {
                transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                // Example: 20 coins give a price of 13; 3 coins give 1.
                priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 7);
            }
            else
            {
                priceOfUpgrade = 2300;
            }

            // The preview shows the cooking timer one lower, matching effectFactor 1.
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_RICE_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_RICE_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }


        // Stage 2 shows price 13500 and a stove count going from 2 to 3.
        if (PlayerPrefs.GetInt(GameConstants.unlockRiceCookerStove + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 13500;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_RICE_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_RICE_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }

        // Stage 3 means both upgrades are bought; true locks the tile as complete.
        if (PlayerPrefs.GetInt(GameConstants.unlockRiceCookerStove + "2", 0) == 1)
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
            // Indexed by unlockedNumber - 1, so upgradeImages needs three sprites.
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
        // Hides the child that the level-5 case may have shown.
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        PlayerPrefs.SetInt(GameConstants.unlockRiceCookerStove + unlockedNumber + "", 1);
        // Example: cooking 8 becomes 7 and burning grows by 3 (effectFactor 1 plus 2).
        ItemsEconomy.instance.TIMER_OF_COOKING_RICE_STOVE -= effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNIG_RICE_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
