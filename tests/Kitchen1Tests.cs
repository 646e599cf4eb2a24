/*
 * Plays kitchen-1 levels through the static KitchenPlay helpers, tapping game objects and
 * advancing frames, and checks cooking, plating, toppings, upgrades and the tutorial hand. The
 * full-level test calls playStep once per simulated frame. playStep serves at most one ready item;
 * otherwise it starts the pie maker and moves each plate line one step through plateLine. Orders
 * are strings of the form "Main:Plate+Main+Topping...", split into names by FirstSession.namesOf
 * and priced by priceOf, where plates cost nothing. Each test builds on the state set up by the
 * returningPlayerOnMenu call in the constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static KitchenPlay;

// Job 22: the shashlik, chinese rice, pie and soda lines of kitchen 1 (gpNumber 1, levels
// 21-40, scene "GamePlay"), each from a level chosen on the map: cooked, plated, topped and served.
public class Kitchen1Tests
{
	/// <summary>
	/// xUnit creates a new instance for every Fact, so this setup runs before each test.
	/// </summary>
	public Kitchen1Tests()
	{
		returningPlayerOnMenu("Kitchen1Tests");
	}

	[Fact]
	public void aLevelOfKitchenOneServesEveryLineWithBothStepsOfItsPlatesAndIsWon()
	{
		GameManager gm = startLevel(30);
		Assert.Equal(1, gm.gpNumber);
		Assert.True(gm.gplays[1].activeSelf);

		// A player keeps every line going at once: a customer with one order waits 20 s.
		List<string> served = new List<string>();
		GameComplete end = gm.gameComplete;
		// Each pass is one frame of 1/30 s. t only counts those frames against the 300 s limit and
		// is never passed to the game. The loop also stops on the warning dialogue, so the wait
		// below lets the level reach its complete or fail dialogue before the result is checked.
		for (float t = 0f; !end.levelCompleteDialogue.activeInHierarchy && !end.levelFailDialogue.activeInHierarchy && !gm.warningDialogue.activeInHierarchy; t += 1f / 30f)
		{
			Assert.True(t < 300f, "the level did not end");
			playStep(gm, served);
			Host.frame();
		}
		waitFor(() => end.levelCompleteDialogue.activeInHierarchy || end.levelFailDialogue.activeInHierarchy);

		Assert.True(end.levelCompleteDialogue.activeInHierarchy);
		// Sorting both sides makes the comparison ignore order but not counts. Every order in
		// every row of levelDataList must be served exactly as often as it appears; for example,
		// two identical soda orders need two served sodas.
		Assert.Equal(ItemsEconomy.instance.levelDataList.SelectMany(o => o).OrderBy(o => o), served.OrderBy(o => o));
		// The coffee machine is kitchen 4's: no customer here asks for coffee.
		Assert.DoesNotContain(ProductsGame.instance.coffee_ID(), served);
		foreach (string name in new[] { "Shashlik", "OnionSalad", "BBQSauce", "ChiniesRice", "RiceSauce", "RiceSalad", "Pie", "Soda" })
		{
			Assert.Contains(served, order => FirstSession.namesOf(order).Contains(name));
		}
		// The coins must equal the summed prices of every name in every served order. Plate names
		// are priced at 0, so only food and toppings count.
		Assert.Equal(served.Sum(order => FirstSession.namesOf(order).Sum(name => priceOf(name))), gm.currentCoins);
	}

	[Fact]
	public void theTutorialLevelLeadsTheHandThroughShashlikPieAndRice()
	{
		// Level 21 is started from its stone on the map and runs the tutorial.
		GameManager gm = play(stoneOnMap(21));
		Tutorial tutorial = Tutorial.instance;
		GameObject shashlik = source<Shashlik>(gm), rice = source<ChiniesRice>(gm);
		ShashlikStove shashlikStove = gm.stoveManager.shashlikStove[0];
		Chinies_Rice_Stove riceStove = gm.stoveManager.chinies_Rice_Stove[0];

		// One customer comes first and asks for a shashlik.
		handOn(shashlik);
		// Exactly one customer is waiting when the hand first shows.
		Assert.Single(gm.customerManager.customerOnTableList, c => c.isWaiting);
		tap(shashlik);
		// The hand is hidden right after the tapped step, before it is expected on the stove.
		Assert.False(tutorial.hand.activeSelf);
		handOn(shashlikStove.gameObject);
		tap(shashlikStove.itemOnStove);
		handOn(gm.plateManager.shashlikPlates[0].gameObject);
		tap(gm.plateManager.shashlikPlates[0].gameObject);

		// Then a pie, a soda and a rice.
		handOn(gm.pieMaker.gameObject);
		tap(gm.pieMaker.gameObject);
		Assert.False(tutorial.hand.activeSelf);
		PieHolder pieHolder = gm.dessertHolderManager.pieHolders[0];
		handOn(pieHolder.gameObject);
		// A pie on its holder can be tapped only once its Image takes raycasts, so the test waits
		// for that instead of tapping at once.
		waitFor(() => pieHolder.pieOnPlace != null && pieHolder.pieOnPlace.GetComponent<Image>().raycastTarget);
		tap(pieHolder.pieOnPlace);
		// The soda has no hand step. The test waits for a waiting customer whose order holds the
		// soda id, then serves the first glass.
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting && c.orderID.Contains(ProductsGame.instance.glass_Soda_ID())));
		tap(gm.glassHolderManager.sodaGlassHolders[0].glassOnPlace);

		handOn(rice);
		tap(rice);
		handOn(riceStove.gameObject);
		tap(riceStove.itemOnStove);
		handOn(gm.plateManager.chiniesRicePlates[0].gameObject);
	}

	[Fact]
	public void theShashlikStoveUpgradeBoughtOnTheMapOpensASecondStoveThatCooksFaster()
	{
		// Coins are set directly so the purchase can be afforded. The check below expects 600
		// left, so this upgrade costs 400.
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 1000;
		int cookingBefore = ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE;
		Level stone = stoneOnMap(22);
		LevelManager map = stone.levelManager;
		tap(FirstSession.child(map.gameObject, "UpgradesButton"));
		Host.frame();
		buy("ShashlikStoveUpgrade");
		Assert.Equal(600, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal(cookingBefore - 1, ItemsEconomy.instance.TIMER_OF_COOKING_SHASHLIK_STOVE);

		tap(FirstSession.child(UnityEngine.Object.FindObjectOfType<UpgradeItemsManager>().gameObject, "ContinueButton"));
		GameManager gm = play(stone);
		// The upgrade also unlocks stove index 1 and hides its lock graphic.
		ShashlikStove second = gm.stoveManager.shashlikStove[1];
		Assert.False(second.isLocked);
		Assert.False(second.lockOfStove.activeSelf);
		// After these two taps, the second stove must hold a shashlik.
		tap(source<Shashlik>(gm));
		tap(source<Shashlik>(gm));
		Assert.NotNull(second.itemOnStove);
		// The pop onto the stove takes 0.2 s before the timer runs.
		Host.advance(0.2f + cookingBefore - 1.5f);
		Assert.False(second.itemOnStove.GetComponent<Shashlik>().isCooked);
		Host.advance(1f);
		Assert.True(second.itemOnStove.GetComponent<Shashlik>().isCooked);
	}

	[Fact]
	public void aPlateTakesItsToppingsInTheOrderTappedAndAddsTheirPrices()
	{
		GameManager gm = startLevel(30);
		ShashlikPlate shashlikPlate = gm.plateManager.shashlikPlates[0];
		ChiniesRicePlate ricePlate = gm.plateManager.chiniesRicePlates[0];
		ItemsEconomy e = ItemsEconomy.instance;

		cookAndPlate<Shashlik>(gm);
		// A plated main item gives an id of main, colon, plate, main. Each topping tapped
		// afterwards is appended with "+" in tap order.
		Assert.Equal("Shashlik:ShashlikPlate+Shashlik", shashlikPlate.idOfProduct);
		tap(topping<AdOn3_1>(gm));
		tap(topping<AdOn1_1>(gm));
		Assert.Equal("Shashlik:ShashlikPlate+Shashlik+BBQSauce+OnionSalad", shashlikPlate.idOfProduct);
		// The serving price sums the main item and its toppings; the plate itself adds nothing.
		Assert.Equal(e.PRICE_OF_SHASHLIK + e.PRICE_OF_BBQ_SAUCE + e.PRICE_OF_ONION_MIX_SALAD, shashlikPlate.PRICE_OF_SERVING_ITEM);
		// The sauce is drawn beneath the other items.
		Assert.NotNull(shashlikPlate.parentOfItems.GetChild(0).GetComponent<AdOn3_1>());

		cookAndPlate<ChiniesRice>(gm);
		Assert.Equal("ChiniesRice:ChiniesRicePlate+ChiniesRice", ricePlate.idOfProduct);
		tap(topping<AdOn4_1>(gm));
		tap(topping<AdOn2_1>(gm));
		Assert.Equal("ChiniesRice:ChiniesRicePlate+ChiniesRice+RiceSalad+RiceSauce", ricePlate.idOfProduct);
		Assert.Equal(e.PRICE_OF_CHINIES_RICE + e.PRICE_OF_CHINIES_RICE_SALAD + e.PRICE_OF_CHINIES_RICE_SAUCE, ricePlate.PRICE_OF_SERVING_ITEM);
		// The rice is drawn beneath its toppings.
		Assert.NotNull(ricePlate.parentOfItems.GetChild(0).GetComponent<ChiniesRice>());
	}

	[Fact]
	public void aToppingTappedWithNoPlateThatCanTakeItIsThrownAwayAndNoPlateChanges()
	{
		GameManager gm = startLevel(30);
		ShashlikPlate shashlikPlate = gm.plateManager.shashlikPlates[0];
		ChiniesRicePlate ricePlate = gm.plateManager.chiniesRicePlates[0];

		// Nothing plated yet: no topping has anywhere to go.
		tap(topping<AdOn1_1>(gm));
		tap(topping<AdOn3_1>(gm));
		tap(topping<AdOn2_1>(gm));
		tap(topping<AdOn4_1>(gm));
		// The 0.5 s advance runs the frames in which the tapped copies are removed before the
		// counts are read.
		Host.advance(0.5f);
		Assert.Empty(shashlikPlate.orderNames);
		Assert.Equal(0, shashlikPlate.parentOfItems.childCount);
		Assert.Empty(ricePlate.orderNames);
		Assert.Equal(0, ricePlate.parentOfItems.childCount);
		// Each topping keeps only its unlock particles: the tapped copies are gone.
		foreach (GameObject topping in new[] { topping<AdOn1_1>(gm), topping<AdOn3_1>(gm), topping<AdOn2_1>(gm), topping<AdOn4_1>(gm) })
		{
			Assert.Equal(1, topping.transform.childCount);
		}

		// A second onion salad or rice sauce on a plate that has one is thrown away too.
		cookAndPlate<Shashlik>(gm);
		cookAndPlate<ChiniesRice>(gm);
		// Each topping is tapped twice; the orderNames below show that only the first tap of each
		// lands.
		tap(topping<AdOn1_1>(gm));
		tap(topping<AdOn1_1>(gm));
		tap(topping<AdOn2_1>(gm));
		tap(topping<AdOn2_1>(gm));
		Host.advance(0.5f);
		Assert.Equal(new[] { "ShashlikPlate", "Shashlik", "OnionSalad" }, shashlikPlate.orderNames);
		Assert.Equal(new[] { "ChiniesRicePlate", "ChiniesRice", "RiceSauce" }, ricePlate.orderNames);
		Assert.Equal(1, topping<AdOn1_1>(gm).transform.childCount);
		Assert.Equal(1, topping<AdOn2_1>(gm).transform.childCount);
	}

	/// <summary>
	/// Finds the upgrade by its runtime type name (First throws if none matches), taps it, confirms
	/// with the dialogue's OkButton, and runs 0.5 s so the purchase settles before the caller
	/// checks coins or timers.
	/// </summary>
	void buy(string upgrade)
	{
		UpgradeItemsManager upgrades = UnityEngine.Object.FindObjectOfType<UpgradeItemsManager>();
		tap(upgrades.upgradeItems.First(u => u.GetType().Name == upgrade).gameObject);
		tap(FirstSession.child(upgrades.unlockItemDialogue, "OkButton"));
		Host.advance(0.5f);
	}

	/// <summary>
	/// One frame of a player who keeps every line going: serves whatever is ready and asked for,
	/// starts the pie maker, and moves each plate line one step towards an order it can make.
	/// </summary>
	static void playStep(GameManager gm, List<string> served)
	{
		// Collects the orders of waiting customers, earliest timeOfCustomer first, flattened with
		// duplicates kept. "Garbage_Customer" entries are left out.
		List<string> wanted = gm.customerManager.customerOnTableList.Where(c => c.isWaiting).OrderBy(c => c.timeOfCustomer)
			.SelectMany(c => c.orderID).Where(id => id != "Garbage_Customer").ToList();
		List<OrderServingScript> ready = new List<OrderServingScript>();
		ready.AddRange(gm.glassHolderManager.sodaGlassHolders.Where(h => h.glassOnPlace != null).Select(h => h.glassOnPlace.GetComponent<Glass_Soda>()));
		ready.AddRange(gm.dessertHolderManager.pieHolders.Where(h => h.pieOnPlace != null && h.pieOnPlace.GetComponent<Image>().raycastTarget).Select(h => h.pieOnPlace.GetComponent<Pie>()));
		ready.AddRange(new Plate[] { gm.plateManager.shashlikPlates[0], gm.plateManager.chiniesRicePlates[0] }.Where(p => p.gameObject.activeInHierarchy && p.isMainItemPlaced));
		// At most one item is served per frame: the first ready item whose id a customer wants is
		// tapped and the method returns. Items already sent are skipped so they are not counted
		// twice.
		foreach (OrderServingScript item in ready.Where(r => !r.isSentToCustomer))
		{
			// A plate carries its full order id; a pie or soda maps to its fixed product id.
			string id = item is Plate ? item.idOfProduct : item is Pie ? ProductsGame.instance.pie_ID() : ProductsGame.instance.glass_Soda_ID();
			if (wanted.Contains(id))
			{
				tap(item.gameObject);
				served.Add(id);
				return;
			}
		}
		int piesAsked = wanted.Count(o => o == ProductsGame.instance.pie_ID());
		// The maker is tapped only when more pies are asked for than sit on holders and it is
		// idle. For example, two pies asked with one on a holder starts it; two on holders does
		// not.
		if (piesAsked > gm.dessertHolderManager.pieHolders.Count(h => h.pieOnPlace != null) && !gm.pieMaker.isWorking)
		{
			tap(gm.pieMaker.gameObject);
		}
		plateLine<Shashlik>(gm, gm.plateManager.shashlikPlates[0], wanted.Where(o => o.StartsWith("Shashlik:")).ToList());
		plateLine<ChiniesRice>(gm, gm.plateManager.chiniesRicePlates[0], wanted.Where(o => o.StartsWith("ChiniesRice:")).ToList());
	}

	/// <summary>
	/// Moves one plate line a single step towards an order: either a topping onto a filled plate,
	/// or the cooked item onto an empty plate. Afterwards it may start another item cooking. It
	/// does nothing when no order for this line is wanted.
	/// </summary>
	static void plateLine<T>(GameManager gm, Plate plate, List<string> orders) where T : CookingItem
	{
		if (orders.Count == 0)
		{
			return;
		}
		// This is the first item of type T still on a stove, cooking or done; null means no such
		// item is on a stove.
		T onStove = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.occupiesStove != null);
		bool plateFree = plate.gameObject.activeInHierarchy && !plate.isMainItemPlaced;
		if (plate.gameObject.activeInHierarchy && plate.isMainItemPlaced && !plate.isSentToCustomer)
		{
			// The second step: the toppings of the first order that starts as the plate does.
			string[] names = orders.Select(o => FirstSession.namesOf(o)).FirstOrDefault(n => n.Take(plate.orderNames.Count).SequenceEqual(plate.orderNames) && n.Length > plate.orderNames.Count);
			if (names != null)
			{
				tap(gm.vegitableManager.vegitables.Concat<TappingItems>(gm.sauceManager.sauces).First(t => t.nameOfItem == names[plate.orderNames.Count]).gameObject);
			}
		}
		else if (plateFree && onStove != null && onStove.isCooked)
		{
			// The first step: the cooked item onto the plate.
			tap(onStove.gameObject);
			// The plated id must start with the first wanted order's main item, for example
			// "Shashlik:ShashlikPlate+Shashlik".
			Assert.Equal(orders[0].Substring(0, orders[0].IndexOf(':')) + ":" + plate.nameOfItem + "+" + onStove.nameOfItem, plate.idOfProduct);
		}
		// A new item is started only when none is on a stove and either the plate is free or
		// another order waits behind the current one, so one spare item cooks ahead.
		if (onStove == null && (plateFree || orders.Count > 1))
		{
			tap(gm.cookingItemManager.cookingItems.First(c => c is T).gameObject);
		}
	}

	/// <summary>
	/// A name missing from this table throws KeyNotFoundException and fails the test, so every
	/// served name must be listed here.
	/// </summary>
	static int priceOf(string name)
	{
		ItemsEconomy e = ItemsEconomy.instance;
		Dictionary<string, int> prices = new Dictionary<string, int>
		{
			{ "ShashlikPlate", 0 }, { "ChiniesRicePlate", 0 }, { "Shashlik", e.PRICE_OF_SHASHLIK }, { "OnionSalad", e.PRICE_OF_ONION_MIX_SALAD },
			{ "BBQSauce", e.PRICE_OF_BBQ_SAUCE }, { "ChiniesRice", e.PRICE_OF_CHINIES_RICE }, { "RiceSauce", e.PRICE_OF_CHINIES_RICE_SAUCE },
			{ "RiceSalad", e.PRICE_OF_CHINIES_RICE_SALAD }, { "Pie", e.PRICE_OF_PIE }, { "Soda", e.PRICE_OF_SODA_COLD_DRINK }
		};
		return prices[name];
	}
}
