/*
 * Runs the shop card for the tandoor upgrade, locked until the level 84 key is set and then
 * offering three tiers saved under GameConstants.upgradeTandoor. Each purchase lowers
 * ItemsEconomy.TIMER_OF_TANDOOR by 1, and the shown quantity grows from 1 to 3. Each refresh also
 * picks an upgraded nan sprite, which from tier 2 on is passed to the linked NanCoinsUpgrade. It
 * then sets the nan order sprite in ProductsGame before reloading sprites.
 */
using UnityEngine;
using UnityEngine.UI;

public class TandoorUpgrade : UpgradeItems
{
    public NanCoinsUpgrade nanCoinsUpgrade;
    /// <summary>
    /// Holds three sprites, one per tier, each copied into upgradedNan by updateStatusOfUpgrade.
    /// </summary>
    [SerializeField] public Sprite[] upgradedNanImages;
    public Sprite upgradedNan;

    //for nan order images
    public Sprite[] upgradeOrderImages;
    // Start is called before the first frame update
    private void Start()
    {
        updateStatusOfUpgrade();
    }
    /// <summary>
    /// here we are updating upgrading status about :
    /// quantity
    /// 
    /// </summary>
    public override void updateStatusOfUpgrade()
    {
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 84, 0) == 0)
        {

            unlockLevelNumber = 84;
            priceInfo.SetActive(false);
            GetComponent<Image>().sprite = boxImage;
            isUnlocked = false;

        }
        else
        {
            isUnlocked = true;
            if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + 0, 0) == 0)
            {

                unlockedNumber = 1;
                priceOfUpgrade = 4800;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_TANDOOR;
                // The preview covers one step: a timer of 8 shows 8 to 7.
                advantageTo = ItemsEconomy.instance.TIMER_OF_TANDOOR - 1;
                effectFactor = 1;
                quantityFrom = 1;
                quantityTo = 2;
                upgradedNan = upgradedNanImages[0];
                changeStatusOfUpgradeItem(false);

            }
            // These are separate ifs, so later tiers overwrite earlier ones. With tier 1 bought,
            // the card ends on tier 2 values.
            if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + 1, 0) == 1)
            {

                unlockedNumber = 2;
                priceOfUpgrade = 14500;
                advantageFrom = ItemsEconomy.instance.TIMER_OF_TANDOOR;
                advantageTo = ItemsEconomy.instance.TIMER_OF_TANDOOR - 1;
                effectFactor = 1;
                quantityFrom = 2;
                quantityTo = 3;
                upgradedNan = upgradedNanImages[1];
                // Tier 1 never makes this call, so NanCoinsUpgrade keeps its own sprites until
                // tier 1 is bought.
                nanCoinsUpgrade.changeNanUpgradeImages(upgradedNan);
                changeStatusOfUpgradeItem(false);




            }
            // Tier 3 is the last one. Passing true hides the price and disables the Button.
            if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + 2, 0) == 1)
            {
                unlockedNumber = 3;
                priceOfUpgrade = 300;
                upgradedNan = upgradedNanImages[2];
                nanCoinsUpgrade.changeNanUpgradeImages(upgradedNan);

                changeStatusOfUpgradeItem(true);
            }
        }
    }
    private void changeStatusOfUpgradeItem(bool status)
    {
        if (isUnlocked)
        {

            transform.GetComponent<Image>().sprite = upgradeImages[unlockedNumber - 1];
            // The nan order sprite is set before loadSprites on the next line.
            ProductsGame.instance.nan = upgradeOrderImages[unlockedNumber - 1];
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

    public override void upgradeClickedItem()
    {
        // The flag is saved before the timer drops, and the refresh then previews from the lowered
        // timer: 8 becomes 7, and tier 2 shows 7 to 6.
        PlayerPrefs.SetInt(GameConstants.upgradeTandoor + unlockedNumber, 1);
        ItemsEconomy.instance.TIMER_OF_TANDOOR -= effectFactor;


        updateStatusOfUpgrade();
    }



}
