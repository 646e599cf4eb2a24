/*
 * A finished pie that can be served by a tap, or automatically while auto-serve is on. Both paths
 * set the pie product id and price and then go through GameManager. After serving, the pie frees
 * its holder and is destroyed, or only hidden when auto-serve is on.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Pie : OrderServingScript
{
    [Header("Manager")]
    public GameManager gameManager;
    [Header("Scripts")]
    public PieHolder pieHolder;
    public PieMaker pieMaker;
    public Sprite[] upgradedImage;
    [Header("Other Variables")]
    public int priceOfItem;
    public int unlockNumber;
    // Start is called before the first frame update
    void Start()
    {

    }

    /// <summary>
    /// The higher tier is checked first, so when both flags are set the tier-2 sprite wins.
    /// </summary>
    public void upgradeItem()
    {
        if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "2", 0) == 1)
        {
            transform.GetComponent<Image>().sprite = upgradedImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradePieMaker + "1", 0) == 1)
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

        // A pie only responds after a holder has taken it and linked itself as pieHolder.
        if (pieHolder != null && isClickable)
        {
            if (PlayerPrefs.GetInt(GameConstants.pieToturial) == 1)
            {
                Tutorial.instance.offTutorial();
            }
            idOfProduct = ProductsGame.instance.pie_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_PIE;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
    }

    /// <summary>
    /// Uses the same serving path as a tap, but depends on isAutoServeOn instead of isClickable.
    /// PieHolder calls it once the pie arrives.
    /// </summary>
    public void serveAutoPie()
    {
        if (pieHolder != null && isAutoServeOn)
        {
            idOfProduct = ProductsGame.instance.pie_ID();
            PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_PIE;
            gameManager.clickedOnItemForServing(this.gameObject);
        }
        
    }

    public override void onServingAction()
    {
        // Empties the holder before the pie is removed, so the slot can take a new pie.
        pieHolder.pieOnPlace = null;
        pieHolder.isFree = true;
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
