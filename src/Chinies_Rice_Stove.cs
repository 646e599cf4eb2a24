/*
 * Runs one rice stove through a cook cycle. getItem places an item, animates it in, and starts
 * waitTillItemCooked. That coroutine fills the timer over the cook time, marks the item cooked,
 * and then, unless this is the tutorial level or auto is on, starts waitTillItemBurnt. That
 * coroutine fills a second timer and then marks the item burnt and reports it. The item's raw
 * image fades out while its first child fades in as the cooked image, so every item needs that
 * child.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using  DG.Tweening;
 
public class Chinies_Rice_Stove : Stove
{
	 
	void Start ()
	{
	}
    public override void upgradeItems()
    {
        // The key joins unlock_Chinies_Rice_Stoves with this stove's unlockedNumber. Without the
        // flag, isLocked and isFree keep their current values.
        if (PlayerPrefs.GetInt(GameConstants.unlock_Chinies_Rice_Stoves + unlockedNumber, 0) == 1)
        {
            isLocked = false;
			isFree= true;
            lockOfStove.SetActive(false);
        }
		// Level number 21 disables the burn timer for this stove.
		if(stoveManager.gameManager.levelNumber == 21)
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
		SoundManager._instance.fryingSound();
		isFree = false;
		itemOnStove = item;
		// The item is linked back to this stove through occupiesStove before being moved onto it.
		itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
		itemOnStove.transform.position = positionOfItem.position;
		itemOnStove.transform.GetChild(0).position = positionOfItem.position;
		itemOnStove.transform.SetParent(transform);
		// Moving the timer to the last sibling draws it above the item just parented here. Sprite
		// index 0 is the cooking look and index 1 the burning look.
		timer.transform.SetAsLastSibling();
		timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
		// The item pops to 1.1 and then settles to scaleOfItem, 0.1 s each, so the timer and the
		// cook coroutine start about 0.2 s after getItem.
		itemOnStove.transform.DOScale(new Vector3(1.1f,1.1f,1.1f),0.1f).OnComplete(()=> 
		{
		timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		itemOnStove.transform.DOScale(new Vector3(scaleOfItem,scaleOfItem,scaleOfItem),0.1f).OnComplete(()=>
		{
			timer.SetActive(true);
			timer.transform.DOScale(new Vector3(1.5f,1.5f,1.5f),0.2f).OnComplete(()=>
			{
				timer.transform.DOScale(new Vector3(1.3f,1.3f,1.3f),0.2f);
			});
			itemOnStove.GetComponent<Image>().DOFade(0f,timeOfStoveForCook);		
			// The cooked child fades in one second shorter than the cook time. For example, a 5 s
			// cook fades the child in over 4 s, so it is fully visible before the item is done.
			itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1f,timeOfStoveForCook-1);
			StartCoroutine(waitTillItemCooked());
		});
		});
	}
    private void setCookingTime()
    {
        if (!isInstantCook)
        {
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_CHINIES_RICE_STOVE;
        }
        else
        {
            timeOfStoveForCook = 0;
        }
    }
    IEnumerator waitTillItemCooked()
    {
        // Only smoke[0] is shown while cooking; the burn step later shows only smoke[1], so smoke
        // needs at least two entries.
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
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,timeOfStoveForCook).OnComplete(()=>
		{
			timer.SetActive(false);
		});
        yield return new WaitForSeconds(timeOfStoveForCook);
		hasDoneCook = true;
		// The tutorial step ID is sent on every cook, not only on the tutorial level.
		Tutorial.instance.sendIDForTutorial("B1_0");
		SoundManager._instance.itemCookSound();
		itemOnStove.GetComponent<CookingItem>().isCooked = true;
		if (!isTutorialLevel && !isAutoOn)
		{
			
			// Any earlier burn coroutine is stopped first so two burn timers never run on one
			// stove.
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
	IEnumerator waitTillItemBurnt()
	{
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        // The timer is reset to empty and switched to the burning sprites before it refills.
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_CHINIES_RICE_STOVE).OnComplete(()=>
		{
			// When the burn fill ends, the timer shrinks to 0.7 and hides.
			timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
			{
				timer.SetActive(false);
			});
        });
        yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_CHINIES_RICE_STOVE);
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
        // isCooked is cleared so a burnt item is no longer treated as cooked.
        itemOnStove.GetComponent<CookingItem>().isCooked = false;
		itemOnStove.GetComponent<CookingItem>().isBurnt = true;

        // The burn count is saved right away, then stoveManager is told with burnStatusNumber.
        achievementManager.instance.data.statistics.items_burned++;
        achievementManager.instance.saveData();
        stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
		// The child shows imagesTransforamtion[2], so each item needs at least three
		// transformation sprites.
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
