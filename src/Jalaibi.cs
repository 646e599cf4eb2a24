/*
 * Sets this cooking item's frames, raw sprite and plate sprite from its saved upgrade tier, and
 * sets the price on items passed to it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Jalaibi : CookingItem {

    public Sprite sheeraBowl;
    

    /// <summary>
    /// Tier 0 is applied first and then overwritten by each set key in turn, so tier 2 wins
    /// whenever its key is 1, even without tier 1. Source arrays must be at least as long as
    /// imagesTransforamtion.
    /// </summary>
    public override void upgradeItem()
    {
        for (int i = 0; i < imagesTransforamtion.Length; i++)
        {
            imagesTransforamtion[i] = Upgraded0mages[i];
        }
        transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
        if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "1", 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = Upgraded1Images[i];
            }
            transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }
  
        if (PlayerPrefs.GetInt(GameConstants.jalaibiUpgraded + "2", 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = upgraded2Images[i];
            }
            transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }
    }

    /// <summary>
    /// Sets the price on the Jalaibi component of the passed object, not on this one.
    /// </summary>
    public override void setPriceOfItem(GameObject meat)
    {
        meat.GetComponent<Jalaibi>().priceOfItem = ItemsEconomy.instance.PRICE_OF_JALAIBI;
    }

    void Update () {
		
	}
}
