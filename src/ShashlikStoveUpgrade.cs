/*
 * Drives one shop tile that upgrades the shashlik stove through three saved tiers, gated on the
 * level-21 flag. Each purchase lowers ItemsEconomy's shashlik cooking timer and raises its burning
 * timer. updateStatusOfUpgrade chooses the tier from the unlockShashlikStoves flags and sets the
 * price and from/to fields. changeStatusOfUpgradeItem then sets the sprite, price label and
 * button. upgradeClickedItem saves the tier flag, applies both timer changes and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShashlikStoveUpgrade : UpgradeItems
{
    // Start is called before the first frame update
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        // The early return leaves the timers and tier fields untouched while the level-21 flag is
        // unsaved.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 21, 0) == 0)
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
        // Later blocks overwrite earlier ones, so with suffix 1 saved the tile ends on tier 2,
        // price 750.
        if (PlayerPrefs.GetInt(GameConstants.unlockShashlikStoves + "0", 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 400;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE;
            advantageTo = (ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE - 1);
            effectFactor = 1;
            quantityFrom = 1;
            quantityTo = 2;
            changeStatusOfUpgradeItem(false);
        }
        if (PlayerPrefs.GetInt(GameConstants.unlockShashlikStoves + "1", 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 750;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE;
            advantageTo = (ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE - 1);
            effectFactor = 1;
            quantityFrom = 2;
            quantityTo = 3;
            changeStatusOfUpgradeItem(false);
        }
        // The complete tier leaves the advantage and quantity fields from the tier 2 block and
        // shows no price.
        if (PlayerPrefs.GetInt(GameConstants.unlockShashlikStoves + "2", 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            changeStatusOfUpgradeItem(true);
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // While locked, nothing here runs; upgradeImages needs one sprite per tier.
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
        // The suffix equals unlockedNumber, so each purchase sets the flag for the next tier.
        PlayerPrefs.SetInt(GameConstants.unlockShashlikStoves + unlockedNumber, 1);
        // Example: with effectFactor 1, a cooking timer of 6 and a burning timer of 9 become 5 and
        // 12.
        ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE - effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNING_SHASHLIK_STOVE = ItemsEconomy.instance.TIMER_OF_BURNING_SHASHLIK_STOVE + effectFactor + 2;
        updateStatusOfUpgrade();
    }
}
