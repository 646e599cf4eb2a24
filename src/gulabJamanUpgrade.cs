/*
 * Runs a three-stage shop upgrade that raises the gulab jaman sale price in ItemsEconomy, with
 * progress kept as PlayerPrefs flags. updateStatusOfUpgrade checks the level 90 flag and then
 * rebuilds the current stage from the stage flags. changeStatusOfUpgradeItem applies that stage to
 * the button, to the ProductsGame order sprite and to the upgrade manager. upgradeClickedItem
 * stores the flag, raises the price, then refreshes.
 */
using UnityEngine;
using UnityEngine.UI;

public class GulabJamanUpgrade : UpgradeItems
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
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 90, 0) == 0)
        {
            // Until the level 90 flag is nonzero, the button stays a closed box and no stage is
            // chosen.
            unlockLevelNumber = 90;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
            return;
        }
        else
        {
            isUnlocked = true;

        }


        // The checks run in order with no else, so the last block whose flag matches sets the
        // final state. upgradeClickedItem never writes key 0, so this block runs on each refresh
        // and later blocks overwrite it.
        if (PlayerPrefs.GetInt(GameConstants.unlockGulabJaman + 0, 0) == 0)
        {
            unlockedNumber = 1;
            priceOfUpgrade = 3300;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_GULAB_JAMAN;
            // For a price of 20, stage 1 previews 20 to 24, and stage 2 then previews 24 to 26.
            advantageTo = ItemsEconomy.instance.PRICE_OF_GULAB_JAMAN + 4;
            effectFactor = 4;


            quantityFrom = 1;
            quantityTo = 1;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockGulabJaman + 1, 0) == 1)
        {
            unlockedNumber = 2;
            priceOfUpgrade = 10000;

            advantageFrom = ItemsEconomy.instance.PRICE_OF_GULAB_JAMAN;
            advantageTo = ItemsEconomy.instance.PRICE_OF_GULAB_JAMAN + 2;
            effectFactor = 2;


            quantityFrom = 1;
            quantityTo = 1;

            changeStatusOfUpgradeItem(false);
        }

        if (PlayerPrefs.GetInt(GameConstants.unlockGulabJaman + 2, 0) == 1)
        {
            unlockedNumber = 3;
            // The final branch hides coinsInfoText, so this price is never written to the text.
            priceOfUpgrade = 1100;
            changeStatusOfUpgradeItem(true);
        }
    }

    void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            // Subtracting one maps stages 1 to 3 onto indexes 0 to 2, so both arrays need three
            // sprites.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            ProductsGame.instance.gulabJaman = upgradeOrderImages[unlockedNumber - 1];


            //update products
            ProductsGame.instance.loadSprites();


            if (status == true)
            {
                //means this is final upgrade
                priceInfo.SetActive(false);
                finishUpgradeImage.gameObject.SetActive(true);
                coinsInfoText.gameObject.SetActive(false);

                // Once the button is disabled, no further stage can be bought through it.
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
        // The key is the stage number just bought, so the next refresh sees that flag set to 1 and
        // moves one stage on.
        PlayerPrefs.SetInt(GameConstants.unlockGulabJaman + "" + unlockedNumber, 1);
        // The price rises by effectFactor, the rise the preview shows.
        ItemsEconomy.instance.PRICE_OF_GULAB_JAMAN += effectFactor;

        updateStatusOfUpgrade();
    }
}
