/*
 * Runs a three-stage pie maker upgrade that shortens the pie making timer and changes the pie
 * artwork. updateStatusOfUpgrade reads the upgradePieMaker stage flags to set the price, the timer
 * and quantity values before and after, and the cake sprite for the stage. From stage 2 on, it
 * passes that sprite to the linked PieCoinsUpgrade card. changeStatusOfUpgradeItem updates this
 * card and the pie order sprite in ProductsGame. upgradeClickedItem saves the stage, subtracts
 * effectFactor from the timer and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PieMakerUpgrade : UpgradeItems
{
    /// <summary>
    /// Must be assigned, because stages 2 and 3 call changePieUpgradeImages on it during every
    /// refresh.
    /// </summary>
    public PieCoinsUpgrade pieCoinsUpgrade;

    public Sprite upgradedCake;

    /// <summary>
    /// Cake sprites per stage, read at fixed indexes 0 to 2. upgradeOrderImages is read at
    /// unlockedNumber - 1. Both arrays need three entries.
    /// </summary>
    public Sprite[] upgradedPieImages;
    public Sprite[] upgradeOrderImages;

    void Start()
    {
        updateStatusOfUpgrade();
    }


    public override void updateStatusOfUpgrade()
    {
        // The card stays locked until the saved value under levelNumber plus "21" is nonzero.
        // Until then, upgradedCake and the pie coins icon are not touched.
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
        // The blocks are not chained with else, so the last one whose flag is set wins. Stage 1
        // does not push a sprite to pieCoinsUpgrade, so that card keeps its own icons until stage
        // 2.
        if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 400;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_PIE_MAKING;
            advantageTo = ItemsEconomy.instance.TIMER_OF_PIE_MAKING - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            upgradedCake = upgradedPieImages[0];
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 1100;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_PIE_MAKING;
            advantageTo = ItemsEconomy.instance.TIMER_OF_PIE_MAKING - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            upgradedCake = upgradedPieImages[1];
            // This causes a full refresh of the pie coins card while this one is still refreshing.
            pieCoinsUpgrade.changePieUpgradeImages(upgradedCake);
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            upgradedCake = upgradedPieImages[2];
            pieCoinsUpgrade.changePieUpgradeImages(upgradedCake);
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.pieSprite = upgradeOrderImages[unlockedNumber - 1];
            ProductsGame.instance.loadSprites();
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
        PlayerPrefs.SetInt(GameConstants.upgradePieMaker + unlockedNumber, 1);
        // With a pie making timer of 6 and effectFactor 1, the timer becomes 5, and the refresh
        // then advertises a change from 5 to 4.
        ItemsEconomy.instance.TIMER_OF_PIE_MAKING -= effectFactor;
        updateStatusOfUpgrade();
    }
}
