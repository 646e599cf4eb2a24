/*
 * Controls the no-burn stove boost button. Start reads the price and stock, unlocks the button
 * once a saved level flag is set, and resets the saved autoOfStoves flag to 0. A tap then either
 * uses one boost from stock, hands off to boostsManager when the stock is empty, or shows the
 * unlock requirement. When isBuy is true, the tap turns the boost off instead. boostItem and
 * unBoostItem write autoOfStoves as 1 or 0.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class StoveBoost : Boosts
{
	void Start ()
	{
        // The remote value is read as a long and cast to int.
        priceOfBoost = (int)RemoteValues.Instance.getRemoteValue("StoveBoostPrice").LongValue;

        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN;

        // A count of zero shows "+" instead of a number.
        if (numberOfBoostsAvailable == 0)
        {
            textForNumberOfBoosts.text = "+";
        }
        else
        {
            textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
        }
        // The key is GameConstants.levelNumber followed by "10". The first time it is found set,
        // the noBurnBoostFirstUse flag is saved and the tutorial hand points at this button.
        if (PlayerPrefs.GetInt(GameConstants.levelNumber + "" + 10, 0) == 1)
        {
            if (PlayerPrefs.GetInt(GameConstants.noBurnBoostFirstUse, 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.noBurnBoostFirstUse, 1);
                Tutorial.instance.MoveHandOnPositionAndClick(gameObject);
                isFirstTry = true;
            }
            else
            {
                isFirstTry = false;
            }
            GetComponent<Image>().color = new Color(1,1,1,1); 
            transform.GetChild(1).gameObject.SetActive(true);
            unlocked = true; 
        }
        else
        {
            unlocked = false;
        }
        // Each Start clears the auto flag, so an active boost does not carry over into a new scene
        // load.
        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 0);
    }
    public override void clickOnBoost()
    {
        SoundManager._instance.buttonSound();
        Tutorial.instance.offTutorial();

        // isBuy marks the boost as currently active, so a second tap turns it off.
        if (!isBuy)
        {
            if (unlocked)
            {
                 if (numberOfBoostsAvailable > 0)
                 {
                      boostItem();
                      CustomAnalytics.logDesignEvent("noburn_boost_enable");
                 }
                 else
                 {
                     // isFirstTry is passed through so boostsManager can tell the first use after
                     // unlock from later ones.
                     boostsManager.clickOnBoosts(gameObject,isFirstTry);
                     CustomAnalytics.logDesignEvent("NoBurnBoostDialogOpen");                     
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
        // The stove flag is set before the stock is reduced and boostItemCommon runs.
        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 1);
        Debug.Log("Yes Come here");
        ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_NO_BURN(1);
        boostItemCommon();
        CustomAnalytics.logDesignEvent("noburn_boost_purchased");

    }
    public override void unBoostItem()
    {
        // The setter adds, so turning the boost off hands back the one boost that boostItem took.
        ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
        // The displayed count is re-read from ItemsEconomy after the change rather than adjusted
        // locally.
        numberOfBoostsAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN;
        PlayerPrefs.SetInt(GameConstants.autoOfStoves, 0);
        unBoostItemCommon();
    }
}
