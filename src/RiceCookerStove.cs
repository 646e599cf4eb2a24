/*
 * Runs a rice cooker stove. An unlocked stove takes a rice item, animates it in, fills a timer
 * over the cook time and marks the item cooked. Outside the tutorial level and auto mode it then
 * starts a burn countdown that marks the item burnt and reports to stoveManager.
 * waitTillItemCooked chains waitTillItemBurnt, and the handle kept in burnCorutine lets
 * stopBurnCoroutine cancel it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RiceCookerStove : Stove
{
    public GameObject cover;
    void Start()
    {

    }

    public override void upgradeItems()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockRiceCookerStove + unlockedNumber, 0) == 1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
        }

        // Level 21 is treated as the tutorial, and items cooked on it never start the burn
        // countdown.
        if (stoveManager.gameManager.levelNumber == 21)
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
        setCookingTime();
        SoundManager._instance.grillingSound(1);
        isFree = false;
        itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        itemOnStove.transform.SetParent(gameObject.transform);
        // After SetParent the item is the last child. Index childCount - 3 slides it under the
        // last two children: with 6 children it moves from index 5 to 3, and the timer is then
        // sent to the very end to draw above it.
        itemOnStove.transform.SetSiblingIndex(transform.childCount - 3);
        timer.transform.SetAsLastSibling();
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];

        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;


            itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() =>
            {
                timer.SetActive(true);

                timer.transform.DOScale(new Vector3(1.7f, 1.7f, 1.7f), 0.2f).OnComplete(() => {
                    timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f);
                });

                // Both fades run over the cook time, and the cooked child image finishes one
                // second earlier.
                itemOnStove.GetComponent<Image>().DOFade(0, timeOfStoveForCook);
                itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1, timeOfStoveForCook - 1);
                StartCoroutine(waitTillItemCooked());
            });
        });
    }

    void setCookingTime()
    {
        // Instant cook sets the time to 0, so the timer fill and the wait in waitTillItemCooked
        // end at once.
        if (!isInstantCook)
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_RICE_STOVE;
        else
            timeOfStoveForCook = 0;
    }


    IEnumerator waitTillItemCooked()
    {
        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 0)
                smoke[i].SetActive(true);
            else
                smoke[i].SetActive(false);
        }
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() => {
            timer.SetActive(false);

        });
        yield return new WaitForSeconds(timeOfStoveForCook);
        // These flags are set only after the full wait, so code reading isCooked sees false during
        // cooking.
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("B1_3");
        SoundManager._instance.itemCookSound(1);
        itemOnStove.GetComponent<CookingItem>().isCooked = true;

        // On the tutorial level or in auto mode, a cooked item stays on the stove with no burn
        // countdown.
        if (isTutorialLevel || isAutoOn)
        {
        }
        else
        {
            // Stopping the previous handle before starting a new one keeps one burn countdown per
            // stove.
            if (burnCorutine != null)
                StopCoroutine(burnCorutine);
            burnCorutine = StartCoroutine(waitTillItemBurnt());
        }
    }


    public override void stopBurnCoroutine()
    {
        if (burnCorutine != null)
            StopCoroutine(burnCorutine);
    }

    IEnumerator waitTillItemBurnt()
    {
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
        // The burn timer fills from empty over the burn time, then shrinks to 0.7 over 0.1 s and
        // hides.
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNIG_RICE_STOVE).OnComplete(() => {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
            {
                timer.SetActive(false);

            });
        });
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNIG_RICE_STOVE);

        for (int i = 0; i < smoke.Length; i++)
        {
            if (i == 1)
                smoke[i].SetActive(true);
            else
                smoke[i].SetActive(false);
        }
        // isCooked is cleared as isBurnt is set, so the item is not left marked as both.
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
        itemOnStove.GetComponent<CookingItem>().isBurnt = true;

        achievementManager.instance.data.statistics.items_burned++;
        achievementManager.instance.saveData();

        // The statistics are saved first, and then the stove manager is told, with the economy's
        // burn status number.
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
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
