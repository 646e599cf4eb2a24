/*
 * Runs a juice machine that, when started, plays a pouring animation and a fill timer for a set
 * time, then spawns one to three glasses and hands them to indianDishesHolderManager. startJuicer
 * runs on Start and again from each served glass. It first reapplies the saved upgrade level,
 * which sets the glass count, the machine sprites and the glass template's look. isWorking keeps
 * runs from overlapping and is cleared only after the glasses are made.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SugerCaneMachine : MonoBehaviour
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("GameObjects")]
    public GameObject glass;
    public GameObject glassClone;
    public GameObject timer;

    [Header("Ui Stuff")]
    public Sprite[] upgradeImage;
    public Sprite[] machineAnimationSprite;
    public Sprite[] update1;
    public Sprite[] update2;
    public Sprite[] update3;

    [Header("Other Variables")]
    public bool isWorking;
    public bool isLocked;
    public int glassToMake;
    public bool isInstantCook;
    /// <summary>
    /// Seconds for one run: ItemsEconomy's machine timer, or 0 once instant cooking is active.
    /// </summary>
    public int timerOfMachine;
    public Coroutine fillCoutine;

    private void Start()
    {
        startJuicer();
    }

    public void activeInstantCooking()
    {
        isInstantCook = true;
    }
    void setTime()
    {
        if (isInstantCook)
        {
            timerOfMachine = 0;
            return;
        }
        timerOfMachine = ItemsEconomy.instance.TIMER_OF_JUICE_SUGER_CANE_MACHINE;

    }

    public void startJuicer()
    {
        // Upgrades are reapplied on every start, so a level bought since the last run takes effect
        // for this batch.
        upgradeItem();
        if (!isWorking && !isLocked)
        {
            setTime();
            this.gameObject.SetActive(true);
            SoundManager._instance.grinderSound();
            isWorking = true;
            fillCoutine = StartCoroutine(startPouring());
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            // A short pop: the timer grows to 2.5 and settles back at 2, each step taking 0.2
            // seconds.
            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(delegate
            {
                timer.transform.DOScale(new Vector3(2, 2, 2), 0.2f);

            }
            );
            // The fill tween, not the coroutine, ends a run. When it reaches 1 after
            // timerOfMachine seconds, the timer shrinks, the animation is stopped and the glasses
            // are spawned.
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMachine).OnComplete(delegate
            {

                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(delegate
                {

                    timer.SetActive(false);

                    if (fillCoutine != null)
                    {
                        StopCoroutine(fillCoutine);
                    }

                    SoundManager._instance.fryingCompleteSound();

                    // Each clone is made from the glass template at half scale and left tappable,
                    // then given to the holder manager to place.
                    for (int i = 0; i < glassToMake; i++)
                    {
                        glassClone = Instantiate(glass, glass.transform.position, Quaternion.identity);
                        glassClone.SetActive(true);
                        glassClone.transform.SetParent(transform);
                        glassClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                        glassClone.GetComponent<Image>().SetNativeSize();
                        glassClone.GetComponent<Image>().raycastTarget = true;
                        indianDishesHolderManager.sendSugerCaneGlassOnPositions(glassClone);
                    }
                    isWorking = false;
                });

            }
            );

        }
    }

    public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "2", 0) == 1)
        {
            for (int i = 0; i < update3.Length; i++)
            {
                machineAnimationSprite[i] = update3[i];
            }
            // Glasses per run: 3 at level 2, 2 at level 1, and 1 at the base level.
            glassToMake = 3;
            GetComponent<Image>().sprite = upgradeImage[2];
            glass.GetComponent<SugerCan_JuiceGlass>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "1", 0) == 1)
        {
            for (int i = 0; i < update2.Length; i++)
            {
                machineAnimationSprite[i] = update2[i];
            }
            glassToMake = 2;
            GetComponent<Image>().sprite = upgradeImage[1];
            glass.GetComponent<SugerCan_JuiceGlass>().upgradeItem();
        }
        else
        {
            for (int i = 0; i < update1.Length; i++)
            {
                machineAnimationSprite[i] = update1[i];
            }
            GetComponent<Image>().sprite = upgradeImage[0];
            glassToMake = 1;
            glass.GetComponent<SugerCan_JuiceGlass>().upgradeItem();
        }

    }

    IEnumerator startPouring()
    {
        // Frames are spread evenly over the run. For example, a 6 second timer with 12 frames
        // shows one every 0.5 seconds, and with a 0 timer each frame lasts about one rendered
        // frame.
        float timerOfAnimation = (float)timerOfMachine / machineAnimationSprite.Length;
        int counter = 0;

        while (true)
        {
            transform.GetComponent<Image>().sprite = machineAnimationSprite[counter];

            // The loop stops right after showing the last frame, so the machine is left on that
            // sprite with no trailing wait.
            if (++counter >= machineAnimationSprite.Length)
            {
                break;
            }
            yield return new WaitForSeconds(timerOfAnimation);
        }


    }






}
