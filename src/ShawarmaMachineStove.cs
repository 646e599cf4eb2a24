/*
 * Runs one shawarma meat stove: it unlocks from saved progress, takes an item, counts down the
 * cook time, then counts down to burning unless auto mode is on. getItem pops the item and timer
 * into place, then starts the frame animation and the cook wait side by side. The cook wait starts
 * the burn wait, and the burn wait replays the frame animation as a burn pass. hasDoneCook and
 * isBurnt, shared by these coroutines, pick which frames show. disableSmoke clears the burnt state
 * and stops the idle loop once the item leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;


public class ShawarmaMachineStove : Stove
{
    public GameObject byDefaultSmoke;

    /// <summary>
    /// Read by the idle loop to swap floating frames for burn frames; only disableSmoke clears it.
    /// </summary>
    private bool isBurnt;
    public Sprite[] rawToCookAnimation;
    public Sprite[] cookToBurnAnimation;
    public Sprite[] justCookAnimation;
    public Sprite[] floatingAnimation;
    private float timerRatioForAnimation;
    /// <summary>
    /// Holds the one-shot frame pass, so a new item stops any pass still running before starting
    /// its own.
    /// </summary>
    private Coroutine animationCoroutine;
    /// <summary>
    /// Holds the endless idle loop that follows a raw-to-cooked pass; the burn pass and
    /// disableSmoke stop it.
    /// </summary>
    private Coroutine justCookAnimationCoroutine;
    void Start()
    {
        
    }
    #region UpgradeItems
    public override void upgradeItems()
    {
        // The unlock key is the stove constant with unlockedNumber appended, so each stove slot
        // has its own saved flag that defaults to locked.
        if(PlayerPrefs.GetInt(GameConstants.unlockShawarmaMeatStove+unlockedNumber,0)==1)
        {
            isLocked=false;
            isFree=true;

            lockOfStove.SetActive(false);
            byDefaultSmoke.SetActive(true);
        }
        if(stoveManager.gameManager.levelNumber==41)
        {
            isTutorialLevel=true;
        }else{
            isTutorialLevel=false;
        }
    }
    #endregion
    #region getItem and WorkOnStove
    public override void getItem(GameObject item)
    {
       setCookingTime();
       SoundManager._instance.fryingSound(1);
        isFree = false;
        itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.GetChild(0).position = positionOfItem.position;
        itemOnStove.transform.SetParent(this.transform);
        // Moves the timer to the end of the sibling list so it draws above the item just parented
        // here.
        timer.transform.SetAsLastSibling();
        itemOnStove.GetComponent<Image>().SetNativeSize();

        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
        // Pops the item to 1.1 and back to scaleOfItem; only after that does the timer appear and
        // do the animation and cook wait begin.
        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {

            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() =>
            {
                timer.SetActive(true);
                timer.transform.DOScale(new Vector3(2.5f,2.5f,2.5f),0.2f).OnComplete(()=>{
                    timer.transform.DOScale(new Vector3(2,2,2),0.2f);
                });
                if (animationCoroutine != null)
                {
                    StopCoroutine(animationCoroutine);
                }
                animationCoroutine = StartCoroutine(startAnimationOfShawarmaMachine());
                StartCoroutine(waitTillItemCooked());
            });
        });

    }
    private void setCookingTime()
    {
        if (!isInstantCook)
        {
            // Instant cook uses zero, so the fill and the wait below finish on the next frame.
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_SHAWARMA_MEAT_STOVE;

        }
        else
        {
            timeOfStoveForCook = 0;
        }
    }
    IEnumerator waitTillItemCooked()
    {
        // Shows smoke 0 as the cooking smoke and hides the rest; the burn step later switches to
        // smoke 1.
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
        Tutorial.instance.sendIDForTutorial("A1_3");
        SoundManager._instance.itemCookSound(1);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
        // With auto mode on, the cooked item never burns, because no burn countdown starts.
        if (!isAutoOn)
        {
            if (burnCorutine != null)
            {
                StopCoroutine(burnCorutine);
            }
            burnCorutine = StartCoroutine(waitTillItemBurnt());
        }
    }
    /// <summary>
    /// Stops only the burn countdown; any frame animation that is running keeps going.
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
        // Reuses the same timer with the second counter sprites, refilled from zero over the burn
        // time, then shrinks it to 0.7 and hides it.
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_SHAWARMA_MEAT_STOVE).OnComplete(() =>
            {
                timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
                    {
                        timer.SetActive(false);
                    });
            });
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_SHAWARMA_MEAT_STOVE);
        if (justCookAnimationCoroutine != null)
        {
            StopCoroutine(justCookAnimationCoroutine);
        }
        // hasDoneCook is true by now, so this pass plays the cook-to-burn frames once and starts
        // no idle loop.
        animationCoroutine = StartCoroutine(startAnimationOfShawarmaMachine());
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
        isBurnt=true;
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
        itemOnStove.GetComponent<CookingItem>().isBurnt = true;
        achievementManager.instance.data.statistics.items_burned++;
        achievementManager.instance.saveData();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        // Leaves the item on its third transformation sprite, the burnt look.
        itemOnStove.GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
    }
    /// <summary>
    /// Plays one pass of frames that lasts 0.5 seconds, whatever the frame count: with 10 frames
    /// each shows for 0.05 s. A raw item plays raw-to-cooked and then just-cooked, and hands over
    /// to the idle loop.
    /// </summary>
    IEnumerator startAnimationOfShawarmaMachine()
    {
        bool readyTofloat = false;
        // The pass is fixed when it starts: instant cook sets hasDoneCook while the cook frames play.
        bool wasCooked = hasDoneCook;
        float durationOfAnimation=0;
        int counter = 0;
        if(!hasDoneCook){
            durationOfAnimation = 0.5f /rawToCookAnimation.Length;
            
        }else{
            durationOfAnimation =0.5f/cookToBurnAnimation.Length;
  
        }
        while (true)
        {
            if(!wasCooked){
                // The raw pass runs in two stages: once the raw frames run out, the counter resets
                // and the just-cooked frames play at the same per-frame delay.
                if (counter >= (readyTofloat ? justCookAnimation.Length : rawToCookAnimation.Length))
                {
                    if(readyTofloat){
                        break;
                    }else{
                        readyTofloat=true;
                        counter=0;
                    }
                }
                if(itemOnStove!=null){
                    if(!readyTofloat){
                    itemOnStove.GetComponent<Image>().sprite = rawToCookAnimation[counter];
                    }else{
                        itemOnStove.GetComponent<Image>().sprite =justCookAnimation[counter];
                    }
                    
                }
            }else{
                // A burnt item taken off the stove ends the burn frames.
                if(counter >= cookToBurnAnimation.Length || itemOnStove==null)
                {
                    break;
                }
                Debug.Log("Hello");
             itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
            }
            counter++;
            yield return new WaitForSeconds(durationOfAnimation);

        }
        
        counter=0;
            if(!wasCooked){
                    if (justCookAnimationCoroutine != null)
                    {
                        StopCoroutine(justCookAnimationCoroutine);
                    }
                    justCookAnimationCoroutine = StartCoroutine(startJustCookAnimation());
            }

    }
    /// <summary>
    /// Loops forever at 0.1 s per frame. The counter wraps on the justCookAnimation length but
    /// indexes floatingAnimation or cookToBurnAnimation, so those arrays need at least that many
    /// frames.
    /// </summary>
    IEnumerator startJustCookAnimation()
    {
        int counter=0;
        while(true)
        {
            
            if(counter>= justCookAnimation.Length)
            {
                counter=0;
            }
            if(itemOnStove!=null)
            {
                if(isBurnt)
                {
                    Debug.Log("Burnt Flag is not checked");
                    itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[counter];
                }else{
                    itemOnStove.GetComponent<Image>().sprite=floatingAnimation[counter];
                }
                
            }else{
                if(justCookAnimationCoroutine!=null)
                {
                    StopCoroutine(justCookAnimationCoroutine);
                }
            }
         
            counter++;
            yield return new WaitForSeconds(0.1f);
        }
       
    }
    #endregion
    /// <summary>
    /// Run once the stove is emptied: clears the burnt state so a later idle loop shows floating
    /// frames, and hides all smoke.
    /// </summary>
    public override void disableSmoke()
    {
        isBurnt = false;
        if (justCookAnimationCoroutine != null)
        {
            StopCoroutine(justCookAnimationCoroutine);
        }
        for (int i = 0; i < smoke.Length; i++)
        {
            smoke[i].SetActive(false);
        }
    }
}
