/*
 * Runs one dosa stove. The stove unlocks from saved progress and takes a raw item. It plays a
 * frame-by-frame cooking animation, then counts down a cook timer and, unless auto mode is on, a
 * burn timer. Control passes from getItem to startAnimationOfDosa to waitTillItemCooked to
 * waitTillItemBurnt, and each step is started at the end of the one before it. A radial timer
 * image, filled by DOTween, mirrors each wait. The held item, the timer and the smoke objects are
 * shared by these steps, and hasDoneCook decides whether the animation hands over to cooking.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DosaStove : Stove
{

    /// <summary>
    /// Raw-dosa frames, shown in order on the item's own Image before the cook wait starts.
    /// </summary>
    public Sprite[] rawAnimation;

    /// <summary>
    /// Handle to the running animation, so the sequence for a new item can stop the old one first.
    /// </summary>
    private Coroutine animationCoroutine;

    private void Start()
    {
      
    }

    public override void upgradeItems()
    {
        // A saved value of 1 under the unlock key joined with this stove's number marks the stove
        // as bought; any other value, including the default 0, leaves the lock state as it is.
        if (PlayerPrefs.GetInt(GameConstants.unlockDosaStoves + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
        }

       // Only level 41 marks this stove as being in its tutorial level.
       if(stoveManager.gameManager.levelNumber == 41)
        {
            isTutorialLevel = true;
        }
       else
        {
            isTutorialLevel = false;
        }
    }

    public override void getItem(GameObject item)
    {
        // Set first so that the animation coroutine, started later, reads the right cook time.
        setCookingTime();
        SoundManager._instance.dosaMakingSound(1f);
        isFree = false;
        itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.SetParent(transform);
        // Moving the timer to the last sibling draws it over the item that was just parented here.
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];

        // A quick bounce to 1.1 and back to scaleOfItem; the timer and the animation start only
        // when the bounce ends.
        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() =>
           {
               timer.SetActive(true);
               timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
               {
                   timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
               });
               // Stopping the previous run keeps two coroutines from writing frames to the item at
               // once.
               if (animationCoroutine != null) StopCoroutine(animationCoroutine);
               animationCoroutine = StartCoroutine(startAnimationOfDosa());
           });
        });
    }
    void setCookingTime()
    {
        // Instant cook drops the wait to zero, and the animation also uses this value to set its
        // frame time.
        if (isInstantCook == false)
        {
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_DOSA_STOVE;
        }
        else
        {
            timeOfStoveForCook = 0;
        }
    }

    IEnumerator waitTillItemCooked()
    {
        // Only the first smoke object shows while the item cooks.
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 0)
            {
                smoke[i].SetActive(true);
            }
            else
            {
                smoke[i].SetActive(false);
            }
       
        }

      
        // The timer's child image fills from 0 to 1 over the cook time, in step with the wait
        // below.
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
        {
           timer.SetActive(false);
        });

        yield return new WaitForSeconds(timeOfStoveForCook);
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("A1_1");
        SoundManager._instance.itemCookSound(1f);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
        // With auto mode on, a cooked item never starts the burn countdown.
        if (isAutoOn == false)
        {
            if (burnCorutine != null)
            {
                StopCoroutine(burnCorutine);
            }
            burnCorutine = StartCoroutine(waitTillItemBurnt());
        }
    }

    /// <summary>
    /// Stops a pending burn countdown, if one was started.
    /// </summary>
    public override void stopBurnCoroutine()
    {
        if (burnCorutine != null)
        {
            StopCoroutine(burnCorutine);
        }

    }

    IEnumerator waitTillItemBurnt()
    {
        // Reuses the same timer, with the second sprite pair and an empty fill, to show the burn
        // countdown.
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);

        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_DOSA_STOVE).OnComplete(() =>
       {
           timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0.1f).OnComplete(()=>
           {
               timer.SetActive(false);
           });
       });
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_DOSA_STOVE);
        // Once the item burns, only the second smoke object shows.
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 1)
            {
                smoke[i].SetActive(true);
            }
            else
            {
                smoke[i].SetActive(false);
            }
        }
        // Cooked is cleared as burnt is set, so the item is never marked as both.
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
        itemOnStove.GetComponent<CookingItem>().isBurnt = true;
        // The burn count is saved through the achievement data straight away.
        achievementManager.instance.data.statistics.items_burned += 1;
        achievementManager.instance.saveData();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        // The third transformation sprite gives the item's child image its burnt look.
        itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
    }
    IEnumerator startAnimationOfDosa()
    {
        int counter = 0;
        float durationOfAnimation = 0;
        // Example: with six frames, normal cooking shows each frame for 1.5 / 6 = 0.25 s; instant
        // cook has a cook time of zero, so each frame waits 0 s.
        if (isInstantCook)
        {
             durationOfAnimation = timeOfStoveForCook / rawAnimation.Length;
        }
        else
        {
            durationOfAnimation = 1.5f / rawAnimation.Length;
        }

        while (counter < rawAnimation.Length)
        {
            itemOnStove.GetComponent<Image>().sprite = rawAnimation[counter];
            counter++;
            yield return new WaitForSeconds(durationOfAnimation);
        }
        counter = 0;
        // Skipped if the item has already finished cooking.
        if(hasDoneCook == false)
        {
            // The raw image fades out over the whole cook time while the child image fades in one
            // second sooner; with a 5 s cook time, that is 5 s out and 4 s in.
            itemOnStove.GetComponent<Image>().DOFade(0, timeOfStoveForCook);
            itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1, timeOfStoveForCook - 1.0f);
            StartCoroutine(waitTillItemCooked());
        }
       
    }

    public override void disableSmoke()
    {
        // Hides every smoke object, whatever phase the stove is in.
        for (int i = 0; i < smoke.Length; i++)
        {
            smoke[i].SetActive(false);          
        }
    }
}
