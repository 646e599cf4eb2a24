/*
 * Cupcake counter item: it shows the stored cupcake count and appears only if unlocked. Each tap,
 * if a customer is waiting, spends one cupcake and hands a copy of the icon to that customer
 * through GameManager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
public class CupCakes : TappingItems {
	[Header("Managers")]
	public GameManager gameManager;
	[Header("Transforms")]
	public Transform parent;
	public GameObject dialogue;
	[Header("Other Variables")]
	public int waitingCustomerNumber;
	[Header("UI Elements")]
	public Text cupcakeText;
	void Start() {

	}
	public void DoActiveItems() {
		// An empty stock is refilled to 5 whenever the item is activated.
		if(ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME == 0) {
			ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME = 5;
		}
		cupcakeText.text = ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME.ToString();
		// The unlock key is per object name, so each cupcake item is unlocked separately.
		if(PlayerPrefs.GetInt(GameConstants.unlockItemsStatus + gameObject.name,0) == 1 || byDefaultUnlock) {
			gameObject.SetActive(true);
		} else {
			gameObject.SetActive(false);
		}
	}
	public override void OnPointerClick(PointerEventData eventData) {
		waitingCustomerNumber = gameManager.isAnyCustomerWaiting();
		// A return of 10 from isAnyCustomerWaiting is treated here as no target; the tap then does
		// nothing and no cupcake is spent.
		if(waitingCustomerNumber != 10 && ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME > 0) {
			ItemsEconomy.instance.SUBTRACT_TOTAL_CUPCAKE_OF_GAME(1);
			cupcakeText.text = ItemsEconomy.instance.SET_GET_TOTAL_CUPCAKE_OF_GAME.ToString();
			GameObject cup = Instantiate(transform.gameObject,transform.position,Quaternion.identity);
			cup.transform.SetParent(parent);
			cup.GetComponent<Image>().SetNativeSize();
			cup.transform.localScale = Vector3.one;
			// The copy loses this script, so tapping the copy cannot spend more cupcakes.
			Destroy(cup.GetComponent<CupCakes>());
			gameManager.giveCupCakeToCustomer(cup,waitingCustomerNumber);
		}
	}
}
