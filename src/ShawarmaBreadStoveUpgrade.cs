/*
 * Runs the shop tile for two speed upgrades of the shawarma bread stove. updateStatusOfUpgrade
 * reads the saved flags and prepares the current stage: price, the cooking-timer preview and a
 * stove count that goes from 1 to 2, then 2 to 3. On level 3, before the first purchase, it shows
 * an extra child and sets the price from the player's coins. upgradeClickedItem hides that child,
 * saves the stage, shortens cooking, lengthens burning and refreshes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ShawarmaBreadStoveUpgrade : UpgradeItems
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
        else
        {
            isUnlocked = true;
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaStove + "0", 0) == 0)
        {
            unlockedNumber = 1;

            // Adding unlockedNumber builds the same key as appending "1". On level 3, before stage
            // 1 is bought, the last child is shown and the price drops to coins minus 8, never
            // below 1.
            if (upgradeItemsManager.levelManager.levelNumber == 3 && PlayerPrefs.GetInt(GameConstants.unlockShawarmaStove + unlockedNumber, 0) == 0)
            {
                transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                // Example: 50 coins give a price of 42; 5 coins give 1.
                priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 8);
            }
            else {
                priceOfUpgrade = 4300;
            }

            // The preview shows the cooking timer one lower, matching effectFactor 1.
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_SHAWARMA_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_SHAWARMA_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }


        // Overrides stage 1 once flag "1" is set; later matches override this block the same way.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaStove + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 13700;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_SHAWARMA_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_SHAWARMA_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }

        // Both upgrades are bought; the tile is shown complete.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaStove + "2", 0) == 1)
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
        // Assumes the last child is the one shown on level 3; hiding it is harmless if it is
        // already off.
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        PlayerPrefs.SetInt(GameConstants.unlockShawarmaStove + unlockedNumber + "", 1);
        // Example: a cooking timer of 10 drops to 9, and the burning timer gains 3 (effectFactor 1
        // plus 2).
        ItemsEconomy.instance.TIMER_OF_COOKING_SHAWARMA_STOVE -= effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNING_SHAWARMA_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
