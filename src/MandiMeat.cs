/*
 * Picks the sprite set a mandi meat item uses from saved upgrade flags, and sets the economy price
 * on a given meat object. upgradeItem always applies level 0 first, then lets each saved higher
 * level overwrite it, so the highest saved level wins.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MandiMeat : CookingItem
{
    public override void upgradeItem()
    {
        for (int i = 0; i < imagesTransforamtion.Length; i++)
        {
            imagesTransforamtion[i] = Upgraded0mages[i];
        }
        gameObject.transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
        // Flags are checked in rising order and each overwrites the last, so with flags 1 and 2
        // both saved the level 2 sprites end up in place. cookingItemRawImages and
        // cookingItemPlate need at least three entries.
        if (PlayerPrefs.GetInt(GameConstants.mandiMeatUpgraded + 1, 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = Upgraded1Images[i];
            }
            gameObject.transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }

        if (PlayerPrefs.GetInt(GameConstants.mandiMeatUpgraded + 2, 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = upgraded2Images[i];
            }
            gameObject.transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }
    }

    public override void setPriceOfItem(GameObject meat)
    {
        meat.GetComponent<MandiMeat>().priceOfItem = ItemsEconomy.instance.PRICE_OF_MANDI_MEAT;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
