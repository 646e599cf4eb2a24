/*
 * Cooks one item at a time on an unlockable grill. getItem places the item and, after a short pop,
 * starts waitTillItemCooked, which runs the fill timer and marks the item cooked. Outside the
 * tutorial level and auto mode, it then starts waitTillItemBurnt. That coroutine runs a second
 * timer with different timer sprites, then marks the item burnt, records the burn in achievement
 * statistics and tells stoveManager. smoke[0] shows while cooking, smoke[1] once burnt, and
 * disableSmoke turns all of them off.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShashlikStove : Stove
{
    void Start()
    {
        
    }

    public override void upgradeItems()
    {
        // Each stove has its own unlock key, and an unlocked stove starts free. Level 21 counts as
        // the tutorial, where items never burn.
        if (PlayerPrefs.GetInt(GameConstants.unlockShashlikStoves+unlockedNumber,0) == 1) {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
        }
        if (stoveManager.gameManager.levelNumber == 21) {
            isTutorialLevel = true;
        }
        else {
            isTutorialLevel = false;
        }
    }
    public override void getItem(GameObject item)
    {
        setCookingTime();
        SoundManager._instance.grillingSound(1);
        isFree = false;
        itemOnStove = item;
        // The item keeps a reference to this stove through occupiesStove.
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.SetParent(transform);
        // Moving the timer to the last sibling draws it above the item that was just parented
        // here.
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
        itemOnStove.transform.DOScale(new Vector3(1.1f,1.1f,1.1f), 0.1f).OnComplete(()=>{
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(()=>{
                timer.SetActive(true);
                timer.transform.DOScale(new Vector3(1.7f,1.7f,1.7f),0.2f).OnComplete(()=>{
                    timer.transform.DOScale(new Vector3(1.5f,1.5f,1.5f),0.2f);
                });
                // The raw image fades out while the cooked child image fades in one second faster,
                // so the cooked look is fully visible before cooking ends.
                itemOnStove.GetComponent<Image>().DOFade(0,timeOfStoveForCook);
                itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1,timeOfStoveForCook - 1);
                StartCoroutine(waitTillItemCooked());
            });
        });
    }
    void setCookingTime()
    {
        if (!isInstantCook) {
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE;
        }
        else {
            timeOfStoveForCook = 0f;
        }
    }
    IEnumerator waitTillItemCooked()
    {
        for (int i = 0; i < smoke.Length; i++)
            {
                if (i == 0) {
                    smoke[i].SetActive(true);
                }
                else {
                    smoke[i].SetActive(false);
                }
            }
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,timeOfStoveForCook).OnComplete(()=>{
            timer.SetActive(false);
        });
        // If the cooking timer is 8, the fill bar and this wait both take 8 s, so the bar finishes
        // as isCooked is set.
        yield return new WaitForSeconds(timeOfStoveForCook);
        hasDoneCook =true;
        Tutorial.instance.sendIDForTutorial("A1_0");
        SoundManager._instance.itemCookSound(1);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;
        if (!isTutorialLevel && !isAutoOn) {
            // Any earlier burn countdown is stopped first, so only one runs per stove.
            if(burnCorutine != null)
                StopCoroutine(burnCorutine);
            burnCorutine = StartCoroutine(waitTillItemBurnt());
        }
    }
    public override void stopBurnCoroutine()
    {
        if (burnCorutine != null) {
            StopCoroutine(burnCorutine);
        }
    }
    IEnumerator waitTillItemBurnt()
    {
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,ItemsEconomy.instance.TIMER_OF_BURNING_SHASHLIK_STOVE).OnComplete(()=>{
            timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f),0.1f).OnComplete(()=>{
                timer.SetActive(false);
            });
        });
        // If stopBurnCoroutine runs before this wait ends, none of the burn effects below take
        // place.
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_SHASHLIK_STOVE);
        for (int i = 0; i < smoke.Length; i++)
            {
                if (i == 1) {
                    smoke[i].SetActive(true);
                }
                else {
                    smoke[i].SetActive(false);
                }
            }
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
        itemOnStove.GetComponent<CookingItem>().isBurnt = true;
        achievementManager.instance.data.statistics.items_burned++;
        achievementManager.instance.saveData();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
        // Index 2 of imagesTransforamtion is the burnt image filled in by the item's upgradeItem.
        itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite = itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
    }
    public override void disableSmoke()
    {
        for (int i = 0; i < smoke.Length; i++)
            {
                smoke[i].SetActive(false);
            }
    }
}
