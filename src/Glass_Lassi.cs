/*
 * A lassi glass that can be served by tap, or automatically once a holder has taken it. Both paths
 * set the product id and the price, then hand the glass to the dish manager. The serving callback
 * frees the holder, restarts the chatti's juicer and removes the glass.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Glass_Lassi : OrderServingScript
{
    [Header("Manager")]
    public IndianDishesHolderManager indianDishesHolderManager;

    [Header("Scripts")]
    public GlassHolder_Lassi glassHolder;
    public Chatti_Lassi chatti_Lassi;
    public Sprite[] upgradeImage;
    [Header("Other Variables")]
    public int unlockNumber;
    public int priceOfItem;

    // Start is called before the first frame update
    void Start()
    {
       
    }

    public void upgradeItem()
    {
        // The highest upgrade wins: the level 2 key is checked before level 1, and the base sprite
        // is the fallback.
        if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockLassiGlasses + "1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradeImage[1];
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradeImage[0];
        }
        // Resizes the image to the chosen sprite's own pixel size.
        transform.GetComponent<Image>().SetNativeSize();
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        // A glass that is not yet placed in a holder ignores taps.
        if (glassHolder != null)
        {
            // The tutorial is closed only while its saved flag reads 1.
            if (PlayerPrefs.GetInt(GameConstants.lassiGlassToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            idOfProduct = ProductsGame.instance.glass_Lassi_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS;
            indianDishesHolderManager.clickedOnItemForServing(gameObject);
        }
    }
    public void serveDrinkAuto()
    {
        // Auto serve also needs the power-up to be on and the glass not yet sent, so the same
        // glass is not sent twice.
        if (glassHolder != null && isAutoServeOn == true && isSentToCustomer == false)
        {
            idOfProduct = ProductsGame.instance.glass_Lassi_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_LASSI_GLASS;
            indianDishesHolderManager.clickedOnItemForServing(gameObject);
        }
       
    }

    public override void onServingAction()
    {
        // Frees the holder before the glass goes away, so the next glass can be placed.
        isSentToCustomer = false;
        glassHolder.glassOnPlace = null;
        glassHolder.isFree = true;
        chatti_Lassi.startJuicer();
        // Under auto serve, the glass is only deactivated instead of destroyed.
        if(isAutoServeOn == false)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void deleteObject()
    {
        Destroy(gameObject);
    }

    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }
}
