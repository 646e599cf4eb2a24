/*
 * Tapping a bun spawns a copy of the bun, sets it up as a sausage or patty item with the matching
 * price and name, and passes the copy to BunManager.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Bun : TappingItems {
	[Header("Managers")]
	public BunManager bunManager;
	[Header("GameObjects")]
	public GameObject bunObjects;
	public GameObject parent;
	[Header("UI Stuff")]
	public Sprite bunImages;
	public Sprite[] upgradedBunImage;
	[Header("other Variables")]
	public int unlockedNumber;
	void Start() {

	}
	public virtual void upgradeItem() {
	}
	public override void OnPointerClick(PointerEventData eventData) {
		if(isClickable) {
			// Clones this whole object, so the copy carries the same bun components as the source.
			bunObjects = Instantiate(gameObject,transform.position,Quaternion.identity);
			bunObjects.GetComponent<Image>().sprite = bunImages;
			// Scale is reset after reparenting because the new parent may have a different scale.
			bunObjects.transform.SetParent(parent.transform);
			bunObjects.transform.localScale = Vector3.one;
			bunObjects.GetComponent<Image>().SetNativeSize();
			// The copy ignores raycasts, so taps still reach the source bun underneath.
			bunObjects.GetComponent<Image>().raycastTarget = false;
			// The type is chosen by the source's component: a SausagesBun source gives a
			// SausagesBun copy, and any other is assumed to carry PattyBun.
			if((gameObject.transform.GetComponent<SausagesBun>() != null)) {
				bunObjects.GetComponent<SausagesBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_HOT_DOG;
				bunObjects.GetComponent<SausagesBun>().nameOfItem = "V-P";
			} else {
				bunObjects.GetComponent<PattyBun>().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY_BUN;
				bunObjects.GetComponent<PattyBun>().nameOfItem = "V-T";
			}
			bunManager.clickOnBun(bunObjects);
		}
	}
	void Update() {
	}
}
