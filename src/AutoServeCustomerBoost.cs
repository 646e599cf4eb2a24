/*
 * Runs the auto-serve boost button: it unlocks from level 18 or a saved flag, grants one free
 * first use, and otherwise either spends a stocked boost or sells one for gems. Start reads the
 * stock count and unlock state, then clickOnPowerUp routes each tap to FreeBoost, the buy
 * dialogue, an immediate boostItem, or the locked-info popup. The buy dialogue's OK button calls
 * clickOnOkButton, which charges priceOfPowerUp when buyStatus is 0 or opens the shop when it is
 * 1. isActive blocks any new activation until unBoostItem clears it. Several paths pause the game
 * through Time.timeScale, and later calls resume it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class AutoServeCustomerBoost : MonoBehaviour {
	public PowerUp powerUp;
	public GameObject infoDialogue;
	public GameObject buyDialogue;
	public GameObject shopDialogue;
	public GameObject buyGemsButton;
	public GameObject buyBoostButton;
	public GameObject buyFreeButton;
	public GameObject moreCoinsRequiredObject;
	public GameObject dialogueInformationPart;
	public int priceOfPowerUp;
	public Text infoText;
	public Text buyInfoText;
	public Text priceText;
	public Text textOfInformation;
	public Text textForNumberOfBoosts;
	public bool isUnlocked;
	public bool isActive;
	public int buyStatus;
	public int numberOfBoostAvailable;
	public GameObject Particles;
	public GameObject HighlightBG;
	/// <summary>
	/// Set only on the very first unlocked Start; it is cleared by the first tap, so the free use
	/// cannot repeat.
	/// </summary>
	bool isFreeForUse;
	/// <summary>
	/// Holds the inspector gem price, because FreeBoost zeroes priceOfPowerUp.
	/// </summary>
	int priceOfGems;
	void Start() {
		priceOfGems = priceOfPowerUp;
		numberOfBoostAvailable = ItemsEconomy.instance.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER;
		// A stock of zero shows "+" instead of a count, inviting a purchase.
		if(numberOfBoostAvailable < 1) {
			textForNumberOfBoosts.text = "+";
		} else {
			textForNumberOfBoosts.text = numberOfBoostAvailable.ToString();
		}
		if(PlayerPrefs.GetInt(GameConstants.isautoServeCustomersUnlocked,0) == 1) {
			isUnlocked = true;
		} else {
			isUnlocked = false;
		}
		// levelNumber 18 or higher qualifies, as does an unlock saved on an earlier run.
		if(powerUp.gameManager.levelNumber>17 || isUnlocked) {
			if(PlayerPrefs.GetInt(GameConstants.autoServeBoostFirstUse,0) == 0) { //Auto Serve Customers
				PlayerPrefs.SetInt(GameConstants.autoServeBoostFirstUse,1);
				isFreeForUse = true;
				HighlightBG.SetActive(true);
				buyFreeButton.SetActive(true);
				// Pauses the game until the player taps the highlighted free button.
				Time.timeScale = 0;
			}
			isUnlocked = true;
			transform.GetComponent<Image>().color = new Color(1f,1f,1f,1f);
			transform.GetChild(1).gameObject.SetActive(true);
			PlayerPrefs.SetInt(GameConstants.isautoServeCustomersUnlocked,1);
			} else {
			// When locked, the image goes fully transparent and clicks are ignored.
			transform.GetComponent<Image>().color = new Color(0f,0f,0f,0f);
			GetComponent<Button>().enabled = false;
		}
	}
	public void clickOnPowerUp() {
		SoundManager._instance.buttonSound(1f);
		dialogueInformationPart.SetActive(true);
		buyInfoText.text = "Auto Serve Cooked items!";
		buyInfoText.GetComponent<LocalizedText>().updateText();
		if(isFreeForUse) {
			FreeBoost();
		} else {
			priceOfPowerUp = priceOfGems;
			SoundManager._instance.popDownSound(1f);
			if(isUnlocked) {
				// With no stocked boost, the player must buy one; while a boost is active, a tap
				// does nothing.
				if(numberOfBoostAvailable < 1) {
					if(!isActive) {
						if(priceOfPowerUp <= ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME) {
							textOfInformation.text = "";
							priceText.text = priceOfPowerUp.ToString();
							priceText.gameObject.SetActive(true);
							moreCoinsRequiredObject.SetActive(false);
							buyGemsButton.SetActive(false);
							buyBoostButton.SetActive(true);
							buyStatus = 0;
							buyInfoText.text = "Auto Serve Cooked items!";
							buyInfoText.GetComponent<LocalizedText>().updateText();
						} else {
							// For example, a price of 50 with 30 gems owned shows 20 gems still
							// needed.
							int gemsNeeded = priceOfPowerUp - ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
							textOfInformation.text = gemsNeeded + "";
							moreCoinsRequiredObject.SetActive(true);
							buyGemsButton.SetActive(true);
							buyBoostButton.SetActive(false);
							// buyStatus tells clickOnOkButton whether OK charges gems (0) or opens
							// the shop (1).
							buyStatus = 1;
							buyInfoText.text = "Auto Serve Cooked items!";
							buyInfoText.GetComponent<LocalizedText>().updateText();
						}
						buyDialogue.transform.parent.gameObject.SetActive(true);
						buyDialogue.SetActive(true);
						// DOTween tweens run on scaled time by default, so the game is paused only
						// after the pop animation ends; pausing first would freeze the animation.
						buyDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.2f).OnComplete(() =>
						{
							buyDialogue.transform.DOScale(Vector3.one,0.2f).OnComplete(() =>
							{
								Time.timeScale = 0;
							});
						});
					}
				} else {
					if(!isActive) {
						// A stocked boost is consumed at once, without any dialogue.
						boostItem();
					}
				}
			} else {
				infoText.text = "Unlocks at Level 18";
				showInformation();
			}
		}
		
	}
	void showInformation() {
		Tutorial.instance.offTutorial();
		infoDialogue.transform.parent.gameObject.SetActive(true);
		infoDialogue.SetActive(true);
		infoDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.2f).OnComplete(() =>
		{
			infoDialogue.transform.DOScale(Vector3.one,0.2f);
		});
	}
	void FreeBoost() {
		// Undoes the pause from Start so the dialogue animation can play.
		Time.timeScale = 1;
		// Setting the price to 0 makes the dialog show 0 and the analytics call log 0 gems spent;
		// the next tap puts the gem price back.
		priceOfPowerUp = 0;
		isFreeForUse = false;
		textOfInformation.text = "";
		priceText.text = priceOfPowerUp.ToString();
		priceText.gameObject.SetActive(true);
		moreCoinsRequiredObject.SetActive(false);
		buyGemsButton.SetActive(false);
		// Neither buy button is shown; the dialogue only displays the zero price.
		buyBoostButton.SetActive(false);
		buyStatus = 0;
		dialogueInformationPart.SetActive(true);
		buyDialogue.transform.parent.gameObject.SetActive(true);
		buyDialogue.SetActive(true);
		buyInfoText.text = "Auto Serve Cooked items!";
		buyInfoText.GetComponent<LocalizedText>().updateText();
		buyDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.2f).OnComplete(() =>
		{
			buyDialogue.transform.DOScale(Vector3.one,0.2f).OnComplete(() =>
			{
				Time.timeScale = 0;
			});
		});
		SoundManager._instance.powerUpActiveSound(1f);
		CustomAnalytics.spent_virtual_currency("gems",priceOfPowerUp);
	}
	public void clickOnOkButton() {
		Time.timeScale = 1;
		Tutorial.instance.offTutorial();
		// Only hides the dialogue; time was already resumed above.
		clickOnCrossButtn(buyDialogue);
		if(buyStatus == 0) {
			// After a free use this subtracts 0, because priceOfPowerUp is still zero until the
			// next tap.
			ItemsEconomy.instance.SUBTRACT_TOTAL_GEMS_OF_GAME(priceOfPowerUp);
			powerUp.gameManager.showGems();
			SoundManager._instance.powerUpActiveSound(1f);
			// On this path the stock is below 1, so boostItem activates the boost without touching
			// the stock.
			boostItem();
			CustomAnalytics.spent_virtual_currency("gems",priceOfPowerUp);
			HighlightBG.SetActive(false);
			buyDialogue.transform.parent.gameObject.SetActive(false);
		} else {
			shopDialogue.transform.parent.gameObject.SetActive(true);
			shopDialogue.SetActive(true);
			shopDialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.2f).OnComplete(() =>
			{
				shopDialogue.transform.DOScale(Vector3.one,0.2f);
			});
			CustomAnalytics.logDesignEvent("open_shop_from_boost_ui");
		}
	}


	/// <summary>
	/// Leaves the pause state unchanged, unlike clickOnCrossButtonOfDialogue.
	/// </summary>
	public void clickOnCrossButtn(GameObject dialogue) {
		SoundManager._instance.buttonSound(1f);
		SoundManager._instance.popDownSound(1f);
		dialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.2f).OnComplete(() =>
		{
			dialogue.transform.DOScale(Vector3.one,0.2f).OnComplete(() =>
			{
				dialogue.SetActive(false);
				dialogueInformationPart.SetActive(false);
				priceText.gameObject.SetActive(false);
			});
		});
	}
	public void clickOnCrossButtonOfDialogue(GameObject dialogue) {
		// Resumes time, because opening the dialogue paused it.
		Time.timeScale = 1;
		SoundManager._instance.buttonSound(1f);
		SoundManager._instance.popDownSound(1f);
		dialogue.transform.DOScale(new Vector3(1.2f,1.2f,1.2f),0.2f).OnComplete(() =>
		{
			dialogue.transform.DOScale(Vector3.one,0.2f).OnComplete(() =>
			{
				dialogue.SetActive(false);
				dialogue.transform.parent.gameObject.SetActive(false);
			});
		});
	}
	void boostItem() {
		Time.timeScale = 1;
		// A purchased boost arrives with zero stock and skips this; only a stocked use is
		// deducted, both in memory and in ItemsEconomy.
		if(numberOfBoostAvailable > 0) {
			ItemsEconomy.instance.SUBTRACT_TOTAL_BOOST_AUTO_SERVE_CUSTOMER(1);
			numberOfBoostAvailable--;
			textForNumberOfBoosts.text = numberOfBoostAvailable < 1 ? "+" : numberOfBoostAvailable.ToString();
		}
		isActive = true;
		powerUp.autoServePowerUpisActive();
		// Child 0 shows the active state and child 1 the idle state.
		transform.GetChild(0).gameObject.SetActive(true);
		transform.GetChild(1).gameObject.SetActive(false);
		CustomAnalytics.logDesignEvent("auto_customer_boost_purchased");
	}
	public void unBoostItem() {
		// Clearing isActive lets clickOnPowerUp start a new activation.
		isActive = false;
		PlayerPrefs.SetInt(GameConstants.autoServeCustomers,0);
		Particles.SetActive(false);
	}
	void Update() {

	}
}
