/*
 * Runs the shop tile for two shawarma bread price upgrades, opened by the level-1 flag.
 * updateStatusOfUpgrade turns the saved flags into a stage and calls changeStatusOfUpgradeItem,
 * which swaps the tile image and both the bread and meat order sprites before calling loadSprites.
 * upgradeClickedItem saves the stage under the bread key and a matching meat key, adds the effect
 * to the bread price and refreshes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class shawarmaBreadUpgrade : UpgradeItems {

    /// <summary>
    /// Bread order sprites, one per stage, read at unlockedNumber - 1.
    /// </summary>
    public Sprite[] upgradeOrderImages;
    /// <summary>
    /// Meat sprites at the same index as the bread ones, so both arrays need three entries.
    /// </summary>
    public Sprite[] upgradeOrderImagesForMeat;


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

        // Overwritten by any later block that matches, so the highest bought stage is shown.
        if (PlayerPrefs.GetInt(GameConstants.shawarmaBreadUpgraded + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 3300;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_BREAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_BREAD + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }

		// Reached once stage 1 is bought; the price moves from 3300 to 9900.
		if (PlayerPrefs.GetInt(GameConstants.shawarmaBreadUpgraded + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 9900;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_BREAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_BREAD + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }

		// Final stage: true hides the price and disables the button.
		if (PlayerPrefs.GetInt(GameConstants.shawarmaBreadUpgraded + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 9900;
            changeStatusOfUpgradeItem(true);
        }    


    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.shawarmaBread = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.shawarmaMeat = upgradeOrderImagesForMeat[unlockedNumber - 1];
            // loadSprites runs after both sprites are set, so bread and meat change together.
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
        PlayerPrefs.SetInt(GameConstants.shawarmaBreadUpgraded + unlockedNumber + "", 1);
        // The meat flag takes the same stage number as the bread flag.
        PlayerPrefs.SetInt(GameConstants.ShawarmaMeatwithbreadUpgraded + unlockedNumber + "", 1);
        // Example: a bread price of 8 becomes 10 and then 12 across the two stages.
        ItemsEconomy.instance.PRICE_OF_SHAWARMA_BREAD += effectFactor;
        updateStatusOfUpgrade();
    }
}
