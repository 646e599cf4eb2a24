/*
 * Runs a three-stage upgrade of the lassi chatti, tracked by PlayerPrefs flags, that shortens the
 * chatti lassi timer by 1 per purchase. Each refresh chooses the stage and its glass sprite. From
 * stage 2 on, the glass is passed to the linked lassi glass coins upgrade, which redraws itself.
 * changeStatusOfUpgradeItem also sets the lassi glass sprite that ProductsGame uses for orders.
 */
using UnityEngine;
using UnityEngine.UI;
public class Lassi_Chatti_Upgrade : UpgradeItems
{
    /// <summary>
    /// One glass sprite per stage, read at index stage minus one.
    /// </summary>
    public Sprite[] upgradedGlassImages;
    public LassiGlassCoinsUpgrade lassiGlassCoinsUpgrade;
    public Sprite upgradedGlass;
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
        if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2500;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI;
            advantageTo = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            upgradedGlass = upgradedGlassImages[0];
            changeStatusOfUpgradeItem(false);
        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 4000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI;
            advantageTo = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            upgradedGlass = upgradedGlassImages[1];
            // Calling this refreshes the coins upgrade too, since it ends with that item's
            // updateStatusOfUpgrade.
            lassiGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            upgradedGlass = upgradedGlassImages[2];
            lassiGlassCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
            changeStatusOfUpgradeItem(true);
        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked == true)
        {
            // Both upgradeImages and upgradeOrderImages need three entries for unlockedNumber up
            // to 3.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.lassiGlass = upgradeOrderImages[unlockedNumber - 1];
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
        PlayerPrefs.SetInt(GameConstants.unlockLassiGlasses + unlockedNumber, 1);
        // The timer drops before the refresh. A timer of 6 becomes 5, and the next preview reads 5
        // to 4.
        ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI -= effectFactor;
        updateStatusOfUpgrade();
    }

}
