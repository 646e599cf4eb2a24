/*
 * Runs a three-stage shop upgrade for the poori stove, with progress kept as PlayerPrefs flags.
 * updateStatusOfUpgrade checks the level 1 flag and then picks the highest stage whose flag is
 * set. changeStatusOfUpgradeItem applies that stage to the button and the upgrade manager. Each
 * purchase shortens the cooking timer and lengthens the burning timer in ItemsEconomy, then
 * refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PooriStoveUpgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {


        //checking for level
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 1, 0) == 0)
        {
            // Until the level 1 flag is nonzero, the button stays boxed and no stage is set.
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


        // Key 0 is not written by upgradeClickedItem, so this block runs on every refresh, and
        // later matching blocks overwrite its fields.
        if (PlayerPrefs.GetInt(GameConstants.unlockPooriStove + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2500;

            // The preview reads the live cooking timer; a timer of 6 shows 6 to 5.
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_POORI_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_POORI_STOVE - 1;
            effectFactor = 1;

            quantityFrom = 1;
            quantityTo = 2;


            changeStatusOfUpgradeItem(false);
        }


        if (PlayerPrefs.GetInt(GameConstants.unlockPooriStove + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 4000;

            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_POORI_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_POORI_STOVE - 1;
            effectFactor = 1;

            quantityFrom = 2;
            quantityTo = 3;


            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockPooriStove + 2, 0) == 1)
        {
            unlockedNumber = 3;
            // The final branch hides coinsInfoText, so this price is not displayed here.
            priceOfUpgrade = 300;
            changeStatusOfUpgradeItem(true);
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // unlockedNumber 1 to 3 becomes indexes 0 to 2 of upgradeImages.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            //final upgrade 


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // Disabling the button ends purchases at the final stage.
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
        //update shared preferences values
        PlayerPrefs.SetInt(GameConstants.unlockPooriStove + "" + unlockedNumber, 1);

        // With effectFactor 1, cooking drops by 1 and burning rises by 3 at each purchase.
        ItemsEconomy.instance.TIMER_OF_COOKING_POORI_STOVE -= effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNING_POORI_STOVE += effectFactor + 2;

        // The refresh runs after the timers change, so the next preview uses the updated cooking
        // timer.
        updateStatusOfUpgrade();
    }
}
