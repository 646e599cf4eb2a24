/*
 * Runs a three-stage shop upgrade that raises the poori sauce price in ItemsEconomy, with progress
 * kept as PlayerPrefs flags. updateStatusOfUpgrade checks the level 1 flag and then rebuilds the
 * stage from the stage flags. changeStatusOfUpgradeItem sets the button and the sauce order
 * sprite, reloads product sprites and notifies the upgrade manager. upgradeClickedItem records the
 * stage, adds effectFactor to the price and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PooriSauceUpgrade : UpgradeItems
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
            // While the level 1 flag is 0, the button shows boxImage and the method returns before
            // any stage logic.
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

        // These checks are not exclusive, so the last block whose flag matches sets the fields the
        // button ends up with.
        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSauce + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 1700;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI_SAUCE;
            // For a price of 10, stage 1 previews 10 to 14; after buying, stage 2 previews 14 to
            // 16.
            advantageTo = ItemsEconomy.instance.PRICE_OF_POORI_SAUCE + 4;

            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 4;

            changeStatusOfUpgradeItem(false);
        }



        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSauce + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 2500;


            advantageFrom = ItemsEconomy.instance.PRICE_OF_POORI_SAUCE;
            advantageTo = ItemsEconomy.instance.PRICE_OF_POORI_SAUCE + 2;

            quantityFrom = 1;
            quantityTo = 1;
            effectFactor = 2;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.upgradePooriSauce + 2, 0) == 1)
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

            ProductsGame.instance.pooriSauce = upgradeOrderImages[unlockedNumber - 1];

            //update products
            ProductsGame.instance.loadSprites();


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // After the final stage the button is disabled, so upgradeClickedItem is not
                // reached again through it.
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
        // Stores 1 under the stage number bought, which the refresh reads to move one stage on.
        PlayerPrefs.SetInt(GameConstants.upgradePooriSauce + "" + unlockedNumber, 1);
        ItemsEconomy.instance.PRICE_OF_POORI_SAUCE += effectFactor;

        updateStatusOfUpgrade();
    }
}
