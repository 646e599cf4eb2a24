/*
 * Brews coffee cups on a timer and hands them to the dish manager. startJuicer first refreshes
 * tier data through upgradeItem. If the machine is idle and unlocked, it starts a frame-animation
 * coroutine and a radial timer tween of the same length. When the tween and a short shrink finish,
 * it stops the animation, clones the template cup coffeeCupToMake times and clears isWorking.
 * Start runs the first brew, and each served cup calls startJuicer again, while isWorking keeps a
 * second brew from overlapping.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class CoffeeMachine : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("GameObjects")]
    public GameObject CoffeeCup;
    public GameObject CoffeeCupClone;
    public GameObject timer;

    [Header("Ui Stuff")]
    public Sprite[] upgradeImage;
    public Sprite[] machineAnimationSprite;
    public Sprite[] update1;
    public Sprite[] update2;
    public Sprite[] update3;

    [Header("Other Variables")]
    public bool isWorking = false;
    public bool isLocked;
    /// <summary>
    /// Set to 1, 2 or 3 by upgradeItem according to the stored tier.
    /// </summary>
    public int coffeeCupToMake;
    public bool isInstantCook;
    public int timerOfMachine;
    public Coroutine fillCoutine;
    // Start is called before the first frame update
    void Start()
    {
        startJuicer();
    }

    public void activeInstantCooking()
    {
        isInstantCook = true;
    }
    void setTime()
    {
        // Instant mode gives a zero duration, so the fill tween and the frame animation take no
        // wait.
        if (isInstantCook==true)
        {
            timerOfMachine = 0;
        }
        else
        {
            timerOfMachine = ItemsEconomy.instance.TIMER_OF_COFFEE_MACHINE;
        }
    }
    public void startJuicer()
    {
        // upgradeItem runs even when the machine is busy or locked, so a tier change takes effect
        // on the next call.
        upgradeItem();
        if (isWorking == false && isLocked==false)
        {
            setTime();
            this.gameObject.SetActive(true);
            SoundManager._instance.grinderSound(1.0f);
            isWorking = true;
            fillCoutine = StartCoroutine(startPouring());
            // Resets the fill to empty so each brew's timer starts from zero.
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            // Makes the timer pop to 2.5 scale and then settle at 2.0.
            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
               timer.transform.DOScale(new Vector3(2.0f, 2.0f, 2.0f), 0.2f));
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMachine).OnComplete(
                 () => timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                    {
                        timer.SetActive(false);
                        // Stops the animation in case it is still running when the timer ends.
                        if (fillCoutine != null)
                            StopCoroutine(fillCoutine);
                        SoundManager._instance.fryingCompleteSound(1.0f);
                        for (int i = 0; i < coffeeCupToMake; i++)
                        {
                            // Each clone starts at the template's position at half scale, with
                            // raycastTarget on so it can take taps once the manager places it.
                            CoffeeCupClone = Instantiate(CoffeeCup, CoffeeCup.transform.position, Quaternion.identity);
                            CoffeeCupClone.SetActive(true);
                            CoffeeCupClone.transform.SetParent(this.transform);
                            CoffeeCupClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                            CoffeeCupClone.GetComponent<Image>().SetNativeSize();
                            CoffeeCupClone.GetComponent<Image>().raycastTarget = true;

                            indianDishesHolderManager.sendCoffeePositions(CoffeeCupClone);
                        }
                        isWorking = false;
                    }));
        }
    }
    public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + "2", 0) == 1)
        {
            // Copies the frames in place, so machineAnimationSprite must be at least as long as
            // the tier array.
            for (int i = 0; i < update3.Length; i++)
            {
                machineAnimationSprite[i] = update3[i];
            }
            coffeeCupToMake = 3;
            GetComponent<Image>().sprite = upgradeImage[2];
            // Updates the template cup so later clones carry the tier sprite.
            CoffeeCup.GetComponent<CoffeeCup>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + "1", 0) == 1)
        {
            for (int i = 0; i < update2.Length; i++)
            {
                machineAnimationSprite[i] = update2[i];
            }
            coffeeCupToMake = 2;
            GetComponent<Image>().sprite = upgradeImage[1];
            CoffeeCup.GetComponent<CoffeeCup>().upgradeItem();
        }
        else
        {
            for (int i = 0; i < update1.Length; i++)
            {
                machineAnimationSprite[i] = update1[i];
            }
            GetComponent<Image>().sprite = upgradeImage[0];
            coffeeCupToMake = 1;
            CoffeeCup.GetComponent<CoffeeCup>().upgradeItem();
        }
    }
    IEnumerator startPouring()
    {
        // The float cast keeps the division fractional, so the frames span the brew: for example,
        // 5 seconds over 8 frames gives 0.625 seconds per frame.
        float timerOfAnimation = (float) timerOfMachine / machineAnimationSprite.Length;
        int counter = 0;
        while (true)
        {
            // The first frame is shown at once and the last frame has no wait after it, so n
            // frames give n−1 waits. With 8 frames over 5 seconds, the last frame appears at 4.375
            // seconds.
            this.transform.GetComponent<Image>().sprite = machineAnimationSprite[counter];
            counter++;
            if (counter >= machineAnimationSprite.Length)
                break;
            yield return new WaitForSeconds(timerOfAnimation);
        }
    }
}
