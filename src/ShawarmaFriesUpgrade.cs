/*
 * Runs the shop tile for two shawarma fries price upgrades, locked until the level-124 flag is
 * set. updateStatusOfUpgrade reads the saved flags, takes the last stage that matches and passes
 * it to changeStatusOfUpgradeItem, which redraws both the tile and the fries order sprite.
 * upgradeClickedItem saves the stage under both the fries key and a plate key, raises the fries
 * price in ItemsEconomy and refreshes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ShawarmaFriesUpgrade : UpgradeItems
{

    /// <summary>
    /// Indexed by unlockedNumber - 1; needs three sprites, one per stage.
    /// </summary>
    public Sprite[] upgradeOrderImages;

    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        

        // Reads the level-124 flag, set once level 123 is cleared: the unlock level shown.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "124", 0) == 0)
        {
            unlockLevelNumber = 123;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;
        }

        // Stage 1 adds 2 to the price; if flag "1" is set, the next block overwrites these values.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaFries + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2400;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES + 2;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }

        // Stage 2 gives a bigger step: effectFactor 4, so the preview shows the price rising by 4.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaFries + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 11500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES;
            advantageTo = ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES + 4;
            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 4;
            changeStatusOfUpgradeItem(false);
        }

        // Final stage: the fields keep stage 2's effect values, but the button is disabled, so
        // they are not applied again.
        if (PlayerPrefs.GetInt(GameConstants.unlockShawarmaFries + "2", 0) == 1)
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
            ProductsGame.instance.shawarmaFries = upgradeOrderImages[unlockedNumber - 1];
            // loadSprites runs before the status branch, so the new order sprite is in place
            // whatever the status.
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
        PlayerPrefs.SetInt(GameConstants.unlockShawarmaFries + unlockedNumber + "", 1);
        // The plate flag gets the same stage number, so fries and plate progress stay matched.
        PlayerPrefs.SetInt(GameConstants.unlockShawarmaPlate + unlockedNumber + "", 1);
        // Example: a price of 5 becomes 7 after stage 1 and 11 after stage 2.
        ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES += effectFactor;
        updateStatusOfUpgrade();
    }
}
