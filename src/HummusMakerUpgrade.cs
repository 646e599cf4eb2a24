/*
 * Runs the shop card that shortens the hummus making timer over three tiers while the shown
 * quantity grows from 1 to 3. updateStatusOfUpgrade reads PlayerPrefs flags under
 * GameConstants.upgradeHummusMaking and fills the preview fields; unlike the hummus price card,
 * these keys carry no coinsUpgraded prefix. changeStatusOfUpgradeItem paints the card and reloads
 * ProductsGame sprites. upgradeClickedItem saves the tier, bumps a purchase count and lowers
 * ItemsEconomy.TIMER_OF_HUMMUS by 1. On level 7 a guide child under the card is shown, and the
 * first price is tied to the player's coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class HummusMakerUpgrade : UpgradeItems
{
    public HummusCoinsUpgrade hummusCoinsUpgrade;
    [SerializeField] public Sprite[] upgradedCakeImages;
    public Sprite upgradedCake;
    // Start is called before the first frame update
    private void Start()
    {
        updateStatusOfUpgrade();
    }
    /// <summary>
    /// here we are updating upgrading status about :
    /// hummas timer
    /// </summary>
    public override void updateStatusOfUpgrade()
    {
        // A zero under the level key, which is also the default when absent, keeps the card a
        // locked box, and changeStatusOfUpgradeItem is not reached.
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
            // These are separate ifs, so each later matching tier overrides what the earlier one
            // set. With tier 1 bought, the card ends on tier 2 values.
            if (PlayerPrefs.GetInt(GameConstants.upgradeHummusMaking + 0, 0) == 0)
            {

                unlockedNumber = 1;
                // On level 7, while tier 1 is still unbought, the last child (a guide marker) is
                // shown. The price is set to the player's coins minus 10, so the first buy is
                // affordable from 1 coin. For example, 500 coins gives a price of 490.
                if (upgradeItemsManager.levelManager.levelNumber == 7 && PlayerPrefs.GetInt(GameConstants.upgradeHummusMaking + unlockedNumber, 0) == 0)
                {
                    transform.GetChild(transform.childCount - 1).gameObject.SetActive(true);
                    // With 10 coins or fewer the price is 1.
                    priceOfUpgrade = System.Math.Max(1, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME - 10);
                }
                else
                {
                    priceOfUpgrade = 4300;
                }
                // The preview covers one step: a timer of 6 shows 6 to 5, matching the
                // effectFactor of 1 taken off on purchase.
                advantageFrom = ItemsEconomy.instance.TIMER_OF_HUMMUS;
                advantageTo = ItemsEconomy.instance.TIMER_OF_HUMMUS - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;

                changeStatusOfUpgradeItem(false);


            }
            if (PlayerPrefs.GetInt(GameConstants.upgradeHummusMaking + 1, 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 14000;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_HUMMUS;
                advantageTo = ItemsEconomy.instance.TIMER_OF_HUMMUS - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;

                changeStatusOfUpgradeItem(false);




            }
            // Tier 3 is the last one. Passing true hides the price and disables the Button, so the
            // 300 is not shown.
            if (PlayerPrefs.GetInt(GameConstants.upgradeHummusMaking + 2, 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 300;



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

            ProductsGame.instance.loadSprites();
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
    /// The first line hides the last child on every purchase, not only on level 7, so the guide
    /// marker must stay the card's last child.
    /// </summary>
    public override void upgradeClickedItem()
    {
        //set first move ghaye level complate male ba 10 coin nachish mishod
        transform.GetChild(transform.childCount - 1).gameObject.SetActive(false);
        // The next updateStatusOfUpgrade checks this saved flag to move to the following tier.
        PlayerPrefs.SetInt(GameConstants.upgradeHummusMaking + unlockedNumber, 1);
        // The count reads with a default of 1, so the first purchase stores 2 and each later one
        // adds 1.
        PlayerPrefs.SetInt(GameConstants.upgradeHummusMakingCount, PlayerPrefs.GetInt(GameConstants.upgradeHummusMakingCount, 1) + 1);
        // Lowering the timer before the refresh makes the next preview start from the new value: 5
        // becomes 4, and tier 2 then shows 4 to 3.
        ItemsEconomy.instance.TIMER_OF_HUMMUS -= effectFactor;
        updateStatusOfUpgrade();
    }

}
