/*
 * Runs a three-stage shop upgrade that raises the poori sale price in ItemsEconomy, with progress
 * kept as PlayerPrefs flags. updateStatusOfUpgrade checks the level 1 flag and then rebuilds the
 * stage from the stage flags. changeStatusOfUpgradeItem sets the button and the poori order
 * sprite, reloads product sprites and notifies the upgrade manager. upgradeClickedItem records the
 * stage, adds effectFactor to the price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PooriUpgrade : UpgradeItems
{
    [SerializeField]
    public Sprite[] upgradeOrderImages;

    void Start()
    {
        updateStatusOfUpgrade();
    }

    public override void updateStatusOfUpgrade()
    {

        //checking for level
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 1, 0) == 0)
        {
            // While the level 1 flag is 0, the button shows boxImage and returns before any stage
            // is chosen.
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

        // The stage blocks are not exclusive; the last one whose flag matches leaves its values in
        // the fields.
        if (PlayerPrefs.GetInt(GameConstants.pooriUpgraded + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2000;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI;
            // For a price of 10, stage 1 previews 10 to 14, and stage 2 then previews 14 to 18.
            advantageTo = ItemsEconomy.instance.PRICE_OF_POORI + 4;

            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 4;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.pooriUpgraded + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 3000;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI;
            advantageTo = ItemsEconomy.instance.PRICE_OF_POORI + 4;

            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 4;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.pooriUpgraded + 2, 0) == 1)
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
            // unlockedNumber minus one gives indexes 0 to 2, so both arrays need three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            ProductsGame.instance.poori = upgradeOrderImages[unlockedNumber - 1];

            //update products
            ProductsGame.instance.loadSprites();


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // A disabled button stops any purchase past the final stage.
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
        // The key is the stage just bought, so the refresh after it moves the display one stage
        // on.
        PlayerPrefs.SetInt(GameConstants.pooriUpgraded + "" + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_POORI += effectFactor;

        updateStatusOfUpgrade();
    }
}
