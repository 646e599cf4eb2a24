/*
 * Picks the meat's raw sprite, its transformation sprites and its plate sprite from the saved
 * upgrade flags, and takes its price from the economy table. Checks run from lowest to highest
 * upgrade, so a higher upgrade that is set overrides a lower one.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShawarmaMeat : CookingItem
{
    public bool isBreadPlaced;

    #region upgradeItems
    public override void upgradeItem()
    {
        // Starts from upgrade level 0. The loop bound is imagesTransforamtion.Length, so each
        // upgrade sprite array must be at least that long.
        for(int i=0;i<imagesTransforamtion.Length;i++)
        {
            imagesTransforamtion[i]=Upgraded0mages[i];
        }
        transform.GetComponent<Image>().sprite=cookingItemRawImages[0];
          plateCookingItemImage = cookingItemPlate[0];
        if (PlayerPrefs.GetInt(GameConstants.ShawarmaMeatUpgraded + 1, 0) == 1)
        {
            for(int i=0;i<imagesTransforamtion.Length;i++)
            {
                imagesTransforamtion[i]=Upgraded1Images[i];
            }
            transform.GetComponent<Image>().sprite=cookingItemRawImages[1];
        }
         
         if (PlayerPrefs.GetInt(GameConstants.ShawarmaMeatUpgraded + 2, 0) == 1)
         {
            for(int i=0;i<imagesTransforamtion.Length;i++)
            {
                imagesTransforamtion[i]=upgraded2Images[i];
            }
            transform.GetComponent<Image>().sprite=cookingItemRawImages[2];
         }

         // The plate sprite follows the bread-upgrade keys, not the meat keys, and upgrade 2 wins
         // over upgrade 1.
         if (PlayerPrefs.GetInt(GameConstants.ShawarmaMeatwithbreadUpgraded + 1, 0) == 1)
         {
             plateCookingItemImage = cookingItemPlate[1];
         }
         if (PlayerPrefs.GetInt(GameConstants.ShawarmaMeatwithbreadUpgraded + 2, 0) == 1)
         {
             plateCookingItemImage = cookingItemPlate[2];
         }
    }
    #endregion
    public override void setPriceOfItem(GameObject meat)
    {
        // Writes the price onto the meat that is passed in, not onto this instance.
        meat.GetComponent<ShawarmaMeat>().priceOfItem = ItemsEconomy.instance.PRICE_OF_SHAWARMA_MEAT;
        
    }

    // Update is called once per frame
    void Update()
    {

    }
}
