/*
 * Produces lassi glasses in batches. startJuicer runs when the object starts and can be called
 * again later. It loops a sprite animation in startPouring while a timer ring fills. When the fill
 * ends, the animation stops and glassToMake copies of the template glass are created and passed to
 * indianDishesHolderManager. isWorking blocks a new batch until the current one finishes, and
 * isLocked blocks batches entirely.
 */
using System;
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Chatti_Lassi : MonoBehaviour
{
	private void Start() {
		this.startJuicer();
	}

	public void activeInstantCooking() {
		this.isInstantCook = true;
	}

	private void setTime() {
		if (this.isInstantCook) {
			this.timerOfChatti = 0;
		} else {
			this.timerOfChatti = ItemsEconomy.instance.TIMER_OF_CHATTI_LASSI;
		}
	}

	public void startJuicer() {
		if (!this.isWorking && !this.isLocked) {
			this.setTime();
			base.gameObject.SetActive(true);
			SoundManager._instance.grinderSound(1f);
			this.isWorking = true;
			// startPouring never ends on its own; only the completion callback below stops it,
			// through fillCoutine.
			this.fillCoutine = base.StartCoroutine(this.startPouring());
			this.timer.transform.GetChild(0).GetComponent<Image>().fillAmount = 0f;
			this.timer.SetActive(true);
			this.timer.transform.DOScale(new Vector3(2.5f, 2.5f, 2.5f), 0.2f).OnComplete(delegate {
				this.timer.transform.DOScale(new Vector3(2f, 2f, 2f), 0.2f);
			});
			// The fill takes timerOfChatti seconds, which is 0 when instant cooking is active.
			this.timer.transform.GetChild(0).GetComponent<Image>().DOFillAmount(1f, this.timerOfChatti).OnComplete(delegate {
				this.timer.transform.DOScale(new Vector3(0.7f, 0.7f, 0.7f), 0.1f).OnComplete(delegate {
					this.timer.SetActive(false);
					if (this.fillCoutine != null) {
						base.StopCoroutine(this.fillCoutine);
					}
					SoundManager._instance.fryingCompleteSound(1f);
					for (int i = 0; i < this.glassToMake; i++) {
						// Each clone copies the template glass at its position, is made active,
						// and is set to half scale. It stays raycastable so it can be tapped.
						this.glassClone = UnityEngine.Object.Instantiate<GameObject>(this.glass, this.glass.transform.position, Quaternion.identity);
						this.glassClone.SetActive(true);
						this.glassClone.transform.SetParent(base.transform);
						this.glassClone.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
						this.glassClone.GetComponent<Image>().SetNativeSize();
						this.glassClone.GetComponent<Image>().raycastTarget = true;
						this.indianDishesHolderManager.sendLassiGlassOnPositions(this.glassClone);
					}
					// isWorking is cleared only after the shrink tween completes, so a startJuicer
					// call made earlier does nothing.
					this.isWorking = false;
				});
			});
		}
	}

	public void upgradeItem() {
		// Every tier branch also upgrades the template glass, so later clones carry the new look.
		if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "2", 0) == 1) {
			base.GetComponent<Image>().sprite = this.upgradeImage[2];
			this.glass.GetComponent<Glass_Lassi>().upgradeItem();
		} else if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "1", 0) == 1) {
			base.GetComponent<Image>().sprite = this.upgradeImage[1];
			this.glass.GetComponent<Glass_Lassi>().upgradeItem();
		} else {
			base.GetComponent<Image>().sprite = this.upgradeImage[0];
			this.glass.GetComponent<Glass_Lassi>().upgradeItem();
		}
	}

    private IEnumerator startPouring()
    {
        chattiAnimation.gameObject.SetActive(true);
        int counter = 0;
        while (true)
        {
            // Wraps the frame index; with 4 sprites the frames show 0,1,2,3,0,… at 0.1 s
            // intervals.
            if (counter == chattiAnimationSprite.Length)
            {
                counter = 0;
            }
            chattiAnimation.sprite = chattiAnimationSprite[counter];
            counter++;
            yield return new WaitForSeconds(0.1f);
        }
    }
    
	[Header("Managers")]
	public IndianDishesHolderManager indianDishesHolderManager;

	[Header("GameObjects")]
	public GameObject glass;

	public GameObject glassClone;

	public GameObject timer;

	[Header("Ui Stuff")]
	public Sprite[] upgradeImage;

    public Image chattiAnimation;

    public Sprite[] chattiAnimationSprite;

	[Header("Other Variables")]
	public bool isWorking;

	public bool isLocked;

	public int glassToMake;

	public bool isInstantCook;

	public int timerOfChatti;

	public Coroutine fillCoutine;
}
