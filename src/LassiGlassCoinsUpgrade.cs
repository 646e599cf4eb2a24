/*
 * Runs a three-stage upgrade adding 4 to the lassi glass price per purchase, with bought stages
 * stored as PlayerPrefs flags keyed by the coins and lassi glass constants. updateStatusOfUpgrade
 * chooses the stage on Start and after each purchase, and changeStatusOfUpgradeItem draws it.
 * Lassi_Chatti_Upgrade calls changeGlassUpgradeImages so every stage here shows its current glass
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class LassiGlassCoinsUpgrade : UpgradeItems
{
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
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockLassiGlasses + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 3000;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS;
            advantageTo = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS + 4;
            effectFactor = 4;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);

        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockLassiGlasses + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 5800;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS;
            advantageTo = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS + 4;
            effectFactor = 4;
            changeStatusOfUpgradeItem(false);
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockLassiGlasses + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 200;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked == true)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // True marks the upgrade complete and disables the Button; false shows the price of
            // the current stage.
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
    /// <summary>
    /// Replacing every entry makes the stage index irrelevant for the sprite; the refresh then
    /// redraws using the lock and stage state.
    /// </summary>
    public void changeGlassUpgradeImages(Sprite glass)
    {
        transform.GetComponent<Image>().sprite = glass;
        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = glass;
        }
        updateStatusOfUpgrade();
    }
    public override void upgradeClickedItem()
    {
        // Price first, then flag, then refresh. With a price of 20, a purchase makes it 24 and the
        // next preview reads 24 to 28.
        ItemsEconomy.instance.PRICE_OF_LASSI_GLASS += effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.unlockLassiGlasses + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }

}
