using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Grill for patties: cooks over TIMER_OF_COOKING_PATTY_STOVE, then, outside the tutorial level and
/// auto mode, burns the patty after TIMER_OF_BURNING_PATTY_STOVE.
/// </summary>
public class PattyStove : Stove
{
	public override void upgradeItems()
	{
		// SteakStoveUpgrade saves one flag per bought stove, keyed by the stove's unlockedNumber.
		if (PlayerPrefs.GetInt(GameConstants.unlockPattyStoves + unlockedNumber, 0) == 1)
		{
			isLocked = false;
			isFree = true;
			lockOfStove.SetActive(false);
		}

		// Level 1 is the patty tutorial, where burning is turned off.
		isTutorialLevel = stoveManager.gameManager.levelNumber == 1;
	}

	public override void getItem(GameObject item)
	{
		timeOfStoveForCook = isInstantCook ? 0 : ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE;
		SoundManager._instance.fryingSound(0.7f);
		isFree = false;
		itemOnStove = item;
		itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
		itemOnStove.transform.position = positionOfItem.position;
		itemOnStove.transform.SetParent(transform);
		timer.transform.SetAsLastSibling();
		timer.GetComponent<Image>().sprite = counterImages[0];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];
		timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		itemOnStove.transform.localScale = new Vector3(scaleOfItem, scaleOfItem, scaleOfItem);
		timer.SetActive(true);

		// The raw root fades out while the cooked child (child 0) fades in.
		itemOnStove.GetComponent<Image>().DOFade(0, timeOfStoveForCook);
		itemOnStove.transform.GetChild(0).GetComponent<Image>().DOFade(1, timeOfStoveForCook - 1);
		stopCookCoroutine();
		cookCorutine = StartCoroutine(waitTillItemCooked());
	}

	/// <summary>
	/// smoke[0] marks cooking and smoke[1] burning.
	/// </summary>
	IEnumerator waitTillItemCooked()
	{
		showSmoke(0);
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
		{
			timer.SetActive(false);
		});
		yield return new WaitForSeconds(timeOfStoveForCook);
		hasDoneCook = true;
		Tutorial.instance.sendIDForTutorial("A1");
		SoundManager._instance.itemCookSound(1);
		// The patty may have been taken off during the wait.
		if (itemOnStove != null)
		{
			itemOnStove.GetComponent<CookingItem>().isCooked = true;
			itemOnStove.GetComponent<Animation>().Play();
		}

		if (!isTutorialLevel && !isAutoOn)
		{
			stopBurnCoroutine();
			burnCorutine = StartCoroutine(waitTillItemBurnt());
		}
	}

	IEnumerator waitTillItemBurnt()
	{
		timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		timer.GetComponent<Image>().sprite = counterImages[1];
		timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
		timer.SetActive(true);
		timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_PATTY_STOVE).OnComplete(() =>
		{
			timer.SetActive(false);
		});
		yield return new WaitForSeconds(ItemsEconomy.instance.TIMER_OF_BURNING_PATTY_STOVE);
		showSmoke(1);
		itemOnStove.GetComponent<CookingItem>().isCooked = false;
		itemOnStove.GetComponent<CookingItem>().isBurnt = true;
		achievementManager.instance.data.statistics.items_burned++;
		achievementManager.instance.saveData();
		stoveManager.itemIsBurnt(ItemsEconomy.instance.burnStatusNumber);
		itemOnStove.transform.GetChild(0).GetComponent<Image>().sprite =
			itemOnStove.GetComponent<CookingItem>().imagesTransforamtion[2];
	}

	void showSmoke(int number)
	{
		for (int i = 0; i < smoke.Length; i++)
		{
			smoke[i].SetActive(i == number);
		}
	}

	public override void disableSmoke()
	{
		showSmoke(-1);
	}

	public override void stopBurnCoroutine()
	{
		if (burnCorutine != null)
		{
			StopCoroutine(burnCorutine);
		}
	}

	public override void stopCookCoroutine()
	{
		if (cookCorutine != null)
		{
			StopCoroutine(cookCorutine);
		}
	}
}
