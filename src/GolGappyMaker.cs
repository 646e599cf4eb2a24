/*
 * A tap-operated maker that produces a batch of gol gappies after a timed wait and hands each one
 * to the dish manager for placement. A tap calls startMaking, which shows a radial timer and loops
 * a making sound. A scale tween on the maker itself serves as the countdown, and when it ends the
 * batch is cloned from the golGappy template. upgradeItem sets the maker sprite and the batch size
 * from saved upgrade levels, and DoActiveItems shows or hides the maker. isWorking blocks a second
 * start until the batch is out.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GolGappyMaker : TappingItems
{

    [Header("Managers")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("GameObjects")]
    public GameObject golGappy;
    public GameObject golGappyClone;
    public GameObject timer;
    /// <summary>
    /// Handle to the looping making sound, so it can be stopped when the batch finishes.
    /// </summary>
    Coroutine golGappyFilingCoroutine;

    [Header("Other Variables")]
    public bool isWorking;
    public float timerOfMaker;
    public int golGappyToMake;
    public Sprite[] upgradeImage;
    bool isInstantCook;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Makes the next start take zero time, through setTime.
    /// </summary>
    public void activeInstantCooking()
    {
        isInstantCook = true;
    }
    void setTime()
    {
        if (isInstantCook == false)
        {
            timerOfMaker = ItemsEconomy.instance.TIMER_OF_GOL_GAPPY_MAKING;
        }
        else
        {
            timerOfMaker = 0;
        }
    }

    public void startMaking()
    {
        // Ignored while a batch is in progress.
        if (isWorking == false)
        {
            setTime();
            isWorking = true;
            Tutorial.instance.offTutorial();
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            timer.SetActive(true);
            timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
            });
            // The fill grows from 0 to 1 over timerOfMaker, then the timer shrinks and hides.
            timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timerOfMaker).OnComplete(() =>
            {
               timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
              {
                  timer.SetActive(false);
              });
            });
            // Stops any sound loop still held from a previous batch.
            if (golGappyFilingCoroutine !=  null)
            { 
                StopCoroutine(golGappyFilingCoroutine); 
            }
            // Instant cook plays a single sparkle sound instead of the loop.
            if(isInstantCook)
            {
                SoundManager._instance.sparckleSound(1);
            }
            else
            {
                golGappyFilingCoroutine = StartCoroutine(playSound());
            }
            // Scaling to one over timerOfMaker serves as the countdown; the tween's completion
            // callback releases the maker and spawns the batch.
            transform.DOScale(Vector3.one, timerOfMaker).OnComplete(() =>
            {
                isWorking = false;
                if (golGappyFilingCoroutine != null)
                {
                    StopCoroutine(golGappyFilingCoroutine);
                }
                SoundManager._instance.ovenDoorOpenSound(1f);
                // Example: at upgrade level 2, golGappyToMake is 3, so three clones are made and
                // passed to the manager in turn.
                for (int i = 0; i < golGappyToMake; i++)
                {
                    golGappyClone = Instantiate(golGappy, golGappy.transform.position, Quaternion.identity);
                    golGappyClone.transform.SetParent(transform);
                    golGappyClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
                    golGappyClone.GetComponent<Image>().SetNativeSize();
                    golGappyClone.SetActive(true);
                    indianDishesHolderManager.placeGolGappyOnPlace(golGappyClone);
                }
            });
        }
    }

    public void upgradeItem()
    {
        DoActiveItems();
        // Level 2 is checked first, so it wins when both keys are set; each branch also refreshes
        // the template's sprite, so new clones show the upgraded look.
        if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "2" , 0)  == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            golGappyToMake = 3;
            golGappy.GetComponent<GolGappy>().upgradeItem();
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "1" , 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            golGappyToMake = 2;
            golGappy.GetComponent<GolGappy>().upgradeItem();
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            golGappyToMake = 1;
            golGappy.GetComponent<GolGappy>().upgradeItem();
        }
        golGappy.GetComponent<GolGappy>().upgradeItem();
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        if (isClickable && isWorking == false)
        {
            Tutorial.instance.offTutorial();
            SoundManager._instance.itemTapSound(1f);
            startMaking();
        }
    }

    public void DoActiveItems()
    {
        // The maker shows when it is unlocked under a key built from this object's name, or when
        // it is unlocked by default; otherwise it is hidden.
        if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + gameObject.name, 0) == 1 || byDefaultUnlock == true)
        {
            // A second key records that the unlock particles and sound have played, so they play
            // only once per object name.
            if (PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + gameObject.name + "Particles", 0) == 0)
            {
                PlayerPrefs.SetInt(GameConstants.unlockItemsStatus + gameObject.name + "Particles", 1);
                unlockParticles.SetActive(true);
                SoundManager._instance.upgradeItemSound(1f);
            }
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    IEnumerator playSound()
    {
        // Repeats every 0.4 s until startMaking stops it.
        while(true)
        {
            SoundManager._instance.golGappyMakingSound(0.5f);
            yield return new WaitForSeconds(0.4f);
        }
    }
}
