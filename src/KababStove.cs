/*
 * Runs one kabab stove: it unlocks from saved PlayerPrefs flags, takes a raw item, animates it
 * into place, then runs a cooking countdown and, outside the tutorial level with auto mode off, a
 * burning countdown. getItem sets the cook time and parents the item, and its scale tween starts
 * waitTillItemCooked. That coroutine marks the item cooked and starts waitTillItemBurnt, whose
 * handle is kept in burnCorutine so stopBurnCoroutine can cancel it. One timer object serves both
 * phases, switching between sprite index 0 (cooking) and 1 (burning), and smoke index 0 or 1 marks
 * the same phases.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class KababStove : Stove
{

    // Start is called before the first frame update
    void Start()
    {
       
    }
    public override void upgradeItems()
    {
        // The key joins the unlock prefix with this stove's unlockedNumber, so each stove unlocks
        // on its own; a missing key reads as 0 and leaves the stove locked.
        if (PlayerPrefs.GetInt(GameConstants.unlockKababStoves + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
        }
        // Level 21 sets isTutorialLevel, and waitTillItemCooked then skips the burn countdown, so
        // items there never burn.
        if(stoveManager.gameManager.levelNumber == 21){
            isTutorialLevel = true;
        }else
            isTutorialLevel = false;
    }
    public override void getItem(GameObject item)
    {

        // This must run first, because the fade durations and the cooking coroutine all read
        // timeOfStoveForCook.
        setCookingTime();
        SoundManager._instance.grillingSound(1);
        isFree = false;
		itemOnStove = item;
		itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
		itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.SetParent(this.transform);
        // Moving the timer to last sibling draws it above the item that was just parented to this
        // stove.
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
        
		// The item pops to 1.1, then settles to scaleOfItem, each step taking 0.1 s; the countdown
		// starts only after both, about 0.2 s after the item lands.
		itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
		{
                timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
           

                itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() =>
                {

                    timer.SetActive(true);
                    timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(() =>
                    {
                        timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
                    });
                        // The base image fades out over the full cook time while the child image
                        // fades in one second sooner; with a 5 s timer the child is fully shown at
                        // 4 s.
                        itemOnStove.GetComponent<Image>().DOFade(0,timeOfStoveForCook);
                        itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1,timeOfStoveForCook-1);
                    StartCoroutine(waitTillItemCooked());
                });
        });
    }
    void setCookingTime()
    {
        // With isInstantCook the time is 0, so the fill tween and the wait in waitTillItemCooked
        // end almost at once.
        if(!isInstantCook){
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_KABAB_STOVE;
        }
        else{
            timeOfStoveForCook =0;
        }
    }
    IEnumerator waitTillItemCooked()
    {
        // Only smoke[0] shows while cooking; every other smoke object is turned off.
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 0)
            {
                smoke[i].SetActive(true);
            }
            else
                smoke[i].SetActive(false);

        }
        // The fill tween and the WaitForSeconds share one duration, so the dial is full just as
        // the wait ends and is hidden then.
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
        {
            timer.SetActive(false);
        });

        yield return new WaitForSeconds(timeOfStoveForCook);
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("B1_2");

        SoundManager._instance.itemCookSound(1);

        // The item is marked cooked before the burn phase, so it counts as cooked for the whole
        // burn countdown.
        itemOnStove.GetComponent<CookingItem>().isCooked = true;

        if (!isTutorialLevel)
        {
            if (isAutoOn == false)
            {
                    // Any earlier burn coroutine is stopped first, so two never run on this stove.
                    if (burnCorutine != null)
                    {
                        StopCoroutine(burnCorutine);
                    }
                    burnCorutine = StartCoroutine(waitTillItemBurnt());
            }
        }
    }
    /// <summary>
    /// Cancels a pending burn so an item taken off during the burn countdown is never marked burnt;
    /// the timer and smoke are left as they are.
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
        // The cooking phase left the fill at 1, so it is reset to 0 before the dial switches to
        // the burning sprites.
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_KABAB_STOVE).OnComplete(() =>
        {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
            {
                timer.SetActive(false);
            });
        });
        // If nothing stops the coroutine within TIMER_OF_BURNING_KABAB_STOVE seconds, the item
        // flips from cooked to burnt.
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_KABAB_STOVE);
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 1)
            {
                smoke[i].SetActive(true);
            }
            else
                smoke[i].SetActive(false);

        }
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
        itemOnStove.GetComponent<CookingItem>().isBurnt = true;
       // The burned count is saved at once, not at the end of the level.
       achievementManager.instance.data.statistics.items_burned++;
       achievementManager.instance.saveData();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        // imagesTransforamtion[2] is the sprite shown on a burnt item.
        itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
    }
    /// <summary>
    /// Hides every smoke object, whichever phase it belongs to.
    /// </summary>
    public override void disableSmoke()
    {
        for (int i = 0; i < smoke.Length; i++)
        {
            smoke[i].SetActive(false);
        }
    }
}
