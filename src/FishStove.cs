/*
 * A fish stove that cooks one item at a time. Outside the tutorial level and auto mode, it burns
 * the item if it is left too long. getItem parents the item to the stove, shows the timer and
 * starts waitTillItemCooked. After the cook time, that coroutine marks the item cooked and starts
 * waitTillItemBurnt, which marks it burnt and reports it. CookingItem.doFreeStove ends the cycle
 * by clearing itemOnStove and calling stopBurnCoroutine. Index 0 of counterImages and
 * counterChildImages dresses the timer for cooking and index 1 for burning; smoke 0 and smoke 1
 * mark the two stages.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class FishStove : Stove
{
	  public GameObject byDelfaultStove;
	// Use this for initialization
	void Start()
	{
	
	}
	public override void upgradeItems()
	{
		// Unlocking also marks the stove free, so it can take items.
		if (PlayerPrefs.GetInt(GameConstants.unlockFishStoves + unlockedNumber, 0) == 1)
		{
			isLocked = false;
			byDelfaultStove.SetActive(true);
			isFree = true;
			lockOfStove.SetActive(false);
		}

		// Level 1 is the tutorial level, where cooked items never burn.
		if (stoveManager.gameManager.levelNumber == 1)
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
		// Sets timeOfStoveForCook before any tween reads it.
		setCookingTime();
		SoundManager._instance.fryingSound(0.7f);
		isFree = false;
		itemOnStove = item;
		// Back-link used by CookingItem.doFreeStove to release this stove.
		itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
		itemOnStove.transform.position = positionOfItem.position;
		itemOnStove.transform.SetParent(transform);
		// Last sibling, so the timer draws over the item.
		timer.transform.SetAsLastSibling();
		timer.GetComponent<Image>().sprite = counterImages[0];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];

		itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
		{
			timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
			itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() =>
			{
				timer.SetActive(true);
				timer.transform.DOScale(new Vector3(1.5f, 1.5f, 1.5f), 0.2f).OnComplete(() =>
				{
					timer.transform.DOScale(new Vector3(1.3f, 1.3f, 1.3f), 0.2f);
				});

				itemOnStove.GetComponent<Image>().DOFade(0, timeOfStoveForCook);
				// The cooked image fades in one second sooner than the raw one fades out.
				itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1, timeOfStoveForCook - 1);
				if (cookCorutine != null)
				{
					StopCoroutine(cookCorutine);
				}
				cookCorutine = StartCoroutine(waitTillItemCooked());
			});
		});
	}

	void setCookingTime()
	{
		if (!isInstantCook)
		{
			timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE;
		}
		else
		{
			
			timeOfStoveForCook = 0;
		}
	}

	IEnumerator waitTillItemCooked()
	{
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
		Tutorial.instance.sendIDForTutorial("B1");

		SoundManager._instance.itemCookSound(1);
		// The item may already have been taken off, since doFreeStove clears itemOnStove.
		if (itemOnStove != null)
		{
			itemOnStove.GetComponent<CookingItem>().isCooked = true;
			itemOnStove.GetComponent<Animation>().Play();
		}

		// Burning is skipped on the tutorial level and in auto mode.
		if (!isTutorialLevel && !isAutoOn)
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

	IEnumerator waitTillItemBurnt()
	{
	timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		timer.GetComponent<Image>().sprite = counterImages[1];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
		timer.SetActive(true);
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1,ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE).OnComplete(() =>
		{
			timer.transform.DOScale(new Vector3(0.7f,0.7f,0.7f), 0.1f).OnComplete(() =>
			{
			timer.SetActive(false);
			});
		});
		yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE);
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

		itemOnStove.GetComponent<CookingItem>().isCooked = false;
		itemOnStove.GetComponent<CookingItem>().isBurnt = true;
		achievementManager.instance.data.statistics.items_burned++;
		achievementManager.instance.saveData();
		stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
		// Index 2 of the item's image set is the burnt look.
		itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite =
			itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
	}

	/// <summary>
	/// Turns off both stage smokes.
	/// </summary>
	public override void disableSmoke()
	{
		for (int i = 0; i < smoke.Length; i++)
		{
			smoke[i].SetActive(false);
		}
	}

	public override void doFreeStoves()
	{
		base.doFreeStoves();
	}

	public override void stopCookCoroutine()
	{
		// Stops the cook wait before the base class runs its own part.
		if (cookCorutine != null)
		{
			StopCoroutine(cookCorutine);
		}
		base.stopCookCoroutine();
	}
}
