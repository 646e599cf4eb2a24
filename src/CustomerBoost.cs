/*
 * Drives the no-angry-customer boost button. Start reads the price from remote values and the
 * stock from ItemsEconomy, showing "+" when the stock is empty. The button is unlocked when a
 * level PlayerPrefs flag equals 1, and the tutorial hand appears on its first unlock. Start also
 * resets the autoOfCustomer flag. A click either undoes an active boost, spends one from stock,
 * opens the purchase dialog, or shows the unlock requirement.
 */
using UnityEngine;
using UnityEngine.UI;

public class CustomerBoost : Boosts
{
    void Start()
    {
        // The remote value is a long and is truncated to int.
        priceOfBoost = (int)RemoteValues.Instance.
            getRemoteValue("CustomerBoostPrice").LongValue;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY;
        if (numberOfBoostsAvailable == GameConstants.VALUE_OF_INT_ZERO)
        {
            textForNumberOfBoosts.text = "+";
        }
        else
        {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        }
        // The unlock flag is read from the key formed from GameConstants.levelNumber and 14.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 14, GameConstants.VALUE_OF_INT_ZERO) == 1)
        {
            // The first-use key is set at once, so the tutorial hand appears only on the first
            // unlocked Start.
            if (PlayerPrefs.GetInt(GameConstants.noAngryCustomerBoostFirstUse, GameConstants.VALUE_OF_INT_ZERO) ==
                GameConstants.VALUE_OF_INT_ZERO)
            {
                PlayerPrefs.SetInt(GameConstants.noAngryCustomerBoostFirstUse, GameConstants.VALUE_OF_INT_ONE);
                Tutorial.instance.MoveHandOnPositionAndClick(this.gameObject);
                isFirstTry = true;
            }
            else
            {
                isFirstTry = false;
            }
            // Unlocked buttons get a full opaque tint and show child 1.
            transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            transform.GetChild(1).gameObject.SetActive(true);
            unlocked = true;
        }
        else
        {
            unlocked = false;
        }
        // Clearing the flag on every Start keeps an applied boost from carrying into a new scene
        // load.
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, GameConstants.VALUE_OF_INT_ZERO);
    }

    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound(1);
        Tutorial.instance.offTutorial();
        if (!isBuy)
        {
            if (unlocked)
            {
                if (numberOfBoostsAvailable > GameConstants.VALUE_OF_INT_ZERO)
                {
                    // With stock available, the boost is used directly; with none, the purchase
                    // dialog opens.
                    boostItem();
                    CustomAnalytics.logDesignEvent("cutomer_boost_enable");
                }
                else
                {
                    boostsManager.clickOnBoosts(gameObject, isFirstTry);
                    CustomAnalytics.logDesignEvent("cutomer_boost_dialog_open");
                }
            }
            else
            {
                boostsManager.showInformation(unlockReqString);
            }
        }
        else
        {
            unBoostItem();
        }
    }

    public override void boostItem()
    {
        // The autoOfCustomer flag is the on-switch for this boost, and one boost is taken from
        // stock.
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, GameConstants.VALUE_OF_INT_ONE);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_NO_CUSTOMER_ANGRY(GameConstants.VALUE_OF_INT_ONE);
        boostItemCommon();
        CustomAnalytics.logDesignEvent("cutomer_boost_purchased");
    }

    public override void unBoostItem()
    {
        // The setter adds, so undoing hands back the one boost that boostItem took.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = GameConstants.VALUE_OF_INT_ONE;
        // Reads the count back so the button shows the restored stock.
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY;
        PlayerPrefs.SetInt(GameConstants.autoOfCustomer, GameConstants.VALUE_OF_INT_ZERO);
        unBoostItemCommon();
    }

    void Update()
    {

    }
}
