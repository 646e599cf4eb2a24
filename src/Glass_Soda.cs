/*
 * A finished soda glass that can be served by a tap, or automatically while auto-serve is on. Both
 * paths set the product id and the soda price and then go through GameManager. After serving, the
 * glass frees its holder and restarts its juicer. upgradeItem picks the glass, fill and table
 * sprites from the highest unlocked tier.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Glass_Soda : OrderServingScript
{
    [Header("Manager")]
    public GameManager gameManager;
    [Header("Scripts")]
    public GlassHolder_Soda glassHolder;
    public Juicer_Soda juicer;
    public Sprite[] upgradeImage, fillImages, upgradeTableImage;
    public Sprite tableImage;

    [Header("Other Variables")]
    public int unlockNumber;
    public int priceOfItem;

    // Start is called before the first frame update
    private void Start()
    {



    }

    /// <summary>
    /// The higher tier is checked first, so tier 2 wins over tier 1. Adding an int to the key gives
    /// the prefix followed by "2" or "1". tableImage is the sprite the juicer later puts on each
    /// clone.
    /// </summary>
    public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + 2, 0) == 1)
        {
            tableImage = upgradeTableImage[2];
            transform.GetComponent<Image>().sprite = upgradeImage[2];
            transform.GetChild(0).GetComponent<Image>().sprite = fillImages[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.unlockSodaGlasses + 1, 0) == 1)
        {
            tableImage = upgradeTableImage[1];
            transform.GetComponent<Image>().sprite = upgradeImage[1];
            transform.GetChild(0).GetComponent<Image>().sprite = fillImages[1];
        }
        else
        {
            tableImage = upgradeTableImage[0];
            transform.GetComponent<Image>().sprite = upgradeImage[0];
            transform.GetChild(0).GetComponent<Image>().sprite = fillImages[0];
        }
        // Both images are resized to their new sprites, because the tier sprites can differ in
        // size.
        transform.GetChild(0).GetComponent<Image>().SetNativeSize();
        transform.GetComponent<Image>().SetNativeSize();
    }


    public override void OnPointerClick(PointerEventData eventData)
    {
        // A glass only responds after a holder has taken it. A glass still sitting in the juicer
        // has no holder and ignores taps.
        if (glassHolder != null && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.sodaDrinkToturial) == 1)
            {
                Tutorial.instance.offTutorial();
            }

            idOfProduct = ProductsGame.instance.glass_Soda_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
    }

    /// <summary>
    /// Uses the same serving path as a tap, but depends on isAutoServeOn instead of isClickable.
    /// The holder calls it when the glass arrives.
    /// </summary>
    public void serveDrinkAuto()
    {
        Debug.Log("Hello in");
        if (glassHolder != null && isAutoServeOn)
        {
            Debug.Log("In Function");
            idOfProduct = ProductsGame.instance.glass_Soda_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_SODA_COLD_DRINK;
            gameManager.clickedOnItemForServing(this.gameObject);
        }

    }

    public override void onServingAction()
    {
        // Empties the slot and restarts the juicer, so a new glass starts filling once this one
        // leaves.
        isSentToCustomer = false;
        glassHolder.glassOnPlace = null;
        glassHolder.isFree = true;
        juicer.startJuicer();

        // Without auto-serve the glass is destroyed. With auto-serve on it is only hidden.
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

    // Update is called once per frame
    private void Update()
    {
    }
}
