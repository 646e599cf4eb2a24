/*
 * Fish version of CookingItem: it picks its image set, raw sprite and plated sprite from the fish
 * upgrade flags in PlayerPrefs, and prices each new copy from ItemsEconomy.PRICE_OF_FISH. The
 * touch overrides only defer to the base class.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Fish : CookingItem
{
	


	// Use this for initialization
	void Start()
	{
	
	}

	public override void upgradeItem()
	{
		
		// The base set is copied first, then tier 1 and tier 2 overwrite it in turn, so the
		// highest set flag wins. Each copy runs imagesTransforamtion.Length times, so every
		// upgrade array needs at least that many sprites.
		for (int i = 0; i < imagesTransforamtion.Length; i++)
		{
			imagesTransforamtion[i] = Upgraded0mages[i];
		}

		transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
		plateCookingItemImage = cookingItemPlate[0];
		if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "1", 0) == 1)
		{

			for (int i = 0; i < imagesTransforamtion.Length; i++)
			{
				imagesTransforamtion[i] = Upgraded1Images[i];
			}

			transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
			plateCookingItemImage = cookingItemPlate[1];
		}

		if (PlayerPrefs.GetInt(GameConstants.meatFishUpgraded + "2", 0) == 1)
		{
			for (int i = 0; i < imagesTransforamtion.Length; i++)
			{
				imagesTransforamtion[i] = upgraded2Images[i];
			}

			transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
			plateCookingItemImage = cookingItemPlate[2];
			// Only the tier-2 look asks the manager to change the plate image.
			cookingItemManager.changePLateImage();

		}
	}

	public override void setPriceOfItem(GameObject meat)
	{
		// Written on the clone passed in, which must carry a Fish component.
		meat.GetComponent<Fish>().priceOfItem = ItemsEconomy.instance.PRICE_OF_FISH;

	}


	
	public override void disableTouch()
	{
		base.disableTouch();
	}

	public override void enaableTouch()
	{
		base.enaableTouch();
	}

	void Update()
	{
	}

	
}
