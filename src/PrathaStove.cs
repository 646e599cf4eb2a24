/*
 * Runs one pratha stove: it unlocks from saved PlayerPrefs flags, takes a raw item, animates it
 * into place, and runs a cooking countdown. Outside the tutorial level, with auto mode off, a
 * burning countdown follows. getItem sets the cook time from the pratha timer; its tweens start
 * waitTillItemCooked, which marks the item cooked and starts waitTillItemBurnt. That handle is
 * kept in burnCorutine so stopBurnCoroutine can cancel it. The one timer object shows the cooking
 * sprites at index 0 and the burning sprites at index 1, and smoke index 0 or 1 marks the same two
 * phases.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PrathaStove : Stove
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public override void upgradeItems()
    {
        // Each stove has its own key, built from unlockedNumber; with no saved flag the stove
        // stays locked.
        if (PlayerPrefs.GetInt(GameConstants.unlockPrathaStove + unlockedNumber.ToString(), 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
        }
        // On level 21, isTutorialLevel skips the burn countdown, so items there stay cooked.
        if(stoveManager.gameManager.levelNumber == 21){
            isTutorialLevel = true;
        }else
            isTutorialLevel = false;

    }
    public override void getItem(GameObject item)
    {

        // Must come first, since both fades and the cooking coroutine read timeOfStoveForCook.
        setCookingTime();
        SoundManager._instance.grillingSound(1);
        isFree = false;
		itemOnStove = item;
		itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
		itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.SetParent(this.transform);
        // The timer is moved after the newly parented item so it draws on top.
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
        
		// The item pops to 1.1 and then settles to scaleOfItem (0.1 s each); cooking starts only
		// after that, about 0.2 s after placement.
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
                        // The base image fades out over the cook time and the child fades in one
                        // second earlier; with a 6 s timer the child is fully shown at 5 s.
                        itemOnStove.GetComponent<Image>().DOFade(0,timeOfStoveForCook);
                        itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1,timeOfStoveForCook-1);
                    StartCoroutine(waitTillItemCooked());
                });
        });
    }
    void setCookingTime()
    {
        // isInstantCook gives 0, so the dial and the wait both finish almost at once.
        if(!isInstantCook){
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_PRATHA_STOVE;
        }
        else{
            timeOfStoveForCook =0;
        }
    }
    IEnumerator waitTillItemCooked()
    {
        // Shows smoke[0] and hides every other smoke object during cooking.
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 0)
            {
                smoke[i].SetActive(true);
            }
            else
                smoke[i].SetActive(false);

        }
        // The dial fill and the wait use the same duration, so the dial is full when cooking ends
        // and is then hidden.
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
        {
            timer.SetActive(false);
        });

        yield return new WaitForSeconds(timeOfStoveForCook);
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("B1_2");

        SoundManager._instance.itemCookSound(1);

        // The cooked flag is set before any burn countdown starts.
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
        if (!isTutorialLevel)
        {
            if (isAutoOn == false)
            {
                // A burn coroutine already running is stopped, so only one runs per stove.
                if (burnCorutine != null)
                {
                    StopCoroutine(burnCorutine);
                }
                burnCorutine = StartCoroutine(waitTillItemBurnt());
            }
        }
    }
    /// <summary>
    /// Stops a pending burn so the item is not marked burnt; the timer and smoke are not reset
    /// here.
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
        // The fill is reset from 1 to 0, and the dial switches to the burning sprites at index 1.
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_PRATHA_STOVE).OnComplete(() =>
        {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
            {
                timer.SetActive(false);
            });
        });
        // Once TIMER_OF_BURNING_PRATHA_STOVE seconds pass uncancelled, the item changes from
        // cooked to burnt.
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_PRATHA_STOVE);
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
      // The burned counter is saved right away.
      achievementManager.instance.data.statistics.items_burned++;
      achievementManager.instance.saveData();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        // The child image takes imagesTransforamtion[2], the burnt sprite.
        itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
    }
    /// <summary>
    /// Turns off every smoke object from both phases.
    /// </summary>
    public override void disableSmoke()
    {
        for (int i = 0; i < smoke.Length; i++)
        {
            smoke[i].SetActive(false);
        }
    }
}
