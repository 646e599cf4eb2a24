/*
 * Tracks the player's energy and a countdown that refills it to full, keeping that countdown
 * across sessions in PlayerPrefs. calculateEnergy rebuilds the remaining minutes and seconds from
 * a saved timestamp, then showEnergy picks one of three states: empty with a timer on the bar,
 * below full with a refill countdown, or full. Two coroutines tick the shared minForCountDown and
 * secForCountDown once a second and, at zero, call coomonthingsOnEnergyTimerUp, which clears the
 * timer flags and tops energy up through setFullEnergy. The buy dialogue prices the missing energy
 * in gems and either pays for a refill at once or opens the shop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class EnergyHandler : MonoBehaviour
{
    [Header("Managers")]
    public MainMenuUI mainMenuUI;

    [Header("GameObjects")]
    public GameObject energyBuyDialogue;
    public GameObject shopDialogue;
    public GameObject buyButtonOfBuyEnergy;
    
       
    [Header("UI Elements")]
    public Image energyForShowOnBar;
    public Text textForEnergy,textForEnergyTimer,energyBuyInfo,textForEnergyRefillTimer;
    public Text fullEnergyText;

    [Header("Other Variables")]
    public int minForCountDown;
    public int secForCountDown;
    /// <summary>
    /// Whole minutes since the current countdown started, restored by calculateEnergy and
    /// subtracted in calculateTimerForRefillEnergy.
    /// </summary>
    public int minDiffForAddingEnergytime;
    public int gemsPerEnergy;


    public long currentMiliSeconds;
    public long storedMiliSeconds;
    public long diffMiliSecondsForAddingEnergy;

    
    /// <summary>
    /// 0 when the player can afford the refill, 1 when the shop must open instead; set by
    /// clickOnBuyEnergyDialogue and read by clickOnBuyEnergyButton.
    /// </summary>
    public int buyStatus;

    /// <summary>
    /// Refill minutes per missing energy unit; energyBuyAndAdd is the full amount and also the
    /// first-run grant.
    /// </summary>
    public int energyRefillTimer;
    public int energyBuyAndAdd;

    Coroutine energyRefillCoroutine;


    void Start()
    {


       
    }

    public void calculateEnergy()
    {
       // First run only: grants a full tank and sets the flag so it happens once.
       if(PlayerPrefs.GetInt(GameConstants.firstTimeGiveAssets,0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.firstTimeGiveAssets,1);
            ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME = energyBuyAndAdd;
        }

        if(PlayerPrefs.GetInt(GameConstants.isTimerRunningForEnergy,0) == 1)
        {
            storedMiliSeconds = Convert.ToInt64(PlayerPrefs.GetString(GameConstants.energyTimeInMiliSecondsToStore));


            // Milliseconds from DateTime.Now.Ticks / 10000, since a tick is 100 ns.
            currentMiliSeconds = (DateTime.Now.Ticks / 10000L);

            int storedWholeSec = PlayerPrefs.GetInt(GameConstants.energyTimeToStore,0);


            // Minutes since the countdown began, from the start time calculateTimerForRefillEnergy
            // wrote; e.g. 250000 ms elapsed gives 250 s and 4 minutes.
            if (PlayerPrefs.GetInt(GameConstants.isEnergyTimeInMiliSecondsStoreForDifference,0) == 1)
            {
                long countdownStartMiliSeconds = Convert.ToInt64(PlayerPrefs.GetString(GameConstants.energyTimeInMiliSecondsForDifference,"120"));
                diffMiliSecondsForAddingEnergy = currentMiliSeconds - countdownStartMiliSeconds;

                int diffWholeSecForAdd = ((int)(diffMiliSecondsForAddingEnergy / 1000));
                minDiffForAddingEnergytime = diffWholeSecForAdd/60;
            }

            else
            {
                minDiffForAddingEnergytime = 0;
            }


            // currentMiliSeconds now holds the time elapsed since the last save, not a timestamp.
            currentMiliSeconds = currentMiliSeconds - storedMiliSeconds;


            int currentWholeSec =  ((int)(currentMiliSeconds / 1000));




            // Remaining seconds after the time away; e.g. 300 saved and 70 elapsed leaves 230,
            // which splits into 3 minutes and 50 seconds. If the timer would have ended while
            // away, both become 0.
            int differenceTimeUsedForTimerForEnergy = storedWholeSec - currentWholeSec;


            if (differenceTimeUsedForTimerForEnergy > 0)
            {
                int minute = differenceTimeUsedForTimerForEnergy / 60;
                int minuteSeconds = minute * 60;
                int sec = differenceTimeUsedForTimerForEnergy - minuteSeconds;

                secForCountDown = sec;
                minForCountDown = minute;
            }

            else
            {
                minForCountDown = 0;
                secForCountDown = 0;
            }

        }
        // A running countdown is stopped before showEnergy starts a new one, so a second coroutine
        // does not tick the same fields alongside it.
        if (energyRefillCoroutine != null)
        {
            StopCoroutine(energyRefillCoroutine);
        }
        showEnergy();
    }

   


    private void OnDestroy()
    {
        // Saves the remaining time when the component goes away, so calculateEnergy can subtract
        // the time spent closed.
        saveEnergyValuesOnApllicationQuit();
    }

    public void saveEnergyValuesOnApllicationQuit()
    {
        // Nothing is saved unless a countdown is running; remaining time is stored as whole
        // seconds, e.g. 3 min 50 s as 230.
        if (PlayerPrefs.GetInt(GameConstants.isTimerRunningForEnergy,0) == 1)
        {
            currentMiliSeconds = (DateTime.Now.Ticks / 10000L);

            PlayerPrefs.SetString(GameConstants.energyTimeInMiliSecondsToStore,currentMiliSeconds.ToString());



            int seconds = ((minForCountDown * 60));






            seconds = seconds + secForCountDown;

            PlayerPrefs.SetInt(GameConstants.energyTimeToStore,seconds);

        }
    }

    public void showEnergy()
    {
        // Empty shows the timer in place of the count, below full keeps the count and runs a
        // refill countdown, and full only shows the count.
        if(ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME == 0)
        {
            // The flag keeps a restored countdown from being recomputed on each call; it is
            // cleared when the countdown ends or energy is refilled.
            if (PlayerPrefs.GetInt(GameConstants.isCurrentTimeSavedForEnergy,0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForEnergy,1);
                calculateTimerForRefillEnergy();
            }

            energyRefillCoroutine = StartCoroutine(counterStartForEnergy());

           textForEnergy.transform.parent.gameObject.SetActive(false);
           textForEnergyTimer.transform.parent.gameObject.SetActive(true);

        }

        else if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME < energyBuyAndAdd)
        {
            // The timer is recomputed only when energy changed since the last recorded value;
            // otherwise the restored countdown continues.
            if(ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME != PlayerPrefs.GetInt(GameConstants.energyDownStatus,0))
            {
                PlayerPrefs.SetInt(GameConstants.energyDownStatus,ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
                calculateTimerForRefillEnergy();
            }
           
            energyRefillCoroutine = StartCoroutine(counterStartForRefillEnergy());

            showEnergyOnScreen();
        }

        else
        {
            showEnergyOnScreen();
        }
    }

    void calculateTimerForRefillEnergy()
    {
        // Minutes for the missing units minus minutes already waited; e.g. 5 per unit, full 10,
        // energy 7 and 4 waited gives 15 - 4 = 11. Seconds keep their current value.
        minForCountDown = energyRefillTimer * ((energyBuyAndAdd) - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME) - minDiffForAddingEnergytime;
        secForCountDown = secForCountDown;


        // Carries extra seconds into minutes, 60 to a minute.
        if(secForCountDown > 59)
        {
            // e.g. 130 seconds carries 2 minutes and leaves 10.
            int carriedMinutes = ((Mathf.FloorToInt(secForCountDown / 60)));


            int sec = carriedMinutes * 60;



            
            secForCountDown = secForCountDown - sec;
            minForCountDown += carriedMinutes;
        }
        currentMiliSeconds = (DateTime.Now.Ticks / 10000L);
 


        string currentMiliSecondsString = currentMiliSeconds.ToString();

       

        // Records the countdown start for minDiffForAddingEnergytime and marks a timer as running,
        // so save and restore take effect.
        PlayerPrefs.SetInt(GameConstants.isEnergyTimeInMiliSecondsStoreForDifference, 1);
        PlayerPrefs.SetString(GameConstants.energyTimeInMiliSecondsForDifference, currentMiliSecondsString);
        PlayerPrefs.SetInt(GameConstants.isTimerRunningForEnergy, 1);
        // The countdown is saved as it starts, so a launch after the app was killed finds it.
        saveEnergyValuesOnApllicationQuit();



       
    }

    public void showEnergyOnScreen()
    {
        energyForShowOnBar.GetComponent<Animation>().Play();
        textForEnergy.transform.parent.gameObject.SetActive(true);
        textForEnergy.text = ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME.ToString();
        textForEnergyTimer.transform.parent.gameObject.SetActive(false);
    }

    public void clickOnBuyEnergyDialogue()
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        if (ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME < energyBuyAndAdd)
        {
            // Cost is missing units times gemsPerEnergy, e.g. 3 missing at 5 gems is 15; the label
            // shows the cost if affordable, otherwise a localized buy label and the shop route.
            if(ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME >= ((energyBuyAndAdd) - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME)*gemsPerEnergy)
            {
                energyBuyInfo.text = (((energyBuyAndAdd) - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME) * gemsPerEnergy).ToString();
                buyStatus = 0;
            }
            else
            {
                energyBuyInfo.text = "Buy";
                energyBuyInfo.GetComponent<LocalizedTextAssets>().updateText();
                buyStatus = 1;
            }

            buyButtonOfBuyEnergy.SetActive(true);
            fullEnergyText.enabled = false;
        }
        else
        {
            textForEnergyRefillTimer.text = " : ---";
            fullEnergyText.enabled = true;
            buyButtonOfBuyEnergy.SetActive(false);
        }


        energyBuyDialogue.transform.parent.gameObject.SetActive(true);
        energyBuyDialogue.SetActive(true);
        // Opens with a bounce to 1.1 and back to 1, 0.6 s in total.
        energyBuyDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() => {
            energyBuyDialogue.transform.DOScale(Vector3.one, 0.3f);
        });
    }

    public void clickOnBuyEnergyButton()
    {
        // Relies on buyStatus from the last clickOnBuyEnergyDialogue. Gems are taken before the
        // refill because the cost is read from the current energy, which the refill raises to
        // full.
        if (buyStatus == 0)
        {
            ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(((energyBuyAndAdd) - ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME) * gemsPerEnergy);
            coomonthingsOnEnergyTimerUp();
        }
        else
        {
            shopDialogue.SetActive(true);
            shopDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() => {
                shopDialogue.transform.DOScale(Vector3.one, 0.3f);
            });
        }
        // With 1 (shop opened) the parent stays active; with 0 (purchase made) it is hidden too.
        closeEnergyDialogue(buyStatus);
    }

    public void closeEnergyDialogue(int number)
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        energyBuyDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.3f).OnComplete(() => {
            energyBuyDialogue.transform.DOScale(Vector3.one, 0.3f).OnComplete(()=> {

                if(number == 0)
                energyBuyDialogue.transform.parent.gameObject.SetActive(false);


                energyBuyDialogue.SetActive(false);
            });
        });
    }


    public void clickOnCrossOfDialogues(GameObject dialogue)
    {
        SoundManager._instance.buttonSound(1f);
        SoundManager._instance.popUpSound(1f);
        dialogue.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.2f).OnComplete(() => {
            dialogue.transform.DOScale(new Vector3(1f, 1f, 1f), 0.2f).OnComplete(() => {
                dialogue.transform.parent.gameObject.SetActive(false);
                dialogue.SetActive(false);
            });
        });
    }



    IEnumerator counterStartForEnergy()
    {
        // Shows the value, then takes off a second before waiting; when seconds reach 0 with
        // minutes left they restart at 60 and a minute is taken off. When both are 0, the
        // saved-time flag is cleared and energy refills.
        while (true)
        {
            textForEnergyTimer.text = minForCountDown.ToString() + ":" + secForCountDown.ToString();

            textForEnergyRefillTimer.text = " : " + minForCountDown.ToString() + ":" + secForCountDown.ToString();

            secForCountDown -= 1;

           

            yield return new WaitForSeconds(1);

            if (minForCountDown <= 0 && secForCountDown <= 0)
            {
                PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForEnergy,0);
                break;
            }

            if (secForCountDown <= 0)
            {
                secForCountDown = 60;
                minForCountDown -= 1;

            }

        }



        textForEnergyRefillTimer.text = " : ---";
        textForEnergyTimer.text = 0 + ":" + 0;
        coomonthingsOnEnergyTimerUp();
    }

    /// <summary>
    /// Same countdown as counterStartForEnergy but updates only the dialogue timer, since the bar
    /// shows the count in this state.
    /// </summary>
    IEnumerator counterStartForRefillEnergy()
    {
        while (true)
        {
            textForEnergyRefillTimer.text = " : " + minForCountDown.ToString() + ":" + secForCountDown.ToString();

            secForCountDown -= 1;

          

            yield return new WaitForSeconds(1);

            if (minForCountDown <= 0 && secForCountDown <= 0)
            {
                PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForEnergy,0);
                break;
            }

            if (secForCountDown <= 0)
            {
                secForCountDown = 60;
                minForCountDown -= 1;

            }

        }

        textForEnergyRefillTimer.text = " : ---";
        coomonthingsOnEnergyTimerUp();
    }
   
   
    /// <summary>
    /// Clears both timer flags so a later calculateEnergy restores nothing, then refills and
    /// refreshes the gem display.
    /// </summary>
    void coomonthingsOnEnergyTimerUp()
    {
        PlayerPrefs.SetInt(GameConstants.isEnergyTimeInMiliSecondsStoreForDifference, 0);
        
        PlayerPrefs.SetInt(GameConstants.isTimerRunningForEnergy,0);

        setFullEnergy();

        mainMenuUI.showGems();

    }

    /// <summary>
    /// Stops the countdown, resets the flags and records the full value as energyDownStatus, so the
    /// next drop below full counts as a change and starts a new countdown.
    /// </summary>
    void setFullEnergy()
    {
        if (energyRefillCoroutine != null)
        {
            StopCoroutine(energyRefillCoroutine);
        }
  

        PlayerPrefs.SetInt(GameConstants.isCurrentTimeSavedForEnergy, 0);
        PlayerPrefs.SetInt(GameConstants.differenceMinSavedForEnergy,0);

        // The setter adds full minus the current value, e.g. 7 of 10 gets 3, so energy becomes
        // full; showEnergy then picks the state for that value.
        ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME = (energyBuyAndAdd)- ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME;

        PlayerPrefs.SetInt(GameConstants.energyDownStatus, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
        SoundManager._instance.itemUnlockSound(1f);
        showEnergy();

       
    }
}
