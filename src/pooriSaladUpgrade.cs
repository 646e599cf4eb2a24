/*
 * Runs a three-stage shop upgrade that raises the poori salad price in ItemsEconomy, with progress
 * kept as PlayerPrefs flags. updateStatusOfUpgrade checks the level 1 flag and then picks the
 * stage from the stage flags. changeStatusOfUpgradeItem applies that stage to the button and the
 * ProductsGame order sprite, reloads sprites and notifies the upgrade manager. upgradeClickedItem
 * stores the flag, raises the price, then refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PooriSaladUpgrade : UpgradeItems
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
            // Until the level 1 flag is nonzero, the button stays boxed and returns before any
            // stage is chosen.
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


        // Key 0 is never written by upgradeClickedItem, so this block runs on each refresh, and
        // the later stage blocks overwrite it when their flags are 1.
        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSald + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 2000;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI_SALAD;
            // For a price of 10, stage 1 previews 10 to 12; after buying, the price is 12 and
            // stage 2 previews 12 to 16.
            advantageTo = ItemsEconomy.instance.PRICE_OF_POORI_SALAD + 2;

            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSald + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 5000;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI_SALAD;
            advantageTo = ItemsEconomy.instance.PRICE_OF_POORI_SALAD + 4;

            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 4;

            changeStatusOfUpgradeItem(false);

        }

        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSald + 2, 0) == 1)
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
            //change image
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];

            ProductsGame.instance.pooriSalad = upgradeOrderImages[unlockedNumber - 1];

            //update products
            ProductsGame.instance.loadSprites();


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // Disabling the button at the final stage blocks further purchases.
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
        // The flag key is the stage just bought, so the refresh that follows shows the next stage.
        PlayerPrefs.SetInt(GameConstants.upgradePooriSald + "" + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_POORI_SALAD += effectFactor;

        updateStatusOfUpgrade();
    }
}
