/*
 * Runs the shop card for the mandi meat selling-price upgrade over three tiers saved in
 * PlayerPrefs under GameConstants.mandiMeatUpgraded. Each purchase adds 2 to
 * ItemsEconomy.PRICE_OF_MANDI_MEAT. updateStatusOfUpgrade picks the tier,
 * changeStatusOfUpgradeItem swaps both the card sprite and the mandi meat order sprite in
 * ProductsGame, and upgradeClickedItem saves the tier and refreshes.
 */
using UnityEngine;
using UnityEngine.UI;
public class MandiMeatUpgrade : UpgradeItems
{

    //for mandi meat order images
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 1, 0) == 0)
        {
            unlockLevelNumber = 1;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            // These are separate ifs, so a later matching tier overwrites the earlier values. The
            // card ends on the tier after the last one bought.
            if (PlayerPrefs.GetInt(GameConstants.mandiMeatUpgraded + 0, 0) == 0)
            {

                unlockedNumber = 1;
                priceOfUpgrade = 3300;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_MEAT;
                advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_MEAT + 2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);

            }
            if (PlayerPrefs.GetInt(GameConstants.mandiMeatUpgraded + 1, 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 12500;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_MANDI_MEAT;
                advantageTo = ItemsEconomy.instance.PRICE_OF_MANDI_MEAT + 2;
                quantityFrom = 1;
                quantityTo = 1;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);

            }
            // Tier 3 is the last one. Passing true hides the price and disables the Button, so the
            // 1100 is not displayed.
            if (PlayerPrefs.GetInt(GameConstants.mandiMeatUpgraded + 2, 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 1100;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // The order sprite is stored here, before loadSprites runs further down.
            ProductsGame.instance.mandiMeat = upgradeOrderImages[unlockedNumber - 1];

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
                coinsInfoText.text = priceOfUpgrade.ToString();
                isUpgradedComplete = false;
            }
            ProductsGame.instance.loadSprites();
            upgradeItemsManager.recommendOption(this);

        }
    }


    public override void upgradeClickedItem()
    {
        // The flag is saved before the price rise and the refresh, and the refresh reads both. A
        // price of 8 becomes 10, and the next preview shows 10 to 12.
        PlayerPrefs.SetInt(GameConstants.mandiMeatUpgraded + unlockedNumber, 1);

        ItemsEconomy.instance.PRICE_OF_MANDI_MEAT += effectFactor;

        updateStatusOfUpgrade();

    }


}
