/*
 * Runs an oven that bakes nan. A tap starts a run that shows a baking animation and a fill timer,
 * and when the time is up spawns one to three nan objects, handing each to
 * indianDishesHolderManager. The run's end comes from a scale tween to Vector3.one on this
 * transform lasting timerOfMaker, while the timer image runs its own tween of the same length.
 * upgradeItem reads the saved tandoor level to set the oven sprite and nanToMake, and calls the
 * nan template's own upgradeItem. isWorking blocks a new run until the current one finishes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Tandoor : TappingItems
{
    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("GameObjects")]
    public GameObject nan;
    public GameObject nanInTandoor;
    public GameObject nanClone;
    public GameObject timer;
    Coroutine nanMakingCoroutine;

    [Header("Other Variables")]
    public bool isWorking;
    /// <summary>
    /// Run length in seconds, from ItemsEconomy or 0 with instant cooking; setTime refreshes it at
    /// the start of each run.
    /// </summary>
    public float timerOfMaker;
    public int nanToMake;
    public Sprite[] upgradeImage;
    public Sprite[] nanAnimationImages;
    bool isInstantCook;

    private void Start()
    {
    }


    public void activeInstantCooking()
    {
        isInstantCook = true;
    }

    void setTime()
    {
        if (isInstantCook)
        {
            timerOfMaker = 0;
            return;
        }
        timerOfMaker = ItemsEconomy.instance.TIMER_OF_TANDOOR;
    }

    public void startMaking()
    {
        if (!isWorking)
        {
            setTime();
            nanInTandoor.SetActive(true);
            isWorking = true;
            Tutorial.instance.offTutorial();
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);

            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(delegate
            {
                timer.transform.DOScale(new Vector3(2, 2, 2), 0.2f);

            }
            );

            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMaker).OnComplete(delegate
            {

                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(delegate
                {

                    timer.SetActive(false);

                });

            }
            );
            
            // Any leftover animation coroutine is stopped before a new one starts, so two never
            // write nanInTandoor's sprite at once.
            if (nanMakingCoroutine != null)
            {
                
                StopCoroutine(nanMakingCoroutine);
            }
            nanMakingCoroutine = StartCoroutine(nanAnimation());
            if (isInstantCook) { SoundManager._instance.sparckleSound(); }
            // The tween to Vector3.one for timerOfMaker seconds acts as the run's delay; its
            // OnComplete clears isWorking, stops the animation and spawns the nan.
            transform.DOScale(Vector3.one, timerOfMaker).OnComplete(delegate
            {
                isWorking = false;
                if (nanMakingCoroutine != null)
                {
                    
                    StopCoroutine(nanMakingCoroutine);
                }
                SoundManager._instance.ovenDoorOpenSound();
                // nanToMake comes from the last upgradeItem call. For example, at level 1 it is 2,
                // so two half-scale clones are made from the nan template.
                for (int i = 0; i < nanToMake; i++)
                {
                    nanClone = Instantiate(nan, nan.transform.position, Quaternion.identity);
                    nanClone.transform.SetParent(transform);
                    nanClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    nanClone.GetComponent<Image>().SetNativeSize();
                    nanClone.SetActive(true);
                    indianDishesHolderManager.placeNanOnPlace(nanClone);
                }
                nanInTandoor.SetActive(false);
            });

        }
    }

    #region IMPLEMENTING POWERUPS

    public void upgradeItem()
    {
        DoActiveItems();
        // Level 2 is tested first, so upgradeImage needs three sprites and the highest set flag
        // decides nanToMake.
        if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            nanToMake = 3;
            nan.GetComponent<Nan>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            nanToMake = 2;
            nan.GetComponent<Nan>().upgradeItem();
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            nanToMake = 1;
            nan.GetComponent<Nan>().upgradeItem();
        }
        nan.GetComponent<Nan>().upgradeItem();
    }

    #endregion
    #region CLICK ACTION

    public override void OnPointerClick(UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Taps during a run are ignored through isWorking, and startMaking checks it again.
        if (isClickable && !isWorking)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.itemTapSound();
            startMaking();
        }
    }

    #endregion

    #region ACTIONS

    public void DoActiveItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name, 0) == 1 || byDefaultUnlock)
        {
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound();
            }
            this.gameObject.SetActive(true);

        }
        else
        {
            this.gameObject.SetActive(false);

        }
    }
    #endregion

    #region ANIMATION

    IEnumerator nanAnimation()
    {
        // Frames split the run evenly; for example, 4 seconds over 8 frames gives 0.5 seconds
        // each. The loop ends on the last frame without a final wait.
        float timerOfAnimation = timerOfMaker / nanAnimationImages.Length;
        int counter = 0;

        while (true)
        {
            nanInTandoor.GetComponent<Image>().sprite = nanAnimationImages[counter];

            if (++counter >= nanAnimationImages.Length)
            {
                break;
            }
            yield return new WaitForSeconds(timerOfAnimation);
        }


    }

    #endregion
}
