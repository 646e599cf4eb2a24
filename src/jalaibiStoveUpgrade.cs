/*
 * Runs a three-stage shop upgrade for the jalebi stove, with progress kept as PlayerPrefs flags.
 * updateStatusOfUpgrade checks the level 81 flag and then picks the highest stage whose flag is
 * set. changeStatusOfUpgradeItem applies that stage to the button and the upgrade manager. Each
 * purchase shortens the cooking timer and lengthens the burning timer in ItemsEconomy before the
 * refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class JalaibiStoveUpgrade : UpgradeItems
{
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {

        //checking for level
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 81, 0) == 0)
        {
            // Until the level 81 flag is nonzero, the stove button stays boxed and the stage logic
            // is skipped.
            unlockLevelNumber = 81;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;

        }


        // Key 0 is not written by upgradeClickedItem, so this block runs on each refresh; later
        // blocks with flag 1 overwrite its fields.
        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiStove + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 4800;

            // The preview is built from the current cooking timer, so after one purchase a timer
            // of 8 shows 7 to 6 at stage 2.
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_JALAIBI_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_JALAIBI_STOVE - 1;
            effectFactor = 1;

            quantityFrom = 1;
            quantityTo = 2;


            changeStatusOfUpgradeItem(false);
        }


        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiStove + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 10000;
            advantageFrom = ItemsEconomy.instance.TIMER_OF_COOKING_JALAIBI_STOVE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_COOKING_JALAIBI_STOVE - 1;
            effectFactor = 1;

            quantityFrom = 2;
            quantityTo = 3;


            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiStove + 2, 0) == 1)
        {
            unlockedNumber = 3;
            // At the final stage the price text is hidden, so this value is not shown by this
            // method.
            priceOfUpgrade = 300;
            changeStatusOfUpgradeItem(true);
        }

    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // unlockedNumber minus one turns stages 1 to 3 into indexes 0 to 2 of upgradeImages.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            //final upgrade 


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // Disabling the button keeps upgradeClickedItem from running again after the final
                // stage.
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
        PlayerPrefs.SetInt(GameConstants.unlockJalaibiStove + "" + unlockedNumber, 1);

        // With effectFactor 1, the cooking timer drops by 1 and the burning timer rises by 3, so
        // both change at each purchase.
        ItemsEconomy.instance.TIMER_OF_COOKING_JALAIBI_STOVE -= effectFactor;
        ItemsEconomy.instance.TIMER_OF_BURNING_JALAIBI_STOVE += effectFactor + 2;

        // The refresh comes after the timer changes, so the next preview reads the new values.
        updateStatusOfUpgrade();
    }
}
