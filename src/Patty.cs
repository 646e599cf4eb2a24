using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The raw patty: cooked on a PattyStove, plated on a PattyPlate. Its sprites follow the
/// meatPattyUpgraded tiers, the highest owned tier winning.
/// </summary>
public class Patty : CookingItem
{
	public override void upgradeItem()
	{
		for (int i = 0; i < imagesTransforamtion.Length; i++)
		{
			imagesTransforamtion[i] = Upgraded0mages[i];
		}

		transform.GetComponent<Image>().sprite = cookingItemRawImages[0];
		plateCookingItemImage = cookingItemPlate[0];
		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "1", 0) == 1)
		{
			for (int i = 0; i < imagesTransforamtion.Length; i++)
			{
				imagesTransforamtion[i] = Upgraded1Images[i];
			}

			transform.GetComponent<Image>().sprite = cookingItemRawImages[1];
			plateCookingItemImage = cookingItemPlate[1];
		}

		if (PlayerPrefs.GetInt(GameConstants.meatPattyUpgraded + "2", 0) == 1)
		{
			for (int i = 0; i < imagesTransforamtion.Length; i++)
			{
				imagesTransforamtion[i] = upgraded2Images[i];
			}

			transform.GetComponent<Image>().sprite = cookingItemRawImages[2];
			plateCookingItemImage = cookingItemPlate[2];
		}
	}

	public override void setPriceOfItem(GameObject meat)
	{
		meat.GetComponent<Patty>().priceOfItem = ItemsEconomy.instance.PRICE_OF_PATTY;
	}
}
