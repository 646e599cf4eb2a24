/*
 * Handles a hummus dish that is served through the game manager, on a tap or by itself under
 * auto-serve. Its sprite comes from a stored upgrade counter. Serving frees its holder and either
 * destroys the dish or, under auto-serve, deactivates it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class Hummus : OrderServingScript
{
    public GameManager gameManager;

    [Header("Scripts")]
    public HummusHolder hummusHolder;
    public HummusMaking hummusMaking;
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
        // The tier is read from one stored counter value (2, 1 or anything else), not from
        // per-tier flags. Any value other than 1 or 2 gives the base art.
        if (PlayerPrefs.GetInt("hummasUpdateCounter", 0) == 2)
        {
            this.transform.GetComponent<Image>().sprite = upgradedImage[2];
        }
        else if((PlayerPrefs.GetInt("hummasUpdateCounter", 0) == 1))
        {
            this.transform.GetComponent<Image>().sprite = upgradedImage[1];
        }
        else
        {
            this.transform.GetComponent<Image>().sprite = upgradedImage[0];
        }
    }
    public override void OnPointerClick(PointerEventData eventData)
    {
        // hummusHolder is set by HummusHolder on placement, so an unplaced dish ignores taps.
        if (hummusHolder != null && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.hummusClickedToturial, 0) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            // The id and price are set just before the hand-off so the manager reads current
            // values.
            idOfProduct = ProductsGame.instance.hummus_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_HUMMUS;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
    }

    public void serveHummusAuto()
    {
        if (hummusHolder != null && isAutoServeOn)
        {
            idOfProduct = ProductsGame.instance.hummus_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_HUMMUS;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
    }
    public override void autoServePowerUpisActive()
    {
        base.autoServePowerUpisActive();
    }
    public override void onServingAction()
    {
        hummusHolder.isFree = true;
        hummusHolder.hummusOnPlace = null;
        // Under auto-serve the dish is deactivated instead of destroyed.
        if (!isAutoServeOn)
            Destroy(this.gameObject);
        else
            this.gameObject.SetActive(false);
    }

    void deleteObject()
    {
        Destroy(this.gameObject);
    }
}
