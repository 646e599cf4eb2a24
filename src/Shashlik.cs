/*
 * Sets the sprites for a grilled item. upgradeItem always loads tier 0 into imagesTransforamtion
 * and into the raw and plated sprites. It then overwrites them with tier 1 and tier 2 when those
 * flags are saved, so the highest saved tier ends up in place. The stove later shows
 * imagesTransforamtion[2] when the item burns.
 */
using UnityEngine;

public class Shashlik : CookingItem
{

    public override void upgradeItem()
    {
        for (int i = 0; i < imagesTransforamtion.Length; i++)
        {
            imagesTransforamtion[i] = Upgraded0mages[i];
        }
        GetComponent<UnityEngine.UI.Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded+"1",0) == 1) {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = Upgraded1Images[i];
            }
            GetComponent<UnityEngine.UI.Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }
        if (PlayerPrefs.GetInt(GameConstants.meatShashlikUpgraded + "2", 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = upgraded2Images[i];
            }
            GetComponent<UnityEngine.UI.Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }
    }
    public override void setPriceOfItem(GameObject meat)
    {
        // The price is written onto the passed object's Shashlik component rather than this
        // instance.
        meat.GetComponent<Shashlik>().priceOfItem = ItemsEconomy.instance.PRICE_OF_SHASHLIK;
    }

    void Update()
    {
        
    }
}
