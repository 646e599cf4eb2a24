/*
 * Runs one shawarma stove through raw, cooked and burnt states. getItem places the item and starts
 * a cook countdown. waitTillItemCooked then marks the item cooked and, unless auto mode is on,
 * starts waitTillItemBurnt, which marks it burnt and reports to the stove manager. Both countdowns
 * drive one shared timer image, resetting its sprite pair and fill for each phase, and the smoke
 * array shows entry 0 while cooking and entry 1 once burnt. Sprite frames run in separate
 * coroutines whose handles are kept so a new pass can stop an earlier one.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShawarmaStove : Stove
{
	public GameObject byDefaultSmoke;
	/// <summary>
	/// Set only when the burn countdown finishes and cleared by disableSmoke; both animation
	/// coroutines read it to hold the burnt look.
	/// </summary>
	bool isBurnt;
	public Sprite [] rawToCookAnimation;
    public Sprite [] cookToBurnAnimation;
    public Sprite [] justCookAnimation;
    public Sprite [] floatingAnimation;
    private float timerRatioForAnimation;
    /// <summary>
    /// Handle of the current startAnimationOfShawarma pass, kept so getItem can stop an unfinished
    /// pass before starting another.
    /// </summary>
    Coroutine animationCoroutine;
    /// <summary>
    /// Handle of the looping animation started after the cook pass; it must be stopped explicitly
    /// because the loop does not exit while an item stays on the stove.
    /// </summary>
    Coroutine justCookAnimationCoroutine;


	void Start () {
        
	}


    public override void upgradeItems()
    {
        // The key joins the stove constant with this stove's unlockedNumber, so each stove slot
        // keeps its own saved flag; a stored 1 unlocks it, and any other value leaves the lock
        // state unchanged.
        if(PlayerPrefs.GetInt(GameConstants.unlockShawarmaStove+unlockedNumber,0)==1)
        {
            isLocked = false;
            isFree = true;
            lockOfStove.SetActive(false);
            byDefaultSmoke.SetActive(true);
        }

        // Only level 41 counts as the tutorial level for this stove; every other level clears the
        // flag.
        if (stoveManager.gameManager.levelNumber == 41)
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
        // Must run first, because waitTillItemCooked and the timer fill tween both read the
        // duration it sets.
        setCookingTime();

        SoundManager._instance.fryingSound(1);
		isFree = false;
		itemOnStove = item;
        itemOnStove.GetComponent<CookingItem>().occupiesStove = this;
        itemOnStove.transform.position = positionOfItem.position;
        // The item's first child is moved as well so it also sits at positionOfItem.
        itemOnStove.transform.GetChild(0).position = positionOfItem.position;
        itemOnStove.transform.SetParent(this.transform);

        // Making the timer the last sibling draws it above the newly parented item in the UI.
        timer.transform.SetAsLastSibling();
        // Index 0 of both counter arrays is the cooking-phase look; waitTillItemBurnt switches to
        // index 1.
        timer.GetComponent<Image>().sprite = counterImages[0];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[0];

        // The item pops to 1.1 and back to scaleOfItem over 0.2 s, and only then does the timer
        // appear with a 2.5 to 2 bounce and cooking begin.
        itemOnStove.transform.DOScale(new Vector3(1.1f, 1.1f, 1.1f), 0.1f).OnComplete(() =>
        {
            // The fill is cleared before the timer is shown so the bar starts empty.
            timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
            itemOnStove.transform.DOScale(new Vector3(scaleOfItem, scaleOfItem, scaleOfItem), 0.1f).OnComplete(() => {
                timer.SetActive(true);
                timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(() => {
                    timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
                });

                if (animationCoroutine != null)
                {
                    StopCoroutine(animationCoroutine);
                }

                animationCoroutine = StartCoroutine(startAnimationOfShawarma());

                StartCoroutine(waitTillItemCooked());
            });

        });

    }

    void setCookingTime() {
        if (!isInstantCook)
        {
            timeOfStoveForCook = ItemsEconomy.instance.TIMER_OF_COOKING_SHAWARMA_STOVE;
        }
        else {
            // A zero duration makes both the fill tween and the wait in waitTillItemCooked finish
            // at once.
            timeOfStoveForCook = 0;
        }
    }
    IEnumerator waitTillItemCooked()
	{
		for (int i = 0; i < smoke.Length; i++) {
			if (i == 0)
				smoke [i].SetActive (true);
			else
				smoke [i].SetActive (false);
		}

        // The fill tween and the wait below share timeOfStoveForCook, so the bar reaches full just
        // as the item becomes cooked.
        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, timeOfStoveForCook).OnComplete(() =>
        {
            timer.SetActive(false);
        });

		yield return new WaitForSeconds (timeOfStoveForCook);
        hasDoneCook = true;
        Tutorial.instance.sendIDForTutorial("A1_3");
        SoundManager._instance.itemCookSound (1);
		itemOnStove.GetComponent<CookingItem> ().isCooked = true;
        // In auto mode no burn countdown starts, so the item stays cooked.
        if (!isAutoOn)
        {
            if (burnCorutine != null)
            {
                // Any earlier burn countdown is replaced, so only one can mark the item burnt.
                StopCoroutine(burnCorutine);
            }
            burnCorutine = StartCoroutine(waitTillItemBurnt());
        }
    }

    public override void stopBurnCoroutine()
    {
        // Stopping the pending countdown before it ends keeps the item from being marked burnt.
        if(burnCorutine!=null)
        {
            StopCoroutine(burnCorutine);
        }
    }
	IEnumerator waitTillItemBurnt()
	{
        timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        // Index 1 switches the timer to the burning-phase sprites, with the fill restarted from 0.
        timer.GetComponent<Image>().sprite = counterImages[1];
        timer.transform.GetChild(0).GetComponent<Image>().sprite = counterChildImages[1];
        timer.SetActive(true);

        timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1, ItemsEconomy.instance.TIMER_OF_BURNING_SHAWARMA_STOVE).OnComplete(() =>
        {
            timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(() =>
            {
                timer.SetActive(false);
            });
        });
        yield return new WaitForSeconds (ItemsEconomy.instance.TIMER_OF_BURNING_SHAWARMA_STOVE);

        // The floating loop is stopped first so it cannot overwrite the burn frames.
        if (justCookAnimationCoroutine != null)
        {
            StopCoroutine(justCookAnimationCoroutine);
        }

        // hasDoneCook is already true here, so this pass plays the cook-to-burn frames instead of
        // the raw ones.
        animationCoroutine = StartCoroutine(startAnimationOfShawarma());

        for (int i = 0; i < smoke.Length; i++) {
			if (i == 1)
				smoke [i].SetActive (true);
			else
				smoke [i].SetActive (false);
		}

		isBurnt = true;
		itemOnStove.GetComponent<CookingItem> ().isCooked = false;
		itemOnStove.GetComponent<CookingItem> ().isBurnt = true;
		achievementManager.instance.data.statistics.items_burned++;
		achievementManager.instance.saveData ();
		// Burn statistics are saved before the stove manager is told, using the burn status number
		// from ItemsEconomy.
		stoveManager.itemIsBurnt (ItemsEconomy.instance.burnStatusNumber);
	}


    IEnumerator startAnimationOfShawarma() {
        bool readyTofloat = false;
        // The pass is fixed when it starts: instant cook sets hasDoneCook while the cook frames play.
        bool wasCooked = hasDoneCook;
        float durationOfAnimation = 0;
        int counter = 0;

        if (!hasDoneCook)
        {
            // Each pass lasts about half a second: with 10 frames, each frame shows for 0.05 s.
            // The raw-pass delay is also used for the just-cooked frames.
            durationOfAnimation = .5f / rawToCookAnimation.Length;
        }
        else
        {
            durationOfAnimation = .5f / cookToBurnAnimation.Length;
        }
        while (true)
        {
            if (!wasCooked)
            {
                // The limit follows the sub-phase. With 5 raw and 4 just-cooked frames, counters 0
                // to 4 show raw frames, 5 resets to just-cooked frames 0 to 3, and the next
                // overflow ends the loop.
                if (counter >= (readyTofloat ? justCookAnimation.Length : rawToCookAnimation.Length))
                {
                    if (readyTofloat == true)
                    {
                        break;
                    }
                    readyTofloat = true;
                    counter = 0;
                }   
                // Without an item the frame is skipped but the counter still advances, so the pass
                // still ends on time.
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
        // Only a cook pass hands over to the looping just-cooked animation; a burn pass stops
        // here.
        if (!wasCooked)
        {
            if (justCookAnimationCoroutine != null)
            {
                StopCoroutine(justCookAnimationCoroutine);
            }
            justCookAnimationCoroutine = StartCoroutine(startJustCookAnimation());
        }

        if(isBurnt)
        {
            itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[9];
        }
    }


    IEnumerator startJustCookAnimation() {
        int counter = 0;
        while (true)
        {
            // The counter wraps at the just-cooked frame count but also indexes floatingAnimation
            // and cookToBurnAnimation, so those arrays need at least as many frames.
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
                // The loop stops itself once the item has left the stove.
                if (justCookAnimationCoroutine != null)
                {
                    StopCoroutine(justCookAnimationCoroutine);
                }
            }
            counter++;
            if(isBurnt)
            {
                itemOnStove.GetComponent<Image>().sprite = cookToBurnAnimation[9];
            }
            // Each frame of this loop lasts 0.1 s.
            yield return new WaitForSeconds(.1f);
        }
    }

    public override void disableSmoke()
    {
        // Clears the burnt state, stops the looping animation and hides every smoke object.
        isBurnt = false;
        if (justCookAnimationCoroutine != null)
        {
            StopCoroutine(justCookAnimationCoroutine);
        }
		for(int i=0;i<smoke.Length;i++)
		{
			smoke [i].SetActive (false);

		}
    }

}
