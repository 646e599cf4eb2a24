/*
 * Cooks one item on a stove slot through a timed cycle: getItem places the item and starts a frame
 * animation and a cook timer; when the timer ends the item is cooked, and unless auto mode is on,
 * a burn timer starts. When it burns, the item is flagged, burn frames play and the burn count is
 * saved. The animation coroutines share itemOnStove, hasDoneCook and isBurnt, and disableSmoke
 * stops the looping animation and clears the burnt flag.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


[System.Serializable]
public class JalaibiStove : Stove
{
    public GameObject byDefaultSmoke;
    bool isBurnt = false;
    public Sprite[] rawToCookAnimation;
    public Sprite[] cookToBurnAnimation;
    public Sprite[] justCookAnimation;
    public Sprite[] floatingAnimation;
    float timerRatioForAnimation;
    Coroutine animationCoroutine;
    Coroutine justCookAnimationCoroutine;

    // Use this for initialization
    void Start()
    {

    }
    /// <summary>
    /// isTutorialLevel is set on every call, true only when the level number is 41.
    /// </summary>
    public override void upgradeItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockJalaibiStove + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
            byDefaultSmoke.SetActive(true);
        }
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
        // The cook time has to be set first, since waitTillItemCooked reads it when the pop
        // animation ends.
        setCookingTime();
        SoundManager._instance.fryingSound(1f);
        isFree = false;
        itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.GetChild(0).position = positionOfItem.position;
        itemOnStove.transform.parent = transform;
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
        // Pops the item to 1.1 and back to scaleOfItem, then shows the timer with a pop to 2.5 and
        // back to 2, and only then starts the frames and the cook wait.
        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() => {
                timer.SetActive(true);
                timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() =>
                {
                    timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
                });
                // Stopping any earlier pass keeps two animations from writing the item's sprite at
                // once.
                if(animationCoroutine != null)
                {
                    StopCoroutine(animationCoroutine);
                }
                animationCoroutine = StartCoroutine(startAnimationOfJalaibi());
                StartCoroutine(waitTillItemCooked());              
            });
        });
     

    }
    void setCookingTime()
    {
        if (!isInstantCook)
        {
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_JALAIBI_STOVE;
        }
        else
        {
            // With instant cook the fill and wait below have zero length, so the item counts as
            // cooked about one frame later.
            timeOfStoveForCook = 0;
        }
    }
    IEnumerator waitTillItemCooked()
    {
        
        // Only the first smoke object shows while cooking; the burn step switches to the second.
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
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
        {
            timer.SetActive(false);
           
        });
        yield return new WaitForSeconds(timeOfStoveForCook);
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("A1_2");
        SoundManager._instance.itemCookSound(1f);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
        
        // In auto mode the item is left cooked with no burn timer.
        if (!isAutoOn)
        {
            if (burnCorutine != null)
            {
                StopCoroutine(burnCorutine);
            }
            burnCorutine = StartCoroutine(waitTillItemBurnt());
        }
        
    }
    public override void stopBurnCoroutine()
    {
        if (burnCorutine != null)
        {
            StopCoroutine(burnCorutine);
        }

    }
    /// <summary>
    /// The timer is reused for the burn countdown with the second counter sprites, filling from 0
    /// over the burning time.
    /// </summary>
    IEnumerator waitTillItemBurnt()
    {
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_JALAIBI_STOVE).OnComplete(() =>
        {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
            {
                timer.SetActive(false);
            });
        });
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_JALAIBI_STOVE);

        if (justCookAnimationCoroutine != null)
        {
            StopCoroutine(justCookAnimationCoroutine);
        }

        // This pass starts with hasDoneCook already true, so it plays the cook-to-burn frames.
        animationCoroutine = StartCoroutine(startAnimationOfJalaibi());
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
        isBurnt = true;
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
        itemOnStove.GetComponent<CookingItem>().isBurnt = true;
        achievementManager.instance.data.statistics.items_burned += 1;
        achievementManager.instance.saveData();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        // StartCoroutine has drawn the first burn frame before this line runs; any later frames of
        // that pass then replace this sprite.
        itemOnStove.GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
    }

    IEnumerator startAnimationOfJalaibi()
    {
        bool readyTofloat = false;
        // The pass is fixed when it starts: instant cook sets hasDoneCook while the cook frames play.
        bool wasCooked = hasDoneCook;
        // Each pass lasts about 0.5 seconds: with 5 raw frames each shows for 0.1 seconds. The
        // just-cooked frames after them reuse that step, not their own count.
        float durationOfAnimation = 0f;
        int counter = 0;
        if (!hasDoneCook)
        {
            durationOfAnimation = 0.5f / rawToCookAnimation.Length;
        }
        else
        {
            durationOfAnimation = 0.5f / cookToBurnAnimation.Length;
        }
        while (true)
        {
            if (!wasCooked)
            {
                // The uncooked pass plays the raw frames, then the just-cooked frames once, then
                // breaks and hands off to the looping animation.
                if (counter >= (readyTofloat ? justCookAnimation.Length : rawToCookAnimation.Length))
                {
                    if (readyTofloat)
                    {
                        break;
                    }

                    readyTofloat = true;

                    counter = 0;
                }
                if (itemOnStove != null)
                {
                    if (!readyTofloat)
                    {
                        itemOnStove.GetComponent<Image>().sprite = rawToCookAnimation[counter];
                    }
                    else
                    {
                        itemOnStove.GetComponent<Image>().sprite = justCookAnimation[counter];

                    }
                }

            }
            else
            {
                // A burnt item taken off the stove ends the burn frames.
                if (counter >= cookToBurnAnimation.Length || itemOnStove == null)
                {
                    break;
                }
                Debug.Log("Hello");

                itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
            }
            counter++;
            yield return new WaitForSeconds(durationOfAnimation);
        }
        counter = 0;
       

        
        if (!wasCooked)
        {
            if(justCookAnimationCoroutine != null)
            {
                StopCoroutine(justCookAnimationCoroutine);
            }
          
            // Only the uncooked pass starts the loop; the burn pass simply ends.
            justCookAnimationCoroutine = StartCoroutine(startJustCookAnimation());
        }
       
    }

    /// <summary>
    /// Loops every 0.1 seconds while the item sits on the stove, showing floating frames, or burn
    /// frames once isBurnt is set; the counter wraps at the length of justCookAnimation.
    /// </summary>
    IEnumerator startJustCookAnimation()
    {
        int counter = 0;
        while (true)
        {
            if (counter >= justCookAnimation.Length)
            {
                counter = 0;
            }
            if (itemOnStove != null)
            {
                if (isBurnt)
                {
                    Debug.Log("Burnt Flag is not checked");
                    itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];

                }
                else
                {
                    itemOnStove.GetComponent<Image>().sprite = floatingAnimation[counter];
                }
               
            }
            else
            {
                if(justCookAnimationCoroutine != null)
                {
                    StopCoroutine(justCookAnimationCoroutine);
                }
               
            }
            counter++;
            yield return new WaitForSeconds(0.1f);
        }
    }
    /// <summary>
    /// Resets only the burnt flag, the looping frames and the smoke; the burn timer is stopped
    /// separately through stopBurnCoroutine.
    /// </summary>
    public override void disableSmoke()
    {
        isBurnt = false;
        if(justCookAnimationCoroutine != null)
        {
          
            StopCoroutine(justCookAnimationCoroutine);
        }
        for (int i = 0; i < smoke.Length; i++)
        {           
                smoke[i].SetActive(false);
        }
    }
   
}
