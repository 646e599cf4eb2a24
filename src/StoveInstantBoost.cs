/*
 * Drives the instant-cook boost button. Start loads its price and stock, decides whether it is
 * unlocked and clears the saved instant-cook flag. A click then spends a boost, opens the buy
 * dialog, shows the unlock requirement, or undoes an active boost. boostItem sets the saved
 * instantOfStoves flag to 1, and unBoostItem and Start set it back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoveInstantBoost : Boosts
{
    void Start()
    {
    
        priceOfBoost =(int) RemoteValues.Instance.getRemoteValue("StoveInstantBoostPrice").LongValue;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK;
        if (numberOfBoostsAvailable == 0)
        {
            // With no boosts left, the label shows "+" instead of a count.
            textForNumberOfBoosts.text = "+";
        }
        else
        {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        }


        if (PlayerPrefs.GetInt(GameConstants.levelNumber + 12, 0) == 1)
        {
            // The tutorial hand shows only on the first run after unlocking; isFirstTry is later
            // passed to the buy dialog.
            if (PlayerPrefs.GetInt(GameConstants.instantCookBoostFirstUse, 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.instantCookBoostFirstUse, 1);
                Tutorial.instance.MoveHandOnPositionAndClick(this.gameObject);
                isFirstTry = true;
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
        PlayerPrefs.SetInt(GameConstants.instantOfStoves, 0);
    }

    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound(1);
        Tutorial.instance.offTutorial();
        // When a boost is already active, a click gives it back instead of using another.
        if (!isBuy)
        {
            if (unlocked)
            {
                if (numberOfBoostsAvailable > 0)
                {
                    boostItem();
                    CustomAnalytics.logDesignEvent("instantcook_boost_enable");

                }
                else
                {
                    boostsManager.clickOnBoosts(this.gameObject, isFirstTry);
                    CustomAnalytics.logDesignEvent("instantcook_boost_dialog_open");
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
        PlayerPrefs.SetInt(GameConstants.instantOfStoves, 1);
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_INSTANT_COOK(1);
        boostItemCommon();
        CustomAnalytics.logDesignEvent("instantcook_boost_purchased");
    }
    public override void unBoostItem()
    {
        // The boost is returned through the ItemsEconomy property and the count is then read back
        // from it, so numberOfBoostsAvailable matches what that property reports.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK;
        PlayerPrefs.SetInt(GameConstants.instantOfStoves, 0);
        unBoostItemCommon();
    }
}
