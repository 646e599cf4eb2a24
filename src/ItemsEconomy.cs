using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's wallet, the prices and timers every kitchen reads, and the data of the level about
/// to be played. Lives across scene loads and is reached through instance.
/// The wallet totals are kept in PlayerPrefs; assigning a SET_GET_TOTAL_* property adds the value
/// given to the saved total, and SUBTRACT_TOTAL_* takes it away.
/// The *Upgrade classes save only a flag per bought tier and change the value in memory, so Awake
/// starts every price and timer from its base value and counts each saved tier in again.
/// </summary>
public class ItemsEconomy : MonoBehaviour
{
	public static ItemsEconomy instance;

	// Saved totals; gems use the key GameManager also reads directly.
	const string totalCoins = "totalCoins";
	const string totalEnergy = "totalEnergy";
	const string totalCupCakes = "totalCupCakes";
	const string totalBoostNoBurn = "totalBoostNoBurn";
	const string totalBoostInstantCook = "totalBoostInstantCook";
	const string totalBoostNoCustomerAngry = "totalBoostNoCustomerAngry";
	const string totalBoostDoubleCoins = "totalBoostDoubleCoins";
	const string totalBoostAutoServeCustomer = "totalBoostAutoServeCustomer";

	[Header("Prices")]
	public int PRICE_OF_BBQ_SAUCE;
	public int PRICE_OF_BHAJI;
	public int PRICE_OF_CAKE;
	public int PRICE_OF_CHINIES_RICE;
	public int PRICE_OF_CHINIES_RICE_SALAD;
	public int PRICE_OF_CHINIES_RICE_SAUCE;
	public int PRICE_OF_COFFEE;
	public int PRICE_OF_COLD_DRINK;
	public int PRICE_OF_DOSA;
	public int PRICE_OF_DOSA_SALAD;
	public int PRICE_OF_DOSA_SAUCE;
	public int PRICE_OF_FISH;
	public int PRICE_OF_FRIES;
	public int PRICE_OF_GOL_GAPPY;
	public int PRICE_OF_GULAB_JAMAN;
	public int PRICE_OF_HOT_DOG;
	public int PRICE_OF_HUMMUS;
	public int PRICE_OF_JALAIBI;
	public int PRICE_OF_JUICE_SUGER_CANE;
	public int PRICE_OF_KABAB;
	public int PRICE_OF_KHEER;
	public int PRICE_OF_KITCHUP;
	public int PRICE_OF_LASSI_GLASS;
	public int PRICE_OF_MANDI_MEAT;
	public int PRICE_OF_MANDI_RICE;
	public int PRICE_OF_MANDI_SALAD;
	public int PRICE_OF_MANDI_SAUCE;
	public int PRICE_OF_NAN;
	public int PRICE_OF_ONION_MIX_SALAD;
	public int PRICE_OF_PATTY;
	public int PRICE_OF_PATTY_BUN;
	public int PRICE_OF_PIE;
	public int PRICE_OF_POORI;
	public int PRICE_OF_POORI_SALAD;
	public int PRICE_OF_POORI_SAUCE;
	public int PRICE_OF_PRATHA;
	public int PRICE_OF_PRATHA_SALAD;
	public int PRICE_OF_PRATHA_SAUCE;
	public int PRICE_OF_SAUCE;
	public int PRICE_OF_SHASHLIK;
	public int PRICE_OF_SHAWARMA_BREAD;
	public int PRICE_OF_SHAWARMA_FRIES;
	public int PRICE_OF_SHAWARMA_MEAT;
	public int PRICE_OF_SHAWARMA_SAUCE;
	public int PRICE_OF_SODA_COLD_DRINK;
	public int PRICE_OF_VEGITABLE_LETTUCE_SALAD;
	public int PRICE_OF_VEGITABLE_TOMATO_SALAD;

	[Header("Timers")]
	public int TIMER_OF_COOKING_BHAJI_STOVE;
	public int TIMER_OF_COOKING_CHINIES_RICE_STOVE;
	public int TIMER_OF_COOKING_DOSA_STOVE;
	public int TIMER_OF_COOKING_FISH_STOVE;
	public int TIMER_OF_COOKING_JALAIBI_STOVE;
	public int TIMER_OF_COOKING_KABAB_STOVE;
	public int TIMER_OF_COOKING_MANDI_MEAT_STOVE;
	public int TIMER_OF_COOKING_PATTY_STOVE;
	public int TIMER_OF_COOKING_POORI_STOVE;
	public int TIMER_OF_COOKING_PRATHA_STOVE;
	public int TIMER_OF_COOKING_RICE_STOVE;
	public int TIMER_OF_COOKING_SHASHLIK_STOVE;
	public int TIMER_OF_COOKING_SHAWARMA_STOVE;
	public int TIMER_OF_COOKING_SHAWARMA_MEAT_STOVE;
	public int TIMER_OF_BURNING_BHAJI_STOVE;
	public int TIMER_OF_BURNING_CHINIES_RICE_STOVE;
	public int TIMER_OF_BURNING_DOSA_STOVE;
	public int TIMER_OF_BURNING_FISH_STOVE;
	public int TIMER_OF_BURNING_JALAIBI_STOVE;
	public int TIMER_OF_BURNING_KABAB_STOVE;
	public int TIMER_OF_BURNING_MANDI_MEAT_STOVE;
	public int TIMER_OF_BURNING_PATTY_STOVE;
	public int TIMER_OF_BURNING_POORI_STOVE;
	public int TIMER_OF_BURNING_PRATHA_STOVE;
	public int TIMER_OF_BURNIG_RICE_STOVE;
	public int TIMER_OF_BURNING_SHASHLIK_STOVE;
	public int TIMER_OF_BURNING_SHAWARMA_STOVE;
	public int TIMER_OF_BURNING_SHAWARMA_MEAT_STOVE;
	public int TIMER_OF_CAKE_MAKING;
	public int TIMER_OF_CHATTI_LASSI;
	public int TIMER_OF_COFFEE_MACHINE;
	public int TIMER_OF_FRYER;
	public int TIMER_OF_GOL_GAPPY_MAKING;
	public int TIMER_OF_HUMMUS;
	public int TIMER_OF_ICE_CREAM;
	public int TIMER_OF_JUICE_SUGER_CANE_MACHINE;
	public int TIMER_OF_JUICER;
	public int TIMER_OF_PIE_MAKING;
	public int TIMER_OF_SODA_MACHINE;
	public int TIMER_OF_TANDOOR;

	[Header("Level Data")]
	public int levelNumber;
	/// <summary>
	/// Counted from 0: the map's sub-level 1 is 0 here. GameManager starts the tutorial on 0, and
	/// GameComplete stores subLevelNumber + 1 as the sub-levels done.
	/// </summary>
	public int subLevelNumber;
	public int gpNumber;
	public int targetTime;
	public int targetDishes;
	public int targetThumbsUp;
	public int targetCoins;
	public int targetKeys;
	public int targetCustomerTime;
	public int totalCustomerOfLevel;
	public int sideTarget;
	public int[] unlockItemNumbers = new int[0];
	public List<List<string>> levelDataList = new List<List<string>>();

	[Header("Side Targets")]
	// A level whose sideTarget equals one of these fails when that thing happens; 0 means none.
	public int burnStatusNumber = 1;
	public int binStatusNumber = 2;
	public int customerAngryStatusNumber = 3;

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
		setPricesAndTimers();
	}

	#region Wallet
	public int SET_GET_TOTAL_COINS_OF_GAME
	{
		get { return PlayerPrefs.GetInt(totalCoins, 0); }
		set { PlayerPrefs.SetInt(totalCoins, SET_GET_TOTAL_COINS_OF_GAME + value); }
	}

	public int SET_GET_TOTAL_GEMS_OF_GAME
	{
		get { return PlayerPrefs.GetInt(GameConstants.totalGems, 0); }
		set { PlayerPrefs.SetInt(GameConstants.totalGems, SET_GET_TOTAL_GEMS_OF_GAME + value); }
	}

	public int SET_GET_TOTAL_ENERGY_OF_GAME
	{
		get { return PlayerPrefs.GetInt(totalEnergy, 0); }
		set { PlayerPrefs.SetInt(totalEnergy, SET_GET_TOTAL_ENERGY_OF_GAME + value); }
	}

	public int SET_GET_TOTAL_CUPCAKE_OF_GAME
	{
		get { return PlayerPrefs.GetInt(totalCupCakes, 0); }
		set { PlayerPrefs.SetInt(totalCupCakes, SET_GET_TOTAL_CUPCAKE_OF_GAME + value); }
	}

	public int SET_GET_TOTAL_BOOST_NO_BURN
	{
		get { return PlayerPrefs.GetInt(totalBoostNoBurn, 0); }
		set { PlayerPrefs.SetInt(totalBoostNoBurn, SET_GET_TOTAL_BOOST_NO_BURN + value); }
	}

	public int SET_GET_TOTAL_BOOST_INSTANT_COOK
	{
		get { return PlayerPrefs.GetInt(totalBoostInstantCook, 0); }
		set { PlayerPrefs.SetInt(totalBoostInstantCook, SET_GET_TOTAL_BOOST_INSTANT_COOK + value); }
	}

	public int SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY
	{
		get { return PlayerPrefs.GetInt(totalBoostNoCustomerAngry, 0); }
		set { PlayerPrefs.SetInt(totalBoostNoCustomerAngry, SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY + value); }
	}

	public int SET_GET_TOTAL_BOOST_DOUBLE_COINS
	{
		get { return PlayerPrefs.GetInt(totalBoostDoubleCoins, 0); }
		set { PlayerPrefs.SetInt(totalBoostDoubleCoins, SET_GET_TOTAL_BOOST_DOUBLE_COINS + value); }
	}

	public int SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER
	{
		get { return PlayerPrefs.GetInt(totalBoostAutoServeCustomer, 0); }
		set { PlayerPrefs.SetInt(totalBoostAutoServeCustomer, SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER + value); }
	}

	public void SUBTRACT_TOTAL_COINS_OF_GAME(int amount)
	{
		PlayerPrefs.SetInt(totalCoins, SET_GET_TOTAL_COINS_OF_GAME - amount);
	}

	public void SUBTRACT_TOTAL_GEMS_OF_GAME(int amount)
	{
		PlayerPrefs.SetInt(GameConstants.totalGems, SET_GET_TOTAL_GEMS_OF_GAME - amount);
	}

	public void SUBTRACT_TOTAL_ENERGY_OF_GAME(int amount)
	{
		PlayerPrefs.SetInt(totalEnergy, SET_GET_TOTAL_ENERGY_OF_GAME - amount);
	}

	public void SUBTRACT_TOTAL_CUPCAKE_OF_GAME(int amount)
	{
		PlayerPrefs.SetInt(totalCupCakes, SET_GET_TOTAL_CUPCAKE_OF_GAME - amount);
	}

	public void SUBTRACT_TOTAL_BOOST_NO_BURN(int amount)
	{
		PlayerPrefs.SetInt(totalBoostNoBurn, SET_GET_TOTAL_BOOST_NO_BURN - amount);
	}

	public void SUBTRACT_TOTAL_BOOST_INSTANT_COOK(int amount)
	{
		PlayerPrefs.SetInt(totalBoostInstantCook, SET_GET_TOTAL_BOOST_INSTANT_COOK - amount);
	}

	public void SUBTRACT_TOTAL_BOOST_NO_CUSTOMER_ANGRY(int amount)
	{
		PlayerPrefs.SetInt(totalBoostNoCustomerAngry, SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY - amount);
	}

	public void SUBTRACT_TOTAL_BOOST_DOUBLE_COINS(int amount)
	{
		PlayerPrefs.SetInt(totalBoostDoubleCoins, SET_GET_TOTAL_BOOST_DOUBLE_COINS - amount);
	}

	public void SUBTRACT_TOTAL_BOOST_AUTO_SERVE_CUSTOMER(int amount)
	{
		PlayerPrefs.SetInt(totalBoostAutoServeCustomer, SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER - amount);
	}

	/// <summary>
	/// The keys the player holds: Level.playAnimations adds one to keyValue per level whose key
	/// was won.
	/// </summary>
	public int GET_KEYS
	{
		get { return PlayerPrefs.GetInt(GameConstants.keyValue, 0); }
	}

	/// <summary>
	/// The reward of the level-end video. 2 means the coins of the level are doubled; a level that
	/// earned fewer than 25 coins gets a flat 50 instead.
	/// </summary>
	public int coinsForWatchVideo(int currentCoins)
	{
		if (currentCoins >= 25)
		{
			return 2;
		}
		return 50;
	}
	#endregion

	#region Prices and Timers
	/// <summary>
	/// Base values first, then every tier whose flag the *Upgrade classes saved, with the effect per
	/// tier each class states (prices +effectFactor, cooking -effectFactor, burning
	/// +effectFactor + 2, ice cream -2).
	/// </summary>
	void setPricesAndTimers()
	{
		PRICE_OF_BBQ_SAUCE = 5 + tiers(GameConstants.unlockBBQSauce, 1, 1);
		PRICE_OF_BHAJI = 10 + tiers(GameConstants.bhajiUpgraded, 2, 4);
		PRICE_OF_CAKE = 12 + tiers(GameConstants.coinsUpgraded + GameConstants.upgradeCakeMaker, 2, 2);
		PRICE_OF_CHINIES_RICE = 10 + tiers(GameConstants.chiniesRiceUpgraded, 2, 2);
		PRICE_OF_CHINIES_RICE_SALAD = 5 + tiers(GameConstants.unlockChinies_Rice_Salad, 1, 1);
		PRICE_OF_CHINIES_RICE_SAUCE = 5 + tiers(GameConstants.unlockChiniesRiceSauce, 1, 1);
		PRICE_OF_COFFEE = 8;
		PRICE_OF_COLD_DRINK = 8 + tiers(GameConstants.coinsUpgraded + GameConstants.unlockJuiceGlasses, 2, 2);
		PRICE_OF_DOSA = 20 + tiers(GameConstants.dosaUpgraded, 2, 2);
		PRICE_OF_DOSA_SALAD = 12 + tiers(GameConstants.upgradeDosaSalad, 2, 4);
		PRICE_OF_DOSA_SAUCE = 5 + tiers(GameConstants.unlockDosaSauce, 4, 2);
		PRICE_OF_FISH = 10 + tiers(GameConstants.meatFishUpgraded, 2, 2);
		PRICE_OF_FRIES = 8;
		PRICE_OF_GOL_GAPPY = 10 + tiers(GameConstants.coinsUpgraded + GameConstants.upgradeGolGappyMaker, 4, 4);
		PRICE_OF_GULAB_JAMAN = 10 + tiers(GameConstants.unlockGulabJaman, 4, 2);
		PRICE_OF_HOT_DOG = 5;
		PRICE_OF_HUMMUS = 12 + tiers(GameConstants.coinsUpgraded + GameConstants.upgradeHummusMaking, 2, 2);
		PRICE_OF_JALAIBI = 10 + tiers(GameConstants.jalaibiUpgraded, 2, 2);
		PRICE_OF_JUICE_SUGER_CANE = 10 + tiers(GameConstants.coinsUpgraded + GameConstants.unlockJuice_Suger_Cane_Glasses, 4, 4);
		PRICE_OF_KABAB = 10 + tiers(GameConstants.kababUpgraded, 2, 4);
		PRICE_OF_KHEER = 12 + tiers(GameConstants.upgradeKheer, 2, 4);
		PRICE_OF_KITCHUP = 5 + tiers(GameConstants.unlockKitchup, 1, 1);
		PRICE_OF_LASSI_GLASS = 10 + tiers(GameConstants.coinsUpgraded + GameConstants.unlockLassiGlasses, 4, 4);
		PRICE_OF_MANDI_MEAT = 15 + tiers(GameConstants.mandiMeatUpgraded, 2, 2);
		PRICE_OF_MANDI_RICE = 10 + tiers(GameConstants.mandiRiceUpgraded, 2, 2);
		PRICE_OF_MANDI_SALAD = 5 + tiers(GameConstants.upgradeMandiSalad, 1, 1);
		PRICE_OF_MANDI_SAUCE = 5 + tiers(GameConstants.upgradeMandiSauce, 1, 1);
		PRICE_OF_NAN = 20 + tiers(GameConstants.coinsUpgraded + GameConstants.upgradeTandoor, 4, 4);
		PRICE_OF_ONION_MIX_SALAD = 5 + tiers(GameConstants.unlockOnionSalad, 1, 1);
		PRICE_OF_PATTY = 10 + tiers(GameConstants.meatPattyUpgraded, 2, 2);
		PRICE_OF_PATTY_BUN = 5;
		PRICE_OF_PIE = 12 + tiers(GameConstants.coinsUpgraded + GameConstants.upgradePieMaker, 2, 2);
		PRICE_OF_POORI = 10 + tiers(GameConstants.pooriUpgraded, 4, 4);
		PRICE_OF_POORI_SALAD = 5 + tiers(GameConstants.upgradePooriSald, 2, 4);
		PRICE_OF_POORI_SAUCE = 5 + tiers(GameConstants.upgradePooriSauce, 4, 2);
		PRICE_OF_PRATHA = 20 + tiers(GameConstants.prathaUpgraded, 4, 4);
		PRICE_OF_PRATHA_SALAD = 16 + tiers(GameConstants.upgradePrathaSald, 2, 4);
		PRICE_OF_PRATHA_SAUCE = 12 + tiers(GameConstants.upgradePrathaSauce, 4, 2);
		PRICE_OF_SAUCE = 5 + tiers(GameConstants.unlockSauce, 1, 1);
		PRICE_OF_SHASHLIK = 10 + tiers(GameConstants.meatShashlikUpgraded, 2, 2);
		PRICE_OF_SHAWARMA_BREAD = 10 + tiers(GameConstants.shawarmaBreadUpgraded, 2, 2);
		PRICE_OF_SHAWARMA_FRIES = 10 + tiers(GameConstants.unlockShawarmaFries, 2, 4);
		PRICE_OF_SHAWARMA_MEAT = 10 + tiers(GameConstants.ShawarmaMeatUpgraded, 2, 2);
		PRICE_OF_SHAWARMA_SAUCE = 6 + tiers(GameConstants.upgradeShawarmaSauce, 2, 4);
		PRICE_OF_SODA_COLD_DRINK = 8 + tiers(GameConstants.coinsUpgraded + GameConstants.unlockSodaGlasses, 2, 2);
		PRICE_OF_VEGITABLE_LETTUCE_SALAD = 5 + tiers(GameConstants.unlockLettuce, 1, 1);
		PRICE_OF_VEGITABLE_TOMATO_SALAD = 5 + tiers(GameConstants.unlockTomato, 1, 1);

		TIMER_OF_COOKING_BHAJI_STOVE = 6 - tiers(GameConstants.unlockBhajiStoves, 1, 1);
		TIMER_OF_BURNING_BHAJI_STOVE = 9 + tiers(GameConstants.unlockBhajiStoves, 3, 3);
		TIMER_OF_COOKING_CHINIES_RICE_STOVE = 8 - tiers(GameConstants.unlock_Chinies_Rice_Stoves, 1, 1);
		TIMER_OF_BURNING_CHINIES_RICE_STOVE = 10 + tiers(GameConstants.unlock_Chinies_Rice_Stoves, 3, 3);
		TIMER_OF_COOKING_DOSA_STOVE = 7 - tiers(GameConstants.unlockDosaStoves, 1, 1);
		TIMER_OF_BURNING_DOSA_STOVE = 10 + tiers(GameConstants.unlockDosaStoves, 3, 3);
		TIMER_OF_COOKING_FISH_STOVE = 8 - tiers(GameConstants.unlockFishStoves, 1, 1);
		TIMER_OF_BURNING_FISH_STOVE = 10 + tiers(GameConstants.unlockFishStoves, 3, 3);
		TIMER_OF_COOKING_JALAIBI_STOVE = 6 - tiers(GameConstants.unlockJalaibiStove, 1, 1);
		TIMER_OF_BURNING_JALAIBI_STOVE = 9 + tiers(GameConstants.unlockJalaibiStove, 3, 3);
		TIMER_OF_COOKING_KABAB_STOVE = 8 - tiers(GameConstants.unlockKababStoves, 1, 1);
		TIMER_OF_BURNING_KABAB_STOVE = 10 + tiers(GameConstants.unlockKababStoves, 3, 3);
		TIMER_OF_COOKING_MANDI_MEAT_STOVE = 8 - tiers(GameConstants.unlockMandiMeatStoves, 1, 1);
		TIMER_OF_BURNING_MANDI_MEAT_STOVE = 10 + tiers(GameConstants.unlockMandiMeatStoves, 3, 3);
		TIMER_OF_COOKING_PATTY_STOVE = 8 - tiers(GameConstants.unlockPattyStoves, 1, 1);
		TIMER_OF_BURNING_PATTY_STOVE = 10 + tiers(GameConstants.unlockPattyStoves, 3, 3);
		TIMER_OF_COOKING_POORI_STOVE = 5 - tiers(GameConstants.unlockPooriStove, 1, 1);
		TIMER_OF_BURNING_POORI_STOVE = 8 + tiers(GameConstants.unlockPooriStove, 3, 3);
		TIMER_OF_COOKING_PRATHA_STOVE = 6 - tiers(GameConstants.unlockPrathaStove, 1, 1);
		TIMER_OF_BURNING_PRATHA_STOVE = 9 + tiers(GameConstants.unlockPrathaStove, 3, 3);
		TIMER_OF_COOKING_RICE_STOVE = 8 - tiers(GameConstants.unlockRiceCookerStove, 1, 1);
		TIMER_OF_BURNIG_RICE_STOVE = 10 + tiers(GameConstants.unlockRiceCookerStove, 3, 3);
		TIMER_OF_COOKING_SHASHLIK_STOVE = 8 - tiers(GameConstants.unlockShashlikStoves, 1, 1);
		TIMER_OF_BURNING_SHASHLIK_STOVE = 10 + tiers(GameConstants.unlockShashlikStoves, 3, 3);
		TIMER_OF_COOKING_SHAWARMA_STOVE = 7 - tiers(GameConstants.unlockShawarmaStove, 1, 1);
		TIMER_OF_BURNING_SHAWARMA_STOVE = 10 + tiers(GameConstants.unlockShawarmaStove, 3, 3);
		TIMER_OF_COOKING_SHAWARMA_MEAT_STOVE = 8 - tiers(GameConstants.unlockShawarmaMeatStove, 1, 1);
		TIMER_OF_BURNING_SHAWARMA_MEAT_STOVE = 10 + tiers(GameConstants.unlockShawarmaMeatStove, 3, 3);
		TIMER_OF_CAKE_MAKING = 6 - tiers(GameConstants.upgradeCakeMaker, 1, 1);
		TIMER_OF_CHATTI_LASSI = 5 - tiers(GameConstants.unlockLassiGlasses, 1, 1);
		TIMER_OF_COFFEE_MACHINE = 5 - tiers(GameConstants.unlockCoffee_Cups, 1, 1);
		TIMER_OF_FRYER = 6;
		TIMER_OF_GOL_GAPPY_MAKING = 6 - tiers(GameConstants.upgradeGolGappyMaker, 1, 1);
		TIMER_OF_HUMMUS = 6 - tiers(GameConstants.upgradeHummusMaking, 1, 1);
		TIMER_OF_ICE_CREAM = 8 - tiers(GameConstants.unlockIceCreamGlasses, 2, 2, 2);
		TIMER_OF_JUICE_SUGER_CANE_MACHINE = 6 - tiers(GameConstants.unlockJuice_Suger_Cane_Glasses, 1, 1);
		TIMER_OF_JUICER = 6 - tiers(GameConstants.unlockJuiceGlasses, 1, 1);
		TIMER_OF_PIE_MAKING = 6 - tiers(GameConstants.upgradePieMaker, 1, 1);
		TIMER_OF_SODA_MACHINE = 6 - tiers(GameConstants.unlockSodaGlasses, 1, 1);
		TIMER_OF_TANDOOR = 6 - tiers(GameConstants.upgradeTandoor, 1, 1);
	}

	/// <summary>
	/// The summed effect of the bought tiers: tier n is bought when key + n holds 1, the key the
	/// *Upgrade class writes with its unlockedNumber.
	/// </summary>
	int tiers(string key, params int[] effectOfTier)
	{
		int effect = 0;
		for (int i = 0; i < effectOfTier.Length; i++)
		{
			if (PlayerPrefs.GetInt(key + (i + 1), 0) == 1)
			{
				effect += effectOfTier[i];
			}
		}
		return effect;
	}
	#endregion

	#region Level Data
	/// <summary>
	/// What a kitchen can serve: the names put on the plate first, then the add-ons that may follow
	/// in that order, each from the level that unlocks it (its upgrade's unlock level and its
	/// tutorial level). unlockItem is the add-on's index in GameManager.unlockItemsbyLevel.
	/// </summary>
	class Product
	{
		public int kitchen;
		public int fromLevel;
		public string dish;
		public string[] names;
		public string[] adOns;
		public int[] adOnLevels;
		public int[] unlockItems;

		public Product(int kitchen, int fromLevel, string dish, string[] names, string[] adOns, int[] adOnLevels, int[] unlockItems)
		{
			this.kitchen = kitchen;
			this.fromLevel = fromLevel;
			this.dish = dish;
			this.names = names;
			this.adOns = adOns;
			this.adOnLevels = adOnLevels;
			this.unlockItems = unlockItems;
		}

		public Product(int kitchen, int fromLevel, string dish) : this(kitchen, fromLevel, dish, new string[0], new string[0], new int[0], new int[0])
		{
		}
	}

	// The first product of each kitchen is the one its tutorial level (sub-level 1) starts with.
	// Add-on names and unlockItemsbyLevel indexes (-1: nothing to unlock, the buns):
	// 0 Tomato (AdOn1), 1 Lettuce (AdOn2), 2 Ketchup (AdOn3), 3 Sauce (AdOn4),
	// 4 OnionSalad (AdOn1_1), 5 RiceSauce (AdOn2_1), 6 BBQSauce (AdOn3_1), 7 RiceSalad (AdOn4_1),
	// 8 DosaSalad (AdOn1_2), 9 PooriSauce (AdOn2_2), 10 DosaSauce (AdOn3_2), 11 PooriSalad (AdOn4_2),
	// 12 Kheer (AdOn1_3), 13 PrathaSauce (AdOn4_3), 14 GulabJaman (AdOn3_3), 15 PrathaSalad (AdOn2_3),
	// 16 ShawarmaSauce (AdOn1_4), 17 ShawarmaFries (AdOn3_4, and AdOn4_5 through the fries plate),
	// 18 MandiSalad (AdOn2_4), 19 MandiSauce (AdOn4_4).
	static readonly Product[] products =
	{
		new Product(0, 1, "patty", new[] { "PattyPlate", "Patty", "V-T" }, new[] { "Tomato", "Ketchup" }, new[] { 3, 5 }, new[] { 0, 2 }),
		new Product(0, 1, "fish", new[] { "FishPlate", "Fish" }, new[] { "V-P", "Lettuce", "Sauce" }, new[] { 1, 4, 7 }, new[] { -1, 1, 3 }),
		new Product(0, 1, "cake"),
		new Product(0, 1, "glass"),
		new Product(1, 21, "shashlik", new[] { "ShashlikPlate", "Shashlik" }, new[] { "OnionSalad", "BBQSauce" }, new[] { 23, 25 }, new[] { 4, 6 }),
		new Product(1, 21, "chiniesRice", new[] { "ChiniesRicePlate", "ChiniesRice" }, new[] { "RiceSauce", "RiceSalad" }, new[] { 24, 27 }, new[] { 5, 7 }),
		new Product(1, 21, "pie"),
		new Product(1, 21, "glass_Soda"),
		new Product(2, 41, "dosa", new[] { "DosaPlate", "Dosa" }, new[] { "DosaSalad", "DosaSauce" }, new[] { 46, 50 }, new[] { 8, 10 }),
		new Product(2, 41, "poori", new[] { "PooriPlate", "Poori", "Bhaji" }, new[] { "PooriSauce", "PooriSalad" }, new[] { 47, 52 }, new[] { 9, 11 }),
		new Product(2, 41, "golGappy"),
		new Product(2, 41, "glass_Lassi"),
		new Product(3, 81, "jalaibi", new[] { "JalaibiPlate", "Jalaibi" }, new[] { "Kheer", "GulabJaman" }, new[] { 86, 90 }, new[] { 12, 14 }),
		new Product(3, 81, "pratha", new[] { "PrathaPlate", "Pratha", "Kabab" }, new[] { "PrathaSauce", "PrathaSalad" }, new[] { 87, 92 }, new[] { 13, 15 }),
		new Product(3, 81, "glass_Suger_Can"),
		new Product(3, 84, "nan"),
		new Product(4, 121, "shawarma", new[] { "ShawarmaBread", "ShawarmaMeat" }, new[] { "ShawarmaSauce", "ShawarmaFries" }, new[] { 123, 124 }, new[] { 16, 17 }),
		new Product(4, 121, "mandi", new[] { "MandiRice", "MandiMeat" }, new[] { "MandiSalad", "MandiSauce" }, new[] { 125, 127 }, new[] { 18, 19 }),
		new Product(4, 121, "hummus"),
		new Product(4, 121, "coffee"),
	};

	/// <summary>
	/// The kitchen of a level: its tutorial levels are 1, 21, 41, 81 and 121 (GameManager), and the
	/// unlock and tutorial levels of each kitchen's dishes fall in these ranges.
	/// </summary>
	int kitchenOfLevel(int level)
	{
		if (level <= 20)
		{
			return 0;
		}
		if (level <= 40)
		{
			return 1;
		}
		if (level <= 80)
		{
			return 2;
		}
		if (level <= 120)
		{
			return 3;
		}
		return 4;
	}

	/// <summary>
	/// Fills the data of a level before its kitchen loads. subLevel is the map's 1 to 3. The orders
	/// are drawn from the products the kitchen has unlocked by this level, the same way for the same
	/// level and sub-level every time, and grow with the level: more customers, more products per
	/// customer and more add-ons.
	/// </summary>
	public void initializeData(int level, int subLevel)
	{
		levelNumber = level;
		subLevelNumber = subLevel - 1;
		gpNumber = kitchenOfLevel(level);

		int firstLevel = 1;
		List<Product> available = new List<Product>();
		List<int> unlockItems = new List<int>();
		for (int i = 0; i < products.Length; i++)
		{
			if (products[i].kitchen == gpNumber)
			{
				if (available.Count == 0)
				{
					firstLevel = products[i].fromLevel;
				}
				if (products[i].fromLevel <= level)
				{
					available.Add(products[i]);
					for (int j = 0; j < products[i].adOns.Length; j++)
					{
						if (products[i].adOnLevels[j] <= level && products[i].unlockItems[j] >= 0)
						{
							unlockItems.Add(products[i].unlockItems[j]);
						}
					}
				}
			}
		}
		unlockItemNumbers = unlockItems.ToArray();

		// Levels since the kitchen opened.
		int step = level - firstLevel;
		System.Random random = new System.Random(level * 10 + subLevel);

		// The customers the targets are set on. The third sub-level runs against the clock, 25 s for
		// each of them; the others end with the last customer.
		int customers = System.Math.Min(4 + step / 4 + (subLevel - 1) * 2, 16);
		targetTime = subLevel == 3 ? 25 * customers : 0;
		// Against the clock more customers come than the four seats can take in its time, so the clock
		// ends the level and not the count: a customer holds its seat at least 2 s (the walk in, then
		// 1.8 s for the order box to open, the served item's flight, the reward and the box to close).
		totalCustomerOfLevel = subLevel == 3 ? 4 * targetTime / 2 : customers;
		int productsPerCustomer = step < 2 ? 1 : (step < 8 ? 2 : 3);

		levelDataList = new List<List<string>>();
		int totalProducts = 0;
		for (int i = 0; i < totalCustomerOfLevel; i++)
		{
			List<string> order = new List<string>();
			int count = 1 + random.Next(productsPerCustomer);
			for (int j = 0; j < count; j++)
			{
				Product product = available[random.Next(available.Count)];
				// The tutorial customer of a kitchen's first level asks for its first dish alone.
				if (step == 0 && i == 0)
				{
					product = available[0];
				}
				List<string> names = new List<string>(product.names);
				for (int k = 0; k < product.adOns.Length; k++)
				{
					if (product.adOnLevels[k] <= level && random.Next(2) == 1)
					{
						names.Add(product.adOns[k]);
					}
				}
				order.Add(idOfProduct(product.dish, names));
			}
			if (i < customers)
			{
				totalProducts += order.Count;
			}
			levelDataList.Add(order);
		}

		// One main target per level, in turn coins, dishes and thumbs up. Every product pays at
		// least 8 coins, so the coins target is 7 per product asked.
		targetCoins = 0;
		targetDishes = 0;
		targetThumbsUp = 0;
		switch ((level + subLevel) % 3)
		{
			case 0:
				targetCoins = 7 * totalProducts;
				break;
			case 1:
				targetDishes = System.Math.Max(1, totalProducts * 7 / 10);
				break;
			default:
				targetThumbsUp = System.Math.Max(1, customers * 7 / 10);
				break;
		}
		targetKeys = 1;
		targetCustomerTime = 60;
		// From the tenth level of a kitchen a side target fails the level on a burn, a bin or an
		// angry customer.
		sideTarget = step >= 10 ? 1 + level % 3 : 0;
	}

	/// <summary>
	/// The id the plate or item gives when assembled as these names, from ProductsGame.
	/// </summary>
	string idOfProduct(string dish, List<string> names)
	{
		ProductsGame productsGame = ProductsGame.instance;
		switch (dish)
		{
			case "patty":
				return productsGame.pattyComboId(names);
			case "fish":
				return productsGame.fishComboId(names);
			case "shashlik":
				return productsGame.shashlikComboId(names);
			case "chiniesRice":
				return productsGame.chiniesRiceComboId(names);
			case "dosa":
				return productsGame.dosaComboId(names);
			case "poori":
				return productsGame.pooriComboId(names);
			case "jalaibi":
				return productsGame.jalaibiComboId(names);
			case "pratha":
				return productsGame.prathaComboId(names);
			case "shawarma":
				return productsGame.shawarmaComboId(names);
			case "mandi":
				return productsGame.mandiComboId(names);
			case "cake":
				return productsGame.cake_ID();
			case "glass":
				return productsGame.glass_ID();
			case "pie":
				return productsGame.pie_ID();
			case "glass_Soda":
				return productsGame.glass_Soda_ID();
			case "coffee":
				return productsGame.coffee_ID();
			case "golGappy":
				return productsGame.golGappy_ID();
			case "glass_Lassi":
				return productsGame.glass_Lassi_ID();
			case "glass_Suger_Can":
				return productsGame.glass_Suger_Can_ID();
			case "nan":
				return productsGame.nan_ID();
			default:
				return productsGame.hummus_ID();
		}
	}

	#endregion
}
