/*
 * Runs a three-stage upgrade for the dosa stove, stored as PlayerPrefs flags, that shortens the
 * cooking timer and lengthens the burning timer. updateStatusOfUpgrade picks the stage from the
 * flags on Start and after each purchase. changeStatusOfUpgradeItem then swaps the button sprite
 * and shows either the price or the finished mark.
 */
using UnityEngine;
using UnityEngine.UI;
public class DosaStoveUpgrade : UpgradeItems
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
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaStoves + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_DOSA_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_DOSA_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        // 2nd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaStoves + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 3000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_DOSA_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_DOSA_STOVE - 1;
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        // 3rd time purchase
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaStoves + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            // Passing true disables the Button and sets isUpgradedComplete, which ends purchases.
            changeStatusOfUpgradeItem(true);
        }
    }
    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked == true)
        {
            // Needs at least three upgradeImages, since unlockedNumber reaches 3.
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
                coinsInfoText.text = priceOfUpgrade + "";
                isUpgradedComplete = false;
            }

            upgradeItemsManager.recommendOption(this);
        }
    }
    public override void upgradeClickedItem()
    {
        PlayerPrefs.SetInt(GameConstants.unlockDosaStoves + unlockedNumber, 1);
        // With effectFactor 1, a purchase cuts the cooking timer by 1 and adds 3 to the burning
        // timer. Both change before the refresh reads the new cooking timer for the next preview.
        ItemsEconomy.instance.TIMER_OF_COOKING_DOSA_STOVE -= effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNING_DOSA_STOVE += effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
