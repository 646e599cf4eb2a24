/*
 * Handles the double-coins boost button in the same way as the customer boost. Start takes the
 * price from remote values and the stock from ItemsEconomy, showing "+" on empty stock. It unlocks
 * when the level key built with 15 reads 1, and on the first unlock it marks first use and shows
 * the tutorial hand. Start also clears the doubleCoins flag. Clicking undoes an active boost or,
 * when unlocked, spends stock or opens the purchase dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoubleCoinsBoost : Boosts
{
    void Start()
    {
        // The long remote price is truncated to int.
        priceOfBoost = (int)RemoteValues.Instance.getRemoteValue("DoubleCoinsBoostPrice").LongValue;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS;
        if (numberOfBoostsAvailable == GameConstants.VALUE_OF_INT_ZERO)
        {
            textForNumberOfBoosts.text = "+";
        }
        else
        {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        }
        // The unlock test reads the key formed from GameConstants.levelNumber and 15.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 15, GameConstants.VALUE_OF_INT_ZERO) == 
            1)
        {
            // The first-use key is written immediately, so isFirstTry is true on one Start only.
            if (PlayerPrefs.GetInt(GameConstants.doubleCoinsBoostFirstUse, GameConstants.VALUE_OF_INT_ZERO) == 
                GameConstants.VALUE_OF_INT_ZERO)
            {
                PlayerPrefs.SetInt(GameConstants.doubleCoinsBoostFirstUse, GameConstants.VALUE_OF_INT_ONE);
                isFirstTry = true;
                Tutorial.instance.MoveHandOnPositionAndClick(this.gameObject);
            }
            else
            {
                isFirstTry = false;
            }
            transform.GetComponent<Image>().color = new Color(1, 1, 1, 1);
            unlocked = true;
            transform.GetChild(1).gameObject.SetActive(true);
        }
        else
        {
            unlocked = false;
        }
        // The doubleCoins flag is reset on each Start, so it is set only after a fresh boostItem.
        PlayerPrefs.SetInt(GameConstants.doubleCoins, GameConstants.VALUE_OF_INT_ZERO);
    }

    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound(1);
        Tutorial.instance.offTutorial();
        // An active boost is undone first; locked buttons only show unlockReqString.
        if (!isBuy)
        {
            if (unlocked)
            {
                if (numberOfBoostsAvailable > GameConstants.VALUE_OF_INT_ZERO)
                {
                    boostItem();
                    CustomAnalytics.logDesignEvent("doublecoin_boost_enable");
                }
                else
                {
                    boostsManager.clickOnBoosts(gameObject, isFirstTry);
                    CustomAnalytics.logDesignEvent("doublecoin_boost_dialog_open");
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
        // Raises the doubleCoins flag and takes one boost from stock before the shared boost
        // handling.
        PlayerPrefs.SetInt(GameConstants.doubleCoins, GameConstants.VALUE_OF_INT_ONE);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_DOUBLE_COINS(GameConstants.VALUE_OF_INT_ONE);
        boostItemCommon();
        CustomAnalytics.logDesignEvent("doublecoin_boost_purchased");
    }

    public override void unBoostItem()
    {
        // The setter adds, so undoing hands back the one boost that boostItem took.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = GameConstants.VALUE_OF_INT_ONE;
        // Refreshes the local count after the boost is returned, so later clicks see the new
        // stock.
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS;
        PlayerPrefs.SetInt(GameConstants.doubleCoins, GameConstants.VALUE_OF_INT_ZERO);
        unBoostItemCommon();
    }
}
