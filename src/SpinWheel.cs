/*
 * Runs a daily prize wheel. initializeSpin works out the slice angle and opens the wheel on first
 * use, or when a day has passed since the stored time; schedualSpin resets that time and sets a
 * reminder notification. A spin picks a random item and turn count, and SpinTheWheel rotates the
 * wheel along a random curve to land on it, then opens the claim dialogue. giveReward pays the
 * prize for that item and closes everything. The spinning flag stays set from the start of a spin
 * until giveReward, so the spin button does nothing in between.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using SimpleLocalNotifications;
using System;
using UnityEngine;
public class SpinWheel : MonoBehaviour {
	[Header("Scripts")]
    public MainMenuUI mainMenuUI;
    public static SpinWheel spinWheel;

    [Header("GameObjects")]
    public GameObject claimRewardDialogue;
    public GameObject spin;
    public GameObject dailySpin;

    [Header("Other UI")]
    public Image claimRewardImage;

    [Header("Other Variables")]
    public List<Sprite> reward;
    public List<AnimationCurve> animationCurves;
    private bool spinning;
    private float anglePerItem;
    private int randomTime;
    private int itemNumber;
    bool isSpinStopped;

    void Awake()
    {
        // Only the first instance becomes the static spinWheel; later ones leave it unchanged.
        if(spinWheel == null)
        {
            spinWheel = this;
        }
    }
    public void initializeSpin()
    {
        spinning = false;
        // Both operands are integers, so the slice angle is in whole degrees; eight rewards give
        // 45.
        anglePerItem = 360 / reward.Count;
        if (PlayerPrefs.GetInt(GameConstants.isDailySpinForFirstTime,0) == 0)
        {
            PlayerPrefs.SetInt(GameConstants.isDailySpinForFirstTime, 1);          
            schedualSpin();
        }
        // Ticks divided by TicksPerMillisecond gives local time in milliseconds, the same unit
        // schedualSpin stores as a string.
        long currentTime = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        long storedTime = Convert.ToInt64(PlayerPrefs.GetString(GameConstants.dailySpinInMiliSecondsToStore));

       long  diff = currentTime - storedTime;
        Debug.Log(diff + "is Difference in MiliSeconds");
        // 86,400,000 milliseconds is 24 hours, so the wheel reopens once a full day has passed
        // since the last stored time.
        if (diff >= 86400000)
        {
            schedualSpin();
        }


    }

    void schedualSpin()
    {       
            clickOnDailySpinButton();
        long time = System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        string timeToStore = time.ToString();
       
        PlayerPrefs.SetString(GameConstants.dailySpinInMiliSecondsToStore, timeToStore);
       LocalNotifications.SchedulewithCallBack(24, "Cooking Day - Top Restaurant", "You Daily Free Reward is Ready to be Collected.", false);
    }

    //button Functions
    public void clickOnSpinbutton()
    {
        if (!spinning)
        {
            System.Random random = new System.Random();
            // Next excludes its upper bound, so randomTime is 6 to 9 and itemNumber is any index
            // of reward.
            randomTime = random.Next(6,10);
            Debug.Log(randomTime+" is Random Time");
           itemNumber = random.Next(0, reward.Count);
            // randomTime serves both as the number of full turns and as the spin duration in
            // seconds. With 7 turns, item 3 and 45 degrees per item, the target is 2520 + 135 =
            // 2655 degrees.
            float angle =(360 *  randomTime) + (itemNumber * anglePerItem);
            StartCoroutine(SpinTheWheel(randomTime, angle));

            StartCoroutine(playSound());
            SoundManager._instance.spiningSound(1);
        }
    }
    IEnumerator playSound()
    {
        // The check comes after a sound, so one tick plays even after the stop. SpinTheWheel
        // clears isSpinStopped as each spin starts.
        while(true)
        {
            SoundManager._instance.spiningSound(1);
            if (isSpinStopped)
                break;
      yield return new WaitForSeconds(0.30f);
        }
    }
    IEnumerator SpinTheWheel(float time,float maxAngle )
    {
        spinning = true;
        isSpinStopped = false;
        SoundManager._instance.spiningSound(1);
        float timer = 0.0f;
        float startAngle = spin.transform.eulerAngles.z;
        

        // Subtracting the start angle makes the wheel finish at the absolute target angle,
        // whatever angle it stopped at last time.
        maxAngle = maxAngle - startAngle;

        System.Random random = new System.Random();
       int animationCurveNumber = random.Next(0, animationCurves.Count);
        
            
        


        // The curve is sampled with timer / time running from 0 toward 1, so its shape sets the
        // easing and its value at 1 sets where the rotation ends.
        while (timer < time)
        {
            //to calculate rotation
            float angle = maxAngle * animationCurves[animationCurveNumber].Evaluate(timer / time);
            spin.transform.eulerAngles = new Vector3(0.0f, 0.0f, angle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }
        isSpinStopped = true;
        SoundManager._instance.spinStopedSound(1);
        // The loop ends on a frame short of the full time, so the angle is set exactly here to
        // land on the chosen item.
        spin.transform.eulerAngles = new Vector3(0.0f, 0.0f,maxAngle + startAngle);
       
        claimRewardImage.sprite = reward[itemNumber];
        yield return new WaitForSeconds(1.0f);
        claimRewardDialogue.SetActive(true);
        SoundManager._instance.popUpSound(1);
        claimRewardDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.30f).OnComplete(delegate () {
            claimRewardDialogue.transform.DOScale(Vector3.one, 0.30f);
        });
    }

    public void giveReward()
    {


        // The case order must match the order of the reward sprites, since the dialogue showed
        // reward[itemNumber]. An index above 7 pays nothing.
        switch (itemNumber)
        {
            case 0: ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 300;
                SoundManager._instance.coinsAddSound(1);break;
            case 1: ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 30;
                SoundManager._instance.sparckleSound(1);break;
            case 2: ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 20;
                SoundManager._instance.sparckleSound(1);break;
            case 3: ItemsEconomy.instance.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
                SoundManager._instance.sparckleSound(1);break;
            case 4: ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_BURN = 1;
                SoundManager._instance.sparckleSound(1);break;
            case 5: ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
                SoundManager._instance.sparckleSound(1);break;
            case 6: ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 500;
                SoundManager._instance.sparckleSound(1);break;
            case 7: ItemsEconomy.instance.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
                SoundManager._instance.sparckleSound(1);break;
               

        }
        SoundManager._instance.popUpSound(1);
        claimRewardDialogue.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.30f).OnComplete(delegate () {
            claimRewardDialogue.transform.DOScale(Vector3.one, 0.30f).OnComplete(delegate () {
                claimRewardDialogue.SetActive(false);
                clickOnCrossButton();

            });
        });
        spinning = false;
        mainMenuUI.showGems();
        mainMenuUI.showCoins();
    }

    public void clickOnCrossButton()
    {
        SoundManager._instance.buttonSound(1);
        SoundManager._instance.popUpSound(1);
        Debug.Log("Hello");
        // Scales up and back to normal before hiding the wheel and the claim dialogue together.
        dailySpin.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.30f).OnComplete(delegate () {
            dailySpin.transform.DOScale(Vector3.one, 0.30f).OnComplete(delegate () {
                dailySpin.SetActive(false);
                claimRewardDialogue.SetActive(false);   
            });
        });
    }
    public void clickOnDailySpinButton()
    {
        SoundManager._instance.buttonSound(1);
        SoundManager._instance.popUpSound(1);
        dailySpin.SetActive(true);
        // Only the first child is scaled, growing to 0.9 and settling at 0.8, its resting size
        // after opening.
        dailySpin.transform.GetChild(0).DOScale(new Vector3(0.9f, 0.9f, 0.9f), 0.30f).OnComplete(delegate () {
            dailySpin.transform.GetChild(0).DOScale(new Vector3(0.8f, 0.8f, 0.8f), 0.30f);
        });
    }
}
