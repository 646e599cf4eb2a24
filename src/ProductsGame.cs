using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The product ids the serving code and the customers' orders share, and the sprites a customer's
/// order bubble draws. Lives across scene loads and is reached through instance.
/// A single item's id is its name. A plate's id is its dish and the names put on it, in the order
/// they were put (the plate's own nameOfItem, then each item's TappingItems.nameOfItem), so a plate
/// assembled as an order asks gives that order's id.
/// The names the scenes give: plates PattyPlate, FishPlate, ShashlikPlate, ChiniesRicePlate,
/// DosaPlate, PooriPlate, JalaibiPlate, PrathaPlate; cooked items Patty, Fish, Shashlik,
/// ChiniesRice, Dosa, Poori, Bhaji, Jalaibi, Pratha, Kabab, ShawarmaBread, ShawarmaMeat, MandiRice,
/// MandiMeat; buns V-T and V-P (set by Bun); add-ons Tomato (AdOn1), Lettuce (AdOn2), Ketchup
/// (AdOn3), Sauce (AdOn4), OnionSalad (AdOn1_1), RiceSauce (AdOn2_1), BBQSauce (AdOn3_1), RiceSalad
/// (AdOn4_1), DosaSalad (AdOn1_2), PooriSauce (AdOn2_2), DosaSauce (AdOn3_2), PooriSalad (AdOn4_2),
/// Kheer (AdOn1_3), PrathaSalad (AdOn2_3), GulabJaman (AdOn3_3), PrathaSauce (AdOn4_3),
/// ShawarmaSauce (AdOn1_4), MandiSalad (AdOn2_4), ShawarmaFries (AdOn3_4 and AdOn4_5), MandiSauce
/// (AdOn4_4).
/// </summary>
public class ProductsGame : MonoBehaviour
{
	public static ProductsGame instance;

	[Header("Order Sprites")]
	public Sprite SteakSprite;
	public Sprite Mix_Vegi_Sprite;
	public Sprite kitchupSprite;
	public Sprite fishPlateSprite;
	public Sprite fishSprite;
	public Sprite fries_L_Sprite;
	public Sprite Rice_S_Sprite;
	public Sprite cakeSprite;
	public Sprite juiceSprite;
	public Sprite shashlikSprite;
	public Sprite onion_Salad_Sprite;
	public Sprite bbqSauceSprite;
	public Sprite chinies_Rice_Sprite;
	public Sprite chinies_Rice_Sauce_Sprite;
	public Sprite chinies_Rice_Salad_Sprite;
	public Sprite pieSprite;
	public Sprite sodaSprite;
	public Sprite dosa;
	public Sprite dosaSalad;
	public Sprite dosaSauce;
	public Sprite poori;
	public Sprite pooriBhaji;
	public Sprite pooriSauce;
	public Sprite pooriSalad;
	public Sprite golGappy;
	public Sprite lassiGlass;
	public Sprite jalaibi;
	public Sprite kheer;
	public Sprite gulabJaman;
	public Sprite pratha;
	public Sprite kabab;
	public Sprite prathaSauce;
	public Sprite prathaSalad;
	public Sprite nan;
	public Sprite sugerCaneJuiceGlass;
	public Sprite shawarmaBread;
	public Sprite shawarmaMeat;
	public Sprite shawarmaSouce;
	public Sprite shawarmaFries;
	public Sprite mandiRice;
	public Sprite mandiMeat;
	public Sprite mandiSalad;
	public Sprite mandiSouce;
	public Sprite hummus;

	// The sprite of each name a bubble draws; names without one (most plates, the buns) are not
	// drawn.
	Dictionary<string, Sprite> spritesOfIngridients = new Dictionary<string, Sprite>();

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
		else
		{
			Destroy(gameObject);
			return;
		}
		DontDestroyOnLoad(gameObject);
		loadSprites();
	}

	/// <summary>
	/// Takes up the sprite fields, which the *Upgrade classes change for the tier bought.
	/// </summary>
	public void loadSprites()
	{
		spritesOfIngridients.Clear();
		spritesOfIngridients.Add("Patty", SteakSprite);
		spritesOfIngridients.Add("Tomato", Mix_Vegi_Sprite);
		spritesOfIngridients.Add("Ketchup", kitchupSprite);
		spritesOfIngridients.Add("FishPlate", fishPlateSprite);
		spritesOfIngridients.Add("Fish", fishSprite);
		spritesOfIngridients.Add("Lettuce", fries_L_Sprite);
		spritesOfIngridients.Add("Sauce", Rice_S_Sprite);
		spritesOfIngridients.Add(cake_ID(), cakeSprite);
		spritesOfIngridients.Add(glass_ID(), juiceSprite);
		spritesOfIngridients.Add("Shashlik", shashlikSprite);
		spritesOfIngridients.Add("OnionSalad", onion_Salad_Sprite);
		spritesOfIngridients.Add("BBQSauce", bbqSauceSprite);
		spritesOfIngridients.Add("ChiniesRice", chinies_Rice_Sprite);
		spritesOfIngridients.Add("RiceSauce", chinies_Rice_Sauce_Sprite);
		spritesOfIngridients.Add("RiceSalad", chinies_Rice_Salad_Sprite);
		spritesOfIngridients.Add(pie_ID(), pieSprite);
		spritesOfIngridients.Add(glass_Soda_ID(), sodaSprite);
		spritesOfIngridients.Add("Dosa", dosa);
		spritesOfIngridients.Add("DosaSalad", dosaSalad);
		spritesOfIngridients.Add("DosaSauce", dosaSauce);
		spritesOfIngridients.Add("Poori", poori);
		spritesOfIngridients.Add("Bhaji", pooriBhaji);
		spritesOfIngridients.Add("PooriSauce", pooriSauce);
		spritesOfIngridients.Add("PooriSalad", pooriSalad);
		spritesOfIngridients.Add(golGappy_ID(), golGappy);
		spritesOfIngridients.Add(glass_Lassi_ID(), lassiGlass);
		spritesOfIngridients.Add("Jalaibi", jalaibi);
		spritesOfIngridients.Add("Kheer", kheer);
		spritesOfIngridients.Add("GulabJaman", gulabJaman);
		spritesOfIngridients.Add("Pratha", pratha);
		spritesOfIngridients.Add("Kabab", kabab);
		spritesOfIngridients.Add("PrathaSauce", prathaSauce);
		spritesOfIngridients.Add("PrathaSalad", prathaSalad);
		spritesOfIngridients.Add(nan_ID(), nan);
		spritesOfIngridients.Add(glass_Suger_Can_ID(), sugerCaneJuiceGlass);
		spritesOfIngridients.Add("ShawarmaBread", shawarmaBread);
		spritesOfIngridients.Add("ShawarmaMeat", shawarmaMeat);
		spritesOfIngridients.Add("ShawarmaSauce", shawarmaSouce);
		spritesOfIngridients.Add("ShawarmaFries", shawarmaFries);
		spritesOfIngridients.Add("MandiRice", mandiRice);
		spritesOfIngridients.Add("MandiMeat", mandiMeat);
		spritesOfIngridients.Add("MandiSalad", mandiSalad);
		spritesOfIngridients.Add("MandiSauce", mandiSouce);
		spritesOfIngridients.Add(hummus_ID(), hummus);
	}

	#region Single Items
	public string cake_ID()
	{
		return "Cake";
	}

	public string coffee_ID()
	{
		return "Coffee";
	}

	public string glass_Lassi_ID()
	{
		return "Lassi";
	}

	public string glass_Soda_ID()
	{
		return "Soda";
	}

	public string glass_Suger_Can_ID()
	{
		return "SugerCaneJuice";
	}

	/// <summary>
	/// The jug juicer's glass (Glass, priced PRICE_OF_COLD_DRINK): the id a filled glass serves
	/// with, as Glass_Soda serves with glass_Soda_ID.
	/// </summary>
	public string glass_ID()
	{
		return "Juice";
	}

	public string golGappy_ID()
	{
		return "GolGappy";
	}

	public string hummus_ID()
	{
		return "Hummus";
	}

	public string nan_ID()
	{
		return "Nan";
	}

	public string pie_ID()
	{
		return "Pie";
	}
	#endregion

	#region Plates
	public string pattyComboId(List<string> orderNames)
	{
		return comboId("Patty", orderNames);
	}

	public string fishComboId(List<string> orderNames)
	{
		return comboId("Fish", orderNames);
	}

	public string shashlikComboId(List<string> orderNames)
	{
		return comboId("Shashlik", orderNames);
	}

	public string chiniesRiceComboId(List<string> orderNames)
	{
		return comboId("ChiniesRice", orderNames);
	}

	public string dosaComboId(List<string> orderNames)
	{
		return comboId("Dosa", orderNames);
	}

	public string pooriComboId(List<string> orderNames)
	{
		return comboId("Poori", orderNames);
	}

	public string jalaibiComboId(List<string> orderNames)
	{
		return comboId("Jalaibi", orderNames);
	}

	public string prathaComboId(List<string> orderNames)
	{
		return comboId("Pratha", orderNames);
	}

	public string shawarmaComboId(List<string> orderNames)
	{
		return comboId("Shawarma", orderNames);
	}

	public string mandiComboId(List<string> orderNames)
	{
		return comboId("Mandi", orderNames);
	}

	/// <summary>
	/// For example the dish Fish with FishPlate, Fish, V-P and Lettuce gives
	/// "Fish:FishPlate+Fish+V-P+Lettuce".
	/// </summary>
	string comboId(string dish, List<string> orderNames)
	{
		return dish + ":" + string.Join("+", orderNames);
	}
	#endregion

	/// <summary>
	/// The names an order bubble draws for an order id, in the order they are put on the plate; a
	/// single item draws itself.
	/// </summary>
	public List<string> getIngridientsList(string orderId)
	{
		List<string> ingridients = new List<string>();
		int dishEnd = orderId.IndexOf(':');
		if (dishEnd < 0)
		{
			ingridients.Add(orderId);
			return ingridients;
		}
		string[] names = orderId.Substring(dishEnd + 1).Split('+');
		for (int i = 0; i < names.Length; i++)
		{
			if (spritesOfIngridients.ContainsKey(names[i]))
			{
				ingridients.Add(names[i]);
			}
		}
		return ingridients;
	}

	public Sprite getSprite(string ingredientId)
	{
		Sprite sprite;
		spritesOfIngridients.TryGetValue(ingredientId, out sprite);
		return sprite;
	}
}
