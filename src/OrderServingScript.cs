/*
 * Base for items that can be served to a customer: it holds the product id, the names of the items
 * making up the order, a price and serving flags. Its click and serving hooks are empty virtuals
 * for subclasses such as Plate to fill in. autoServePowerUpisActive turns auto-serving on and
 * clicking off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class OrderServingScript : MonoBehaviour, IPointerClickHandler
{
    public string idOfProduct;

    public List<string> orderNames = new List<string>();
    public int priceOfServingItem;
    public bool isDrink;
    public bool isSentToCustomer;
    public bool isClickable;
    public bool isAutoServeOn;
    public int PRICE_OF_SERVING_ITEM
    {
        get { return priceOfServingItem; }
        set { priceOfServingItem = value; }
    }
    public virtual void resetProductID()
    {
        idOfProduct = "";
    }
    public virtual void OnPointerClick(PointerEventData eventData)
    {

    }

    public virtual void onServingAction()
    {
    }
    public virtual void autoServePowerUpisActive()
    {
        isAutoServeOn = true;
        isClickable = false;
    }

    // Use this for initialization
    void Start()
    {
        Debug.Log(gameObject.name);
    }
}
