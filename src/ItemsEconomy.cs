using System.Collections.Generic;
using UnityEngine;

public class ItemsEconomy : MonoBehaviour
{
	public static ItemsEconomy instance;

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
	public int TIMER_OF_BURNIG_RICE_STOVE;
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
	public int TIMER_OF_BURNING_SHASHLIK_STOVE;
	public int TIMER_OF_BURNING_SHAWARMA_MEAT_STOVE;
	public int TIMER_OF_BURNING_SHAWARMA_STOVE;
	public int TIMER_OF_CAKE_MAKING;
	public int TIMER_OF_CHATTI_LASSI;
	public int TIMER_OF_COFFEE_MACHINE;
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
	public int TIMER_OF_COOKING_SHAWARMA_MEAT_STOVE;
	public int TIMER_OF_COOKING_SHAWARMA_STOVE;
	public int TIMER_OF_FRYER;
	public int TIMER_OF_GOL_GAPPY_MAKING;
	public int TIMER_OF_HUMMUS;
	public int TIMER_OF_ICE_CREAM;
	public int TIMER_OF_JUICER;
	public int TIMER_OF_JUICE_SUGER_CANE_MACHINE;
	public int TIMER_OF_PIE_MAKING;
	public int TIMER_OF_SODA_MACHINE;
	public int TIMER_OF_TANDOOR;

	public int levelNumber, subLevelNumber, gpNumber;
	public int targetTime, targetDishes, targetThumbsUp, targetCoins, targetKeys, targetCustomerTime, totalCustomerOfLevel, sideTarget;
	public int[] unlockItemNumbers = new int[0];
	public List<List<string>> levelDataList = new List<List<string>>();
	public int burnStatusNumber, binStatusNumber, customerAngryStatusNumber;

	public int SET_GET_TOTAL_COINS_OF_GAME { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_COINS_OF_GAME(int amount) { }
	public int SET_GET_TOTAL_GEMS_OF_GAME { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_GEMS_OF_GAME(int amount) { }
	public int SET_GET_TOTAL_ENERGY_OF_GAME { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_ENERGY_OF_GAME(int amount) { }
	public int SET_GET_TOTAL_CUPCAKE_OF_GAME { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_CUPCAKE_OF_GAME(int amount) { }
	public int SET_GET_TOTAL_BOOST_NO_BURN { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_BOOST_NO_BURN(int amount) { }
	public int SET_GET_TOTAL_BOOST_INSTANT_COOK { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_BOOST_INSTANT_COOK(int amount) { }
	public int SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_BOOST_NO_CUSTOMER_ANGRY(int amount) { }
	public int SET_GET_TOTAL_BOOST_DOUBLE_COINS { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_BOOST_DOUBLE_COINS(int amount) { }
	public int SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER { get { return 0; } set { } }
	public void SUBTRACT_TOTAL_BOOST_AUTO_SERVE_CUSTOMER(int amount) { }
	public int GET_KEYS { get { return 0; } }
	public int coinsForWatchVideo(int currentCoins) { return 2; }
	public void initializeData(int level, int subLevel) { }
}
