/*
 * Base class for boost buttons: subclasses override the empty click, boost and unboost hooks and
 * call the common helpers, which switch isBuy and the active (child 0) and idle (child 1) visuals.
 */
using UnityEngine;
using UnityEngine.UI;
public class Boosts : MonoBehaviour {
	[Header("Manager")]
	public BoostsManager boostsManager;
	[Header("UI")]
	public Sprite changeImage;
	public Text textForNumberOfBoosts;

	[Header("Other Variable")]
	public int priceOfBoost;
	public int boostNumber;
	public int numberOfBoostsAvailable;
	public bool unlocked;
	public bool isBuy;
	public bool isFirstTry;
	public string textForStatemt;
	public string unlockReqString;
	void Start() {

	}
	public virtual void clickOnBoost() {
	}
	public virtual void boostItem() {
	}
	public virtual void unBoostItem() {
	}
	public void boostItemCommon() {
		isBuy = true;
		transform.GetChild(0).gameObject.SetActive(true);
		transform.GetChild(1).gameObject.SetActive(false);
	}
	public void unBoostItemCommon() {
		isBuy = false;
		// Refreshes the count shown on the button once the boost ends.
		textForNumberOfBoosts.text = numberOfBoostsAvailable.ToString();
		transform.GetChild(0).gameObject.SetActive(false);
		transform.GetChild(1).gameObject.SetActive(true);
	}
}
