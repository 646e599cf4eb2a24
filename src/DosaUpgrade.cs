/*
 * Runs a three-stage upgrade that raises the dosa price by 2 per purchase, tracking bought stages
 * as PlayerPrefs flags. updateStatusOfUpgrade chooses the stage on Start and after each click.
 * changeStatusOfUpgradeItem then updates the button sprite, the dosa sprite held by ProductsGame,
 * and the price or finished display.
 */
using UnityEngine;
using UnityEngine.UI;

public class DosaUpgrade : UpgradeItems
{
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
        if (PlayerPrefs.GetInt(GameConstants.dosaUpgraded + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_DOSA;
            advantageTo = ItemsEconomy.instance.PRICE_OF_DOSA + 2;
            quantityFrom = 4;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);

        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.dosaUpgraded + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 4000;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_DOSA;
            advantageTo = ItemsEconomy.instance.PRICE_OF_DOSA + 2;
            quantityFrom = 4;
            quantityTo = 1;
            effectFactor = 2;
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.dosaUpgraded + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked == true)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // ProductsGame gets the matching order sprite and reloads its sprites on each refresh.
            ProductsGame.instance.dosa = upgradeOrderImages[unlockedNumber - 1];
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

            // The manager is handed this item after every unlocked refresh, whatever the stage.
            upgradeItemsManager.recommendOption(this);
        }
    }
    public override void upgradeClickedItem()
    {
        // Saves the flag for the current stage, then raises the price before refreshing, so the
        // next stage's preview is based on the new price.
        PlayerPrefs.SetInt(GameConstants.dosaUpgraded + unlockedNumber + "", 1);
        ItemsEconomy.instance.PRICE_OF_DOSA += effectFactor;
        updateStatusOfUpgrade();
    }

}
