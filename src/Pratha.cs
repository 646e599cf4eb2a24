/*
 * A pratha that can be cooked. upgradeItem sets its sprite sets from the saved upgrade level, and
 * setPriceOfItem sets its price. Level-0 sprites are applied first, then level 1 and level 2
 * overwrite them if their flags are saved.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Pratha : CookingItem
{
    public override void upgradeItem()
    {
        // The copy goes element by element, so each upgrade array must be at least as long as
        // imagesTransforamtion.
        for(int i = 0;i < imagesTransforamtion.Length;i++){
            imagesTransforamtion[i] = Upgraded0mages[i];
        }
        this.transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
        if(PlayerPrefs.GetInt(GameConstants.prathaUpgraded + "1", 0) == 1)
        {
            for(int i = 0;i < imagesTransforamtion.Length;i++){
                imagesTransforamtion[i] = Upgraded1Images[i];
            }
            this.transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }
        // This is not an else-if: when both flags are saved this block runs last, so level 2 wins.
        if (PlayerPrefs.GetInt(GameConstants.prathaUpgraded + "2", 0) == 1)
        {
            for(int i = 0;i < imagesTransforamtion.Length;i++){
                imagesTransforamtion[i] = upgraded2Images[i];
            }
            this.transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }
    }
 
    public override void setPriceOfItem(GameObject meat)
    {
        // Writes the price onto the Pratha of the object passed in, which need not be this one.
        meat.GetComponent<Pratha>().priceOfItem = ItemsEconomy.instance.PRICE_OF_PRATHA;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
