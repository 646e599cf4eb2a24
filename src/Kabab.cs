/*
 * Chooses this cooking item's frames, raw sprite and plate sprite from saved upgrade flags, and
 * prices the objects passed to it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Kabab : CookingItem
{

    /// <summary>
    /// Later checks overwrite earlier ones, so with both keys set the tier 2 sprites stay.
    /// imagesTransforamtion keeps its length, and each upgrade array must cover it.
    /// </summary>
    public override void upgradeItem()
    {
        for (int i = 0; i < imagesTransforamtion.Length; i++)
        {
            imagesTransforamtion[i] = Upgraded0mages[i];
        }
        transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
        if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "1", 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = Upgraded1Images[i];
            }
            transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }

        if (PlayerPrefs.GetInt(GameConstants.kababUpgraded + "2", 0) == 1)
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
    /// The price goes on the Kabab component of meat, which must have one.
    /// </summary>
    public override void setPriceOfItem(GameObject meat)
    {
        meat.GetComponent<Kabab>().priceOfItem = ItemsEconomy.instance.PRICE_OF_KABAB;
    }

    void Update()
    {

    }
}
