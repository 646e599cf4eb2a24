/*
 * Sets a rice cooking item's sprites to match its upgrade level saved in PlayerPrefs, and writes
 * the economy price onto a given item. upgradeItem applies the level-0 sprites first and then lets
 * each later saved level overwrite them, so the highest level whose flag is set decides the look.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ChiniesRice : CookingItem
{
    // Start is called before the first frame update
    void Start()
    {

    }

    public override void upgradeItem()
    {
        // Each copy loop runs over the length of imagesTransforamtion, so every upgrade array must
        // hold at least that many sprites or indexing throws.
        for (int i = 0; i < imagesTransforamtion.Length; i++)
        {
            imagesTransforamtion[i] = Upgraded0mages[i];
        }

        this.transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
        plateCookingItemImage = cookingItemPlate[0];

        // The keys are the shared prefix plus "1" or "2". Both checks run in order, so when both
        // flags are 1 the level-2 sprites win.
        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "1", 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = Upgraded1Images[i];
            }
            this.transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
            plateCookingItemImage = cookingItemPlate[1];
        }

        if (PlayerPrefs.GetInt(GameConstants.chiniesRiceUpgraded + "2", 0) == 1)
        {
            for (int i = 0; i < imagesTransforamtion.Length; i++)
            {
                imagesTransforamtion[i] = upgraded2Images[i];
            }
            this.transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
            plateCookingItemImage = cookingItemPlate[2];
        }

    }

    public override void setPriceOfItem(GameObject meat)
    {
        // The price goes onto the ChiniesRice component of the passed object, not onto this one,
        // so that object must carry the component.
        meat.GetComponent<ChiniesRice>().priceOfItem = ItemsEconomy.instance.PRICE_OF_CHINIES_RICE;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
