/*
 * A gol gappy item that sits in a holder. It is served by tap when it is clickable, or
 * automatically under the auto-serve power-up. Both paths set its price and hand it to the game
 * manager, whose serving callback frees the holder and then removes or hides the item.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GolGappy : OrderServingScript
{
    [Header("Manager")]
    public GameManager gameManager;

    [Header("Scripts")]
    public GolGappyHolder golGappyHolder;
    public GolGappyMaker golGappyMaker;
    public Sprite[] upgradedImage;
    [Header("Other Variables")]
    public int priceOfItem;
    public int unlockNumber;


    // Start is called before the first frame update
    void Start()
    {
       
    }

    public void upgradeItem()
    {
        // Picks the sprite for the highest maker upgrade saved: level 2 first, then level 1,
        // otherwise the base.
        if(PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradedImage[2];
        }
        else if(PlayerPrefs.GetInt(GameConstants.upgradeGolGappyMaker + "1", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradedImage[1];
        }
        else
        {
            transform.GetComponent<Image>().sprite = upgradedImage[0];
        }
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        // Needs a holder, which is set when the holder places the item.
        if (golGappyHolder != null && isClickable ==  true)
        {   
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
            gameManager.clickedOnItemForServing(gameObject);
        }


    }
    public void serveGolGappyAuto()
    {
        if (golGappyHolder != null && isAutoServeOn == true)
        {
            // The auto path also sets the product id before handing the item off.
            idOfProduct = ProductsGame.instance.golGappy_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_GOL_GAPPY;
            gameManager.clickedOnItemForServing(gameObject);
        }

    }
    public override void onServingAction()
    {       
        // Clears the holder's slot so the maker's next batch can use it.
        golGappyHolder.gollGappyOnPlace = null;
        golGappyHolder.isFree = true;
        // Destroyed on a manual serve, only deactivated under auto serve.
        if (isAutoServeOn == false)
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

}
