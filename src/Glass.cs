using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// A juice glass on the counter that the juicer's jug fills (child 0 is the juice image). A filled
/// glass is served by tap, or automatically with the auto-serve power-up, and then waits for the jug
/// again.
/// </summary>
public class Glass : OrderServingScript
{
	[Header("Manager")]
	public GameManager gameManager;

	[Header("Positions")]
	public Transform originalPosition;

	[Header("Other Variables")]
	public bool isFilled;
	public bool isLocked;
	public int unlockNumber;

	/// <summary>
	/// JuicerMachineUpgrade saves one flag per bought glass, keyed by the glass's unlockNumber.
	/// </summary>
	public void upgradeItem()
	{
		if (PlayerPrefs.GetInt(GameConstants.unlockJuiceGlasses + unlockNumber, 0) == 1)
		{
			isLocked = false;
			gameObject.SetActive(true);
		}
	}

	public override void OnPointerClick(PointerEventData eventData)
	{
		if (isClickable)
		{
			serveDrink();
		}
	}

	public void serveDrinkAuto()
	{
		if (isAutoServeOn)
		{
			serveDrink();
		}
	}

	/// <summary>
	/// A glass on its way to a customer is not served twice.
	/// </summary>
	void serveDrink()
	{
		if (isFilled && !isSentToCustomer)
		{
			idOfProduct = ProductsGame.instance.glass_ID();
			PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_COLD_DRINK;
			gameManager.clickedOnItemForServing(gameObject);
		}
	}

	/// <summary>
	/// The served glass comes back empty to its place and asks for the jug; a busy jug comes to it
	/// after the glass it is filling.
	/// </summary>
	public override void onServingAction()
	{
		isFilled = false;
		isSentToCustomer = false;
		transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
		transform.position = originalPosition.position;
		transform.DOScale(Vector3.one, 0.3f);
		gameManager.jugFillGlass(gameObject);
	}
}
