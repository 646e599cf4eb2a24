/*
 * Serves a sugarcane juice glass from its glassHolder, either on a tap or automatically. Both
 * paths set the product id and price and pass the glass to indianDishesHolderManager.
 * onServingAction then frees the holder and restarts sugerCanMachine for the next batch. It
 * destroys the glass, or with auto serve on only hides it. The glass's sprite follows the saved
 * glass upgrade level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SugerCan_JuiceGlass : OrderServingScript
{
    [Header("Manager")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("Scripts")]
    public GlassHolder_SugerCane glassHolder;
    public SugerCaneMachine sugerCanMachine;

    public Sprite[] upgradeImage;
    [Header("Other Variables")]
    public int unlockNumber;
    public int priceOfItem;

    private void Start()
    {

    }

    public void upgradeItem()
    {
        // Checked from level 2 down, so upgradeImage needs three sprites; SetNativeSize afterwards
        // resizes the image to whichever sprite was chosen.
        if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockJuice_Suger_Cane_Glasses + "1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
        }
        transform.GetComponent<Image>().SetNativeSize();


    }

    public override void OnPointerClick(PointerEventData eventData)
    {
        // Both serving paths require glassHolder, because onServingAction later writes to it.
        if (glassHolder != null && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.sugerCaneGlassToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }

            idOfProduct = ProductsGame.instance.glass_Suger_Can_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE;
            indianDishesHolderManager.clickedOnItemForServing(this.gameObject);
        }
    }

    public void serveJuiceAuto()
    {
        if (glassHolder != null && isAutoServeOn)
        {
            idOfProduct = ProductsGame.instance.glass_Suger_Can_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_JUICE_SUGER_CANE;
            indianDishesHolderManager.clickedOnItemForServing(this.gameObject);
        }

    }

    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }

    public override void onServingAction()
    {
        glassHolder.isFree = true;
        glassHolder.glassOnPosition = null;
        // Each served glass restarts the juicer; startJuicer does nothing while the machine is
        // already working or locked.
        sugerCanMachine.startJuicer();


        if (!isAutoServeOn)
        {
            Destroy(this.gameObject);
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }

    void deleteObject()
    {
        Destroy(this.gameObject);
    }
}
