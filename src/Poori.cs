/*
 * A poori cooking item whose sprites come from saved upgrades and whose price comes from the
 * economy settings.
 */
using UnityEngine;

public class Poori : CookingItem
{
    public override void upgradeItem()
    {
        // Starts from the level 0 sprites, then overwrites them with level 1 and level 2 when
        // those keys are set, so the highest saved level wins; each upgraded array must hold at
        // least as many sprites as imagesTransforamtion.
        for (int x = 0; x < imagesTransforamtion.Length; x++)
        {
            imagesTransforamtion[x] = Upgraded0mages[x];
        }
        transform.GetComponent<UnityEngine.UI.Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];
         if (PlayerPrefs.GetInt(GameConstants.pooriUpgraded + "1", 0) == 1)
        {
            for (int x = 0; x < imagesTransforamtion.Length; x++)
            {
                imagesTransforamtion[x] = Upgraded1Images[x];
            }
            transform.GetComponent<UnityEngine.UI.Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }
         if (PlayerPrefs.GetInt(GameConstants.pooriUpgraded + "2", 0) == 1)
        {
            for (int x = 0; x < imagesTransforamtion.Length; x++)
            {
                imagesTransforamtion[x] = upgraded2Images[x];
            }
            transform.GetComponent<UnityEngine.UI.Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }

    }
    public override void setPriceOfItem(GameObject meat)
    {
        // Writes the price onto the given object's Poori component, which need not be this one.
        meat.GetComponent<Poori>().priceOfItem = ItemsEconomy.instance.PRICE_OF_POORI;
    }
    private void Update()
    {
    }
}
