/*
 * Runs a three-stage upgrade of the gol gappy maker, tracked by PlayerPrefs flags, that cuts the
 * making timer by 1 per purchase. Each refresh picks the stage and selects the matching gol gappy
 * sprite. From stage 2 on, it pushes that sprite to the linked coins upgrade, which then redraws
 * itself. changeStatusOfUpgradeItem also hands ProductsGame the order sprite for the stage.
 */
using UnityEngine;
using UnityEngine.UI;
public class GolGappy_MakerUpgrade : UpgradeItems
{
    /// <summary>
    /// Holds the gol gappy sprite for each of the three stages, indexed by stage minus one.
    /// </summary>
    public Sprite[] upgradedGolGappyImages;
    public GolGappyCoinsUpgrade golGappyCoinsUpgrade;
    public Sprite upgradedGolGappy;
    public Sprite[] upgradeOrderImages;
    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        //Locked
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

        // 1st time purchase
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2500;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING;
            advantageTo = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            // Stage 1 only records the sprite; the coins upgrade keeps its own images until stage
            // 2.
            upgradedGolGappy = upgradedGolGappyImages[0];
            changeStatusOfUpgradeItem(false);
        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 4000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING;
            advantageTo = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            upgradedGolGappy = upgradedGolGappyImages[1];
            // This ends with the coins upgrade's own updateStatusOfUpgrade, so both items refresh
            // when this one does.
            golGappyCoinsUpgrade.changeGolGappyUpgradeImages(upgradedGolGappy);
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            upgradedGolGappy = upgradedGolGappyImages[2];
            golGappyCoinsUpgrade.changeGolGappyUpgradeImages(upgradedGolGappy);
            changeStatusOfUpgradeItem(true);
        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked == true)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // The order sprite and button sprite both come from index unlockedNumber minus one, so
            // both arrays need three entries.
            ProductsGame.instance.golGappy = upgradeOrderImages[unlockedNumber - 1];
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
                coinsInfoText.text = priceOfUpgrade + "";
                isUpgradedComplete = false;
            }

            upgradeItemsManager.recommendOption(this);
        }
    }
    public override void upgradeClickedItem()
    {
        // Stores the stage bought, then lowers the timer by 1 before refreshing. A timer of 5
        // becomes 4, and the next stage previews 4 to 3.
        PlayerPrefs.SetInt(GameConstants.upgradeGolGappyMaker + unlockedNumber, 1);
        ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING -= effectFactor;
        updateStatusOfUpgrade();
    }
}
