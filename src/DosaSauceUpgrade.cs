/*
 * Runs a three-stage shop upgrade that raises the dosa sauce price, with progress kept as
 * PlayerPrefs flags. Start and each purchase call updateStatusOfUpgrade, which picks the current
 * stage from the flags and sets its price and preview values. It then has
 * changeStatusOfUpgradeItem update the button sprite, the dosa sauce sprite held by ProductsGame,
 * and the price or finished display.
 */
using UnityEngine;
using UnityEngine.UI;

public class DosaSauceUpgrade : UpgradeItems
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
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaSauce + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 1500;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_DOSA_SAUCE;
            // With a current price of 10, the preview reads 10 to 14.
            advantageTo = ItemsEconomy.instance.PRICE_OF_DOSA_SAUCE + 4;
            effectFactor = 4;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);

        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaSauce + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 2000;
            advantageFrom = ItemsEconomy.instance.PRICE_OF_DOSA_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_DOSA_SAUCE + 2;
            effectFactor = 2;
            quantityFrom = 1;
            quantityTo = 1;
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaSauce + "2", 0) == 1)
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
            // unlockedNumber runs 1 to 3, so both sprite arrays need three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.dosaSauce = upgradeOrderImages[unlockedNumber - 1];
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
        PlayerPrefs.SetInt(GameConstants.unlockDosaSauce + unlockedNumber + "", 1);
        // The price rises before the refresh, so the next stage's preview starts from the new
        // value.
        ItemsEconomy.instance.PRICE_OF_DOSA_SAUCE += effectFactor;
        updateStatusOfUpgrade();
    }

}
