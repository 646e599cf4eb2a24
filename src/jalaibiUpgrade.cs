/*
 * Runs a three-stage shop upgrade that raises the jalebi sale price in ItemsEconomy, with progress
 * kept as PlayerPrefs flags. updateStatusOfUpgrade checks the level 81 flag and then rebuilds the
 * stage from the stage flags. changeStatusOfUpgradeItem sets the button sprite and the jalebi
 * order sprite in ProductsGame, then reloads product sprites and notifies the upgrade manager.
 * upgradeClickedItem records the stage, adds effectFactor to the price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class JalaibiUpgrade : UpgradeItems
{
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
            // While the level 81 flag is 0, the button shows boxImage and no stage is set.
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



        // No block is an else, so a later stage whose flag is 1 overwrites the fields this block
        // sets.
        if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 3300;

            // With a price of 10, stage 1 previews 10 to 12 and stage 2 then previews 12 to 14.
            advantageFrom = ItemsEconomy.instance.PRICE_OF_JALAIBI;
            advantageTo = ItemsEconomy.instance.PRICE_OF_JALAIBI + 2;

            quantityFrom = 4;
            quantityTo = 1;
            effectFactor = 2;

            changeStatusOfUpgradeItem(false);

        }

        if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 11500;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_JALAIBI;
            advantageTo = ItemsEconomy.instance.PRICE_OF_JALAIBI + 2;

            quantityFrom = 4;
            quantityTo = 1;
            effectFactor = 2;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + 2, 0) == 1)
        {
            unlockedNumber = 3;
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // The stage maps to indexes 0 to 2, so both sprite arrays need three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber-1];

            ProductsGame.instance.jalaibi = upgradeOrderImages[unlockedNumber - 1];

            // Reloads the product sprites after the jalebi field changes, so the new sprite
            // appears in products.
            ProductsGame.instance.loadSprites();


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // A disabled button means no stage beyond 3 can be bought.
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
        // Stores 1 under the stage number just bought; the refresh then finds that flag and moves
        // on.
        PlayerPrefs.SetInt(GameConstants.jalaibiUpgraded + "" + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_JALAIBI += effectFactor;

        updateStatusOfUpgrade();
    }
}
