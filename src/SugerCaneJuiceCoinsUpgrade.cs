/*
 * Runs the shop card for the juice price held in ItemsEconomy.PRICE_OF_JUICE_SUGER_CANE. It is
 * locked until the level 81 key is set, then offers three tiers saved under
 * GameConstants.coinsUpgraded combined with unlockJuice_Suger_Cane_Glasses. Each purchase adds 4
 * to the price, saves the tier flag and reruns updateStatusOfUpgrade, which sets the preview
 * fields and calls changeStatusOfUpgradeItem to paint the card. changeGlassUpgradeImages lets one
 * sprite replace all of the card's tier sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class SugerCaneJuiceCoinsUpgrade : UpgradeItems
{
    // Start is called before the first frame update
    private void Start()
    {
        updateStatusOfUpgrade();
    }
    public override void updateStatusOfUpgrade()
    {
        // The card stays locked while the key from GameConstants.levelNumber and 81 reads 0, which
        // is also its default when absent.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 81, 0) == 0)
        {
            unlockLevelNumber = 81;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;
        }
        else
        {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuice_Suger_Cane_Glasses + 0, 0) == 0)
            {
                unlockedNumber = 1;
                priceOfUpgrade = 3600;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE;
                // The preview covers one purchase: a price of 20 shows 20 to 24.
                advantageTo = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE + 4;
                effectFactor = 4;
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);

            }
            // These are separate ifs, so a later tier overrides earlier values. With tier 1
            // bought, the tier 2 values win and the card is painted more than once.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuice_Suger_Cane_Glasses + 1, 0) == 1)
            {
                unlockedNumber = 2;
                priceOfUpgrade = 10500;
                advantageFrom = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE;
                advantageTo = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE + 4;
                effectFactor = 4;
                changeStatusOfUpgradeItem(false);
                quantityFrom = 1;
                quantityTo = 1;
                changeStatusOfUpgradeItem(false);


            }
            // Tier 3 is the last one. The 200 price stays hidden because true hides the price
            // text.
            if (PlayerPrefs.GetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuice_Suger_Cane_Glasses + 2, 0) == 1)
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

            // The tier minus one indexes this array, so upgradeImages needs three entries.
            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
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
    /// Overwrites every entry of upgradeImages with one sprite, then refreshes. Whichever tier is
    /// current shows that sprite from then on.
    /// </summary>
    public void changeGlassUpgradeImages(Sprite glass)
    {
        transform.GetComponent<Image>().sprite = glass;

        for (int i = 0; i < upgradeImages.Length; i++)
        {
            upgradeImages[i] = glass;

        }
        updateStatusOfUpgrade();
    }

    public override void upgradeClickedItem()
    {

        // The price goes up before the tier flag is saved; the refresh after that reads the new
        // value for the next preview. For example, a price of 10 becomes 14, and the next preview
        // shows 14 to 18.
        ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE += effectFactor;
        PlayerPrefs.SetInt(GameConstants.coinsUpgraded + GameConstants.unlockJuice_Suger_Cane_Glasses + unlockedNumber, 1);
        updateStatusOfUpgrade();
    }


}
