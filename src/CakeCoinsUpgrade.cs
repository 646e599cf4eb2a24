/*
 * Works out which stage of the cake price upgrade to show from stored PlayerPrefs flags, and
 * applies a purchase. updateStatusOfUpgrade reads the flags and fills in the stage fields.
 * changeStatusOfUpgradeItem then draws the matching sprite with either the price or the finished
 * state, and reports to upgradeItemsManager. upgradeClickedItem raises the cake price, saves the
 * next flag and runs the refresh again.
 */
using UnityEngine.UI;
using UnityEngine;
public class CakeCoinsUpgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {

        // The upgrade stays boxed and locked until the flag built from GameConstants.levelNumber
        // and 1 is nonzero.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1, 0) == 0)
        {

            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            this.GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            // The checks run in order and a later match overwrites an earlier one. Buying at stage
            // 1 stores the key ending in 1, so the next refresh sets stage 1 and then stage 2 at
            // 900. Buying there stores the key ending in 2, and the third check moves it to stage
            // 3.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + "0", 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 600;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_CAKE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_CAKE + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);

            }

            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + "1", 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 900;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_CAKE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_CAKE + 2;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }

            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + "2", 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 200;

                // True marks the upgrade complete, so the item shows its finished image and its
                // button is turned off.
                changeStatusOfUpgradeItem(true);
            }

        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // The sprite index is the stage minus one, so stage 1 uses the first entry of
            // upgradeImages.
            this.transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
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


    public void changeCakeUpgradeImages(Sprite cake)
    {
        this.transform.GetComponent<Image>().sprite = cake;
        // Every stage sprite is replaced by the one cake sprite, and the refresh then redraws the
        // current stage with it.
        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = cake;
        }
        updateStatusOfUpgrade();
    }



    public override void upgradeClickedItem()
    {
        // With effectFactor 2, a cake price of 10 becomes 12. The saved key ends in the current
        // stage number, which moves the next refresh on by one stage.
        ItemsEconomy.instance.PRICE_OF_CAKE = ItemsEconomy.instance.PRICE_OF_CAKE + effectFactor;



        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker + unlockedNumber, 1);
        updateStatusOfUpgrade();



    }

}
