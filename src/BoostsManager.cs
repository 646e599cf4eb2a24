/*
 * Runs the boost purchase dialogue. clickOnBoosts reads the chosen boost's price and the player's
 * gem total, fills in the dialogue, and sets okStatus to 1 when the boost can be taken or 2 when
 * gems are short. It then pops the dialogue open. clickOnOkButton later reads okStatus,
 * boostsReqCoins, boostNumberSelected and boostedItem, so clickOnBoosts must run before it. With
 * okStatus 1, clickOnOkButton deducts the price, adds the boost, applies it and reports the spend;
 * otherwise it opens the shop. clickOnCrossButtn closes a dialogue with a pop animation and
 * restores the target screen, and showInformation opens a separate unlock-information dialogue.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class BoostsManager : MonoBehaviour
{
    [Header ("Managers")]
    public LevelManager levelManager;
    [Header ("Scripts")]
    public Boosts[] boosts;
    [Header ("GameObjects")]
    public GameObject bootsDialogue;
    public GameObject dialogueInformationPart;
    public GameObject dialogueInformation;
    public GameObject moreCoinsRequiredObject;
    public GameObject shop;
    public GameObject boostedItem;
    public GameObject buyGemsButton;
    public GameObject buyBoostButton;
    public GameObject getFreeButton;
    [Header ("UI")]
    public Text textForStatment;
    public Text textOfInformation;
    public Text informationOfunlockItem;
    public Text priceText;
    [Header ("Other Variables")]
    public int totalGems;
    public int boostsReqCoins;
    public int moreCoinsRequired;
    /// <summary>
    /// 1 means the boost can be taken now and 2 means the player is short of gems. clickOnOkButton
    /// treats any value other than 1 as the shop case.
    /// </summary>
    public int okStatus;

    /// <summary>
    /// Boost number of the last dialogue opened. Numbers 1 to 4 each map to a counter in
    /// increaseBoostNumber and to a conversion report in clickOnOkButton. Any other number is
    /// charged and applied without either.
    /// </summary>
    int boostNumberSelected;

    public void clickOnBoosts (GameObject boostItem, bool isFirstTry)
    {
        levelManager.hideTargetScreen ();
        boostedItem = boostItem;
        totalGems = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
        boostNumberSelected = boostItem.GetComponent<Boosts> ().boostNumber;
        // A paid attempt compares the price against the gem total, while the free first try skips
        // the comparison.
        if (isFirstTry == false)
        {
            boostsReqCoins = boostItem.GetComponent<Boosts> ().priceOfBoost;
            priceText.text = boostItem.GetComponent<Boosts> ().priceOfBoost.ToString ();
            // Equal counts as affordable, so a price of 50 with exactly 50 gems takes this branch.
            if (boostsReqCoins <= totalGems)
            {
                okStatus = 1;
                textOfInformation.text = "";
                priceText.gameObject.SetActive (true);
                moreCoinsRequiredObject.SetActive (false);
                buyGemsButton.SetActive (false);
                buyBoostButton.SetActive (true);
            }
            else
            {
                textForStatment.text = boostItem.GetComponent<Boosts> ().textForStatemt.ToString ();
                textForStatment.GetComponent<LocalizedText> ().updateText ();
                // This is the shortfall shown to the player; for example, a price of 50 with 30
                // gems gives 20.
                moreCoinsRequired = boostsReqCoins - totalGems;
                textOfInformation.text = moreCoinsRequired.ToString () + "";
                moreCoinsRequiredObject.SetActive (true);
                buyGemsButton.SetActive (true);
                buyBoostButton.SetActive (false);
                okStatus = 2;
            }
        }
        else
        {
            // The first try is free. The price is zeroed, so clickOnOkButton subtracts and reports
            // 0 gems, and the tutorial hand is pointed at the button.
            getFreeButton.SetActive (true);
            Tutorial.instance.MoveHandOnPositionAndClick (buyGemsButton);
            okStatus = 1;
            boostsReqCoins = 0;
        }
        dialogueInformationPart.SetActive (true);
        textForStatment.text = boostItem.GetComponent<Boosts> ().textForStatemt.ToString ();
        textForStatment.GetComponent<LocalizedText> ().updateText ();
        bootsDialogue.transform.parent.gameObject.SetActive (true);
        bootsDialogue.SetActive (true);
        // Pop-in effect: scale up to 1.2 over 0.2 seconds, then back to 1 over another 0.2
        // seconds.
        bootsDialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (delegate
        {
            bootsDialogue.transform.DOScale (new Vector3 (1, 1, 1), 0.2f);
        });
    }

    public void clickOnCrossButtn (GameObject dialogue)
    {
        SoundManager._instance.buttonSound (1);
        SoundManager._instance.popDownSound (1);
        // The dialogue, the shared info part and the price text are hidden only after both 0.2
        // second scale steps finish, so they stay visible for about 0.4 seconds after the click.
        dialogue.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (delegate
           {
               dialogue.transform.DOScale (new Vector3 (1, 1, 1), 0.2f).OnComplete (delegate
              {
                  dialogue.SetActive (false);
                  dialogueInformationPart.SetActive (false);
                  priceText.gameObject.SetActive (false);
                  levelManager.showTargetScreen ();
              }); ;
           });
    }

    public void showInformation (string unlockReqString)
    {
        Tutorial.instance.offTutorial ();
        levelManager.hideTargetScreen ();
        informationOfunlockItem.text = unlockReqString;
        informationOfunlockItem.GetComponent<LocalizedText> ().updateText ();
        dialogueInformation.transform.parent.gameObject.SetActive (true);
        dialogueInformation.SetActive (true);
        dialogueInformation.transform.DOScale (new Vector3 (1.2f, 1.2f, 1.2f), 0.2f).OnComplete (delegate
        {
            dialogueInformation.transform.DOScale (new Vector3 (1, 1, 1), 0.2f);
        });
    }

         public void clickOnOkButton ()
         {
         Tutorial.instance.offTutorial ();
         // Closing starts here, but the hiding runs when the animation completes. The purchase or
         // shop opening below therefore happens while the dialogue is still on screen.
         clickOnCrossButtn (bootsDialogue);
         if (okStatus == 1)
         {
             // boostsReqCoins is the value left by the last clickOnBoosts call, which is 0 on a
             // free first try.
             ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME (boostsReqCoins);
             increaseBoostNumber ();
             levelManager.showGems ();
             SoundManager._instance.powerUpActiveSound (1);
             boostedItem.GetComponent<Boosts> ().boostItem ();
             CustomAnalytics.spent_virtual_currency ("gems", boostsReqCoins);
             // Reports the trade to GameOfWhales.Converting as one unit of the matching boost
             // gained and the gems as a negative amount, because they were spent.
             switch (boostNumberSelected) {
                 default:
                     break;
                 case 1:
                     Dictionary<string, long> CurrenciesGained1 = new Dictionary<string, long>();
                     CurrenciesGained1.Add("NoBurnBoost", 1);
                     CurrenciesGained1.Add("gems", -boostsReqCoins);
                     GameOfWhales.Converting(CurrenciesGained1, "BoostsPurchase");
                     break;
                 case 2:
                     Dictionary<string, long> CurrenciesGained2 = new Dictionary<string, long>();
                     CurrenciesGained2.Add("InstantCookBoost", 1);
                     CurrenciesGained2.Add("gems", -boostsReqCoins);
                     GameOfWhales.Converting(CurrenciesGained2, "BoostsPurchase");
                     break;
                 case 3:
                     Dictionary<string, long> CurrenciesGained3 = new Dictionary<string, long>();
                     CurrenciesGained3.Add("NoAngryCustomerBoost", 1);
                     CurrenciesGained3.Add("gems", -boostsReqCoins);
                     GameOfWhales.Converting(CurrenciesGained3, "BoostsPurchase");
                     break;
                 case 4:
                     Dictionary<string, long> CurrenciesGained4 = new Dictionary<string, long>();
                     CurrenciesGained4.Add("DoubleCoinsBoost", 1);
                     CurrenciesGained4.Add("gems", -boostsReqCoins);
                     GameOfWhales.Converting(CurrenciesGained4, "BoostsPurchase");
                     break;
             }
         }
         else
         {
             // Any okStatus other than 1 lands here and opens the shop with the same pop-in
             // animation used for the dialogues.
             shop.transform.parent.gameObject.SetActive(true);
             shop.SetActive(true);
             shop.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(delegate
             {
                 shop.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
             });
             CustomAnalytics.logDesignEvent("open_shop_from_boost_ui");
         }
    }

    /// <summary>
    /// Maps the selected boost number to its stored boost counter, passing 1 to that counter's
    /// setter. Numbers outside 1 to 4 change nothing.
    /// </summary>
    void increaseBoostNumber ()
    {
        switch (boostNumberSelected)
        {
            default:
                break;

            case 1:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                break;

            case 2:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                break;

            case 3:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                break;

            case 4:
                ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                break;
        }
    }
}
