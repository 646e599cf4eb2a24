/*
 * Runs one shop button that upgrades the sugar cane juice machine in three stages and keeps its
 * progress as PlayerPrefs flags. On Start and after every purchase, updateStatusOfUpgrade rebuilds
 * the whole state from those flags. changeStatusOfUpgradeItem then applies the chosen stage to the
 * button, to the order sprite in ProductsGame and to the upgrade manager. upgradeClickedItem
 * stores the flag for the stage just bought and lowers the shared machine timer in ItemsEconomy by
 * effectFactor. It then calls updateStatusOfUpgrade so the next stage shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class JuiceSugerCaneMachineUpgrade : UpgradeItems
{
    /// <summary>
    /// Receives the stage 2 and stage 3 glass sprites through changeGlassUpgradeImages; at stage 1
    /// the sprite is only stored in upgradedGlass.
    /// </summary>
    public SugerCaneJuiceCoinsUpgrade juiceCoinsUpgrade;
    public Sprite upgradedGlass;
    /// <summary>
    /// Indexed 0 to 2 by stage, so it needs at least three entries.
    /// </summary>
    public Sprite[] upgradedGlassImages;

    public Sprite[] upgradeOrderImages;
    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {
        //checking for level
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 81, 0) == 0)
        {
            // While the level flag under levelNumber followed by 81 is 0, the button shows
            // boxImage with no price, and the return skips all stage logic.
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


        // None of the stage checks is an else, so each later block whose flag is 1 overwrites what
        // an earlier block set, and the last match decides the result. upgradeClickedItem never
        // writes key 0, so this block runs on every refresh unless key 0 is set elsewhere.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 5000;

            // The preview comes from the live timer: a timer of 10 shows 10 to 9, the same 1 that
            // upgradeClickedItem subtracts.
            advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE - 1;
            effectFactor = 1;

            quantityFrom = 1;
            quantityTo = 2;
            upgradedGlass = upgradedGlassImages[0];

            changeStatusOfUpgradeItem(false);
        }


        if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 13500;

            advantageFrom = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE;
            advantageTo = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE - 1;
            effectFactor = 1;

            quantityFrom = 2;
            quantityTo = 3;

            upgradedGlass= upgradedGlassImages[1];
            juiceCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);

            changeStatusOfUpgradeItem(false);
        }

        // Sets no advantage values, so the stage 2 ones remain; passing true marks this stage as
        // final.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + 2, 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 300;
            upgradedGlass = upgradedGlassImages[2];
            juiceCoinsUpgrade.changeGlassUpgradeImages(upgradedGlass);
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // unlockedNumber runs from 1 to 3, so subtracting one gives indexes 0 to 2 in both
            // sprite arrays.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            ProductsGame.instance.sugerCaneJuiceGlass = upgradeOrderImages[unlockedNumber - 1];

            //update products
            ProductsGame.instance.loadSprites();


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // With the Button disabled, clicks no longer reach upgradeClickedItem after the
                // final stage.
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
        // Writes key 1, 2 or 3 for the stage being bought. For example, buying at stage 2 sets key
        // 2, and the refresh then lands on the final stage.
        PlayerPrefs.SetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "" + unlockedNumber, 1);


        // This must come before the refresh, because the refresh reads the lowered timer to build
        // the next preview.
        ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE -= effectFactor;

        updateStatusOfUpgrade();
    }
}
