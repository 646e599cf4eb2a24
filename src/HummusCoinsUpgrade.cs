/*
 * Runs the shop card for the hummus selling-price upgrade. Saved PlayerPrefs flags decide whether
 * the card is still a locked box or which of three tiers it shows. Each purchase adds 2 to
 * ItemsEconomy's hummus price. updateStatusOfUpgrade picks the tier, changeStatusOfUpgradeItem
 * paints the card and the hummus order sprite in ProductsGame, and upgradeClickedItem saves the
 * bought tier and runs the refresh again. A saved purchase counter, not the tier number, picks
 * which sprite is shown.
 */
using UnityEngine;
using UnityEngine.UI;
public class HummusCoinsUpgrade : UpgradeItems
{
    //for hummus order images
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        // A zero under the key built from GameConstants.levelNumber and 1 keeps the card a locked
        // box. Zero is also the default when the key is absent.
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


            // The three checks are separate ifs, not else-if, so a later matching tier overwrites
            // the fields an earlier one set. After one purchase the suffix-1 flag is 1, so tier 2
            // values win and the card is painted again.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeHummusMaking + 0, 0) == 0)
            {

                unlockedNumber = 1;
                priceOfUpgrade = 3000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_HUMMUS;
                advantageTo = ItemsEconomy.instance.PRICE_OF_HUMMUS + 2;
                effectFactor = 2;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);

            }
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeHummusMaking + 1, 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 15000;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_HUMMUS;
                advantageTo = ItemsEconomy.instance.PRICE_OF_HUMMUS + 2;
                effectFactor = 2;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);
            }
            // Tier 3 is the last one. Passing true hides the price and turns off the Button, so
            // the 200 set here is never displayed.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.upgradeHummusMaking + 2, 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 200;
                changeStatusOfUpgradeItem(true);
            }
        }
    }

    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {

            // The sprite follows the purchase counter rather than unlockedNumber: 0 before any
            // purchase, 1 after the first, 2 after the second.
            transform.GetComponent<Image>().sprite = upgradeImages[PlayerPrefs.GetInt("hummasUpdateCounter", 0)];
            ProductsGame.instance.hummus = upgradeOrderImages[PlayerPrefs.GetInt("hummasUpdateCounter", 0)];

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
            upgradeItemsManager.recommendOption(this);
        }
    }
    /// <summary>
    /// Swaps all hummus item sprites for the one given and refreshes.
    /// </summary>
    public void changeHummusUpgradeImages(Sprite hummus)
    {
        transform.GetComponent<Image>().sprite = hummus;

        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = hummus;

        }
        // Re-running the tier refresh repaints the card from the array just replaced.
        updateStatusOfUpgrade();
    }
    public override void upgradeClickedItem()
    {


        // The price rises by effectFactor before the refresh, so the next preview starts from the
        // new value: a price of 5 becomes 7, and tier 2 then shows 7 to 9.
        ItemsEconomy.instance.PRICE_OF_HUMMUS += effectFactor;
        PlayerPrefs.SetInt("hummasUpdateCounter", PlayerPrefs.GetInt("hummasUpdateCounter", 0) + 1);
        Debug.LogError("updata value>>>>" + PlayerPrefs.GetInt("hummasUpdateCounter", 0));
        // Saving the flag for the tier just bought is what moves updateStatusOfUpgrade on to the
        // next tier.
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.upgradeHummusMaking + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }


}
