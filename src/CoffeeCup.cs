/*
 * Handles a coffee cup that sends itself to the dish manager for serving, either on a tap or by
 * itself when auto-serve is on. Its sprite follows the saved coffee-cup tier. When it is served,
 * it frees its holder and calls startJuicer, so the machine starts a new brew once a slot opens,
 * unless it is already working.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class CoffeeCup : OrderServingScript
{
    [Header("Manager")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("Scripts")]
    public CoffeeHolder cupHolder;
    public CoffeeMachine coffeeMachine;

    public Sprite[] upgradeImage;

    [Header("Other Variables")]
    public int unlockNumber;
    public int priceOfItem;
    void Start()
    {
        
    }

    public void upgradeItem()
    {
        // The highest stored tier flag wins, and with none stored the index 0 sprite is used.
        if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + "2", 0) == 1)
        {
            this.transform.GetComponent<Image>().sprite = upgradeImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockCoffee_Cups + "1", 0) == 1)
        {
            this.transform.GetComponent<Image>().sprite = upgradeImage[1];
        }
        else
        {
            this.transform.GetComponent<Image>().sprite = upgradeImage[0];
        }
        // Resizes the rect after the sprite swap so it matches the new art's size.
        this.transform.GetComponent<Image>().SetNativeSize();
    }
    public override void OnPointerClick( PointerEventData eventData )
    {
        // cupHolder stays null until a CoffeeHolder places the cup, so a cup not yet on a holder
        // ignores taps.
        if (cupHolder != null && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.coffeeToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            // The id and price are set just before the hand-off so the manager reads current
            // values.
            idOfProduct = ProductsGame.instance.coffee_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_COFFEE;
            indianDishesHolderManager.clickedOnItemForServing(this.gameObject);
        }
    }
    public void serveJuiceAuto()
    {
        if (cupHolder != null && isAutoServeOn)
        {
            idOfProduct = ProductsGame.instance.coffee_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_COFFEE;
            indianDishesHolderManager.clickedOnItemForServing(this.gameObject);
        }
    }
    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }
    public override void onServingAction()
    {
        cupHolder.isFree = true;
        cupHolder.glassOnPosition = null;
        coffeeMachine.startJuicer();
        // Under auto-serve the cup is deactivated instead of destroyed.
        if(!isAutoServeOn)
        Destroy(this.gameObject);
        else
        this.gameObject.SetActive(false);
    }

    void deleteObject()
    {
        Destroy(this.gameObject);
    }
}
