/*
 * A naan that waits in a NanHolder slot to be served. Whether it is clicked or auto-served, it
 * sets its product id and price from ProductsGame and ItemsEconomy, then passes itself to
 * gameManager.clickedOnItemForServing. onServingAction then empties the holder slot and removes
 * the naan. upgradeItem picks its sprite from the saved tandoor upgrade flags.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Nan : OrderServingScript
{
    
    public GameManager gameManager;
    [Header("Scripts")]
    public NanHolder nanHolder;

    public Tandoor tandoor;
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
        // The higher level is checked first, so upgrade 2 wins when both flags are saved; with
        // neither flag the sprite is upgradedImage[0].
        if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "2", 0) == 1)
        {
            this.transform.GetComponent<Image>().sprite = upgradedImage[2];
        }
        else if (PlayerPrefs.GetInt(GameConstants.upgradeTandoor + "1", 0) == 1)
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
        // nanHolder is set only when a holder places this naan, so a naan without a holder ignores
        // clicks.
        if (nanHolder != null)
        {
            if(isClickable){
                if(PlayerPrefs.GetInt(GameConstants.nanClickedToturial,0) == 1){
                        Tutorial.instance.offTutorial();
                }
                // Id and price are set just before the hand-off, so they follow the current
                // economy values.
                idOfProduct = ProductsGame.instance.nan_ID();
                PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_NAN;
                gameManager.clickedOnItemForServing(this.gameObject);
            } 
        }
	}
    /// <summary>
    /// This follows the click path, but it is gated on isAutoServeOn and skips the tutorial check;
    /// NanHolder calls it once the naan has landed.
    /// </summary>
    public void serveNanAuto(){
        if(nanHolder != null){
            if(isAutoServeOn){
                idOfProduct = ProductsGame.instance.nan_ID();
                PRICE_OF_SERVING_ITEM = ItemsEconomy.instance.PRICE_OF_NAN;
                gameManager.clickedOnItemForServing(this.gameObject);
            }
        }
    }
    public override void autoServePowerUpisActive()
      {
          base.autoServePowerUpisActive();
      }

    public override void onServingAction()
    {
        // The slot is freed first so another naan can be placed there; with auto-serve on, the
        // object is only deactivated, not destroyed.
        nanHolder.isFree = true;
        nanHolder.nanOnPlace = null;
        if(isAutoServeOn == false)
        {
            Destroy(this.gameObject);
        }
        else{
            this.gameObject.SetActive(false);
        }
        
    }
    void deleteObject()
    {
        Destroy(this.gameObject);
    }
}
