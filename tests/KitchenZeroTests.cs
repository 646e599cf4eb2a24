using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// Jobs 20, 21 and 26 in kitchen 0 ("GamePlay", gpNumber 0), on the example's scenes: a level's
// course from GameManager.Start (waves, orders drawn in bubbles, patience, the clock or the
// customer count ending it, the tutorial hand), every line of kitchen 0 cooked and served, and
// serving with its counters, combo and wallet.
public class KitchenZeroTests
{
	GameManager gm;
	float levelStart;

	public KitchenZeroTests()
	{
		Host.reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "KitchenZeroTests");
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(GameConstants.soundStatus, 0);
		// A returning player: English chosen, consent given, level 1 open.
		PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 1);
		PlayerPrefs.SetString(GameConstants.isSeletedLanguage, "localizedText_en.json");
		PlayerPrefs.SetInt("ConsentValue", 2);
		PlayerPrefs.SetInt(GameConstants.levelNumber + 1, 1);
		Consent.firstRunOnly = false;
		Scenes.registerAll();
		Host.loadScene(Scenes.boot);
		waitFor(() => Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
	}

	// The kitchen of a level as the map starts it: Level.selectLevel fills ItemsEconomy, then the
	// kitchen scene loads and GameManager.Start plays it.
	void startLevel(int level, int subLevel)
	{
		ItemsEconomy.instance.initializeData(level, subLevel);
		Host.loadScene(Scenes.gamePlay);
		levelStart = Time.time;
		Host.frame();
		gm = Object.FindObjectOfType<GameManager>();
	}

	[Fact]
	public void tutorialLevelOneSendsOneCustomerAndTheHandLeadsFromThePattyToTheStove()
	{
		startLevel(1, 1);
		Tutorial tutorial = Tutorial.instance;
		Scenes.Kitchen k = kitchen();

		Customer first = nextWaitingCustomer();
		Assert.Equal(new[] { "Patty:PattyPlate+Patty+V-T" }, first.orderID);
		assertBubbles(first);
		Assert.True(tutorial.hand.activeSelf);
		Assert.Equal(k.patty.transform.position, tutorial.hand.transform.position);

		Assert.True(Host.tap(k.patty.gameObject));
		Assert.False(tutorial.hand.activeSelf);
		waitFor(() => tutorial.hand.activeSelf);
		Assert.Equal(k.pattyStoves[0].transform.position, tutorial.hand.transform.position);
		// One customer only, no wave: the next comes when this one leaves.
		Host.advance(10f);
		Assert.Equal(1, gm.customerCounter);

		Patty cooked = k.patty.itemClone.GetComponent<Patty>();
		waitFor(() => cooked.isCooked);
		Assert.True(Host.tap(cooked.gameObject));
		Assert.True(Host.tap(Object.FindObjectOfType<PattyBun>().gameObject));
		Host.advance(0.5f);
		Assert.True(Host.tap(k.pattyPlates[0].gameObject));
		waitFor(() => gm.customerCounter == 2);
		Customer second = nextWaitingCustomer();
		Assert.NotSame(first, second);
		Assert.Equal(1, gm.customersInOut);
	}

	[Theory]
	[InlineData(2, 1, 0)]
	[InlineData(2, 2, 1)]
	[InlineData(5, 3, 2)]
	public void twoCustomersServedInTheOtherOrderThanTheyCameAreCountedForTheLevelsTarget(int level, int subLevel, int task)
	{
		startLevel(level, subLevel);
		Assert.Equal(task, gm.currentTask);
		// The wave: customers come 3, 8, 15 and 24 seconds after the start.
		Host.advance(2.9f);
		Assert.Equal(0, gm.customerCounter);
		Host.advance(0.2f);
		Assert.Equal(1, gm.customerCounter);
		Customer first = nextWaitingCustomer();
		startCooking(first.orderID[0]);
		waitFor(() => gm.customerCounter == 2);
		Assert.InRange(Time.time - levelStart, 7.9f, 8.1f);
		Customer second = gm.customerManager.customerOnTableList[1];
		waitFor(() => second.isWaiting);
		Assert.NotEqual(first.orderID[0], second.orderID[0]);
		int price = priceOf(second.orderID[0]) + priceOf(first.orderID[0]);

		// The second customer's order goes out first.
		startCooking(second.orderID[0]);
		Assert.True(Host.tap(finish(second.orderID[0])));
		waitFor(() => !gm.customerManager.customerOnTableList.Contains(second));
		Assert.Contains(first, gm.customerManager.customerOnTableList);
		Assert.True(Host.tap(finish(first.orderID[0])));
		waitFor(() => gm.customersInOut == 2);

		Assert.Equal(price, gm.currentCoins);
		Assert.Equal(task == 1 ? 2 : 0, gm.serveDishes);
		Assert.Equal(task == 2 ? 2 : 0, gm.thumbsUp);
		Assert.Equal(new[] { gm.currentCoins, gm.serveDishes, gm.thumbsUp }[task].ToString(), gm.uiManager.targetedScript.targetCurrentText.text);
		// The combo bonus of the second serve goes to the wallet with the level's coins.
		Assert.Equal(gm.currentCoins + gm.getComboCoins(), ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
	}

	[Fact]
	public void aLevelBoundedByItsCustomersEndsWhenTheLastHasLeftAndIsWonOnItsTarget()
	{
		startLevel(2, 1);
		Text customersLeft = gm.uiManager.timerOrCustomer.textOfTask;
		Assert.Equal(gm.totalCustomersOfLevel.ToString(), customersLeft.text);
		List<string> served = serveUntilTheLevelEnds();

		Assert.True(gm.gameComplete.levelCompleteDialogue.activeInHierarchy);
		Assert.Equal(gm.totalCustomersOfLevel, served.Count);
		Assert.Equal(gm.totalCustomersOfLevel, gm.customersInOut);
		Assert.Equal("0", customersLeft.text);
		Assert.Equal(served.Sum(priceOf), gm.currentCoins);
		Assert.True(gm.currentCoins >= gm.targetLCoins);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 3));
	}

	[Fact]
	public void customersKeptWaitingTurnAngryAtHalfTimeAndLeaveThenTheCountEndsTheLevel()
	{
		startLevel(2, 2);
		Assert.Equal(0, gm.targetLTime);
		Customer first = nextWaitingCustomer();
		Assert.Single(first.orderID);
		// One order: a third of the level's customer time, angry once half of it has passed.
		Assert.Equal(gm.targetLCustomerTime / 3, first.timeOfCustomer);
		Host.advance(first.timeOfCustomer / 2 - 1.5f);
		Assert.False(first.isAngery);
		Assert.True(first.patienceBar.fillAmount < 0.6f);
		Host.advance(1.5f);
		Assert.True(first.isAngery);
		waitFor(() => !first.isWaiting);
		Assert.Equal(0, first.rewardOfItems);
		waitFor(() => gm.customersInOut == 1);
		Assert.Equal(0, gm.serveDishes);

		waitFor(() => gm.warningDialogue.activeInHierarchy, 200f);
		Assert.Equal(gm.totalCustomersOfLevel, gm.customersInOut);
		Assert.Equal(1, gm.warningNumber);
		Assert.False(gm.gameComplete.levelCompleteDialogue.activeInHierarchy);
	}

	[Fact]
	public void aTimedLevelPlayedFromTheMapIsEndedByTheClockWhileServedAndJudgedOnItsTarget()
	{
		// Level 2 won twice and level 3 reached: level 2's stone starts its third sub-level.
		PlayerPrefs.SetInt(GameConstants.levelNumber + 2, 1);
		PlayerPrefs.SetInt(GameConstants.levelNumber + 3, 1);
		PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + 2, 2);
		MainMenuUI ui = Object.FindObjectOfType<MainMenuUI>();
		Assert.True(Host.tap(FirstSession.child(ui.mainMenuScreen, "PlayButton")));
		Host.advance(0.7f);
		LevelManager map = ui.levelSelectionScreen.GetComponent<LevelManager>();
		Assert.True(Host.tap(map.levels[1].gameObject));
		Assert.Equal("2 - 3", map.levelText.text);
		Assert.True(Host.tap(FirstSession.child(map.targetScreen, "PlayButton")));
		waitFor(() => (gm = Object.FindObjectOfType<GameManager>()) != null);
		levelStart = Time.time;
		Host.frame();
		Assert.Equal(0, gm.warningNumber);
		Text clock = gm.uiManager.timerOrCustomer.textOfTask;
		Assert.Equal(gm.targetLTime.ToString(), clock.text);

		serveUntilTheLevelEnds();
		Assert.True(gm.isTimeOut);
		Assert.Equal("0", clock.text);
		Assert.True(gm.customersInOut < gm.totalCustomersOfLevel);
		Assert.InRange(Time.time - levelStart, gm.targetLTime, gm.targetLTime + 6f);
		Assert.True(gm.thumbsUp >= gm.targetLThumbsUp);
		Assert.True(gm.gameComplete.levelCompleteDialogue.activeInHierarchy);
		Assert.Equal(3, PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + 2));
	}

	[Fact]
	public void everyLineOfKitchenZeroIsCookedPlatedAndServed()
	{
		// Level 7 has every add-on of kitchen 0 open; its third sub-level asks for all of them.
		startLevel(7, 3);
		Assert.Equal(new[] { 0, 2, 1, 3 }, gm.unlockItemNumber);
		List<string> served = serveUntilTheLevelEnds();

		HashSet<string> names = new HashSet<string>(served.SelectMany(FirstSession.namesOf));
		Assert.Superset(new HashSet<string> { "Patty", "V-T", "Tomato", "Ketchup", "Fish", "V-P", "Lettuce", "Sauce", "Juice", "Cake" }, names);
		Assert.True(gm.gameComplete.levelCompleteDialogue.activeInHierarchy);
		Assert.True(gm.serveDishes >= gm.targetLDishes);
	}

	[Fact]
	public void aStoveBoughtInTheUpgradeScreenCooksThePattyFasterInTheKitchen()
	{
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 150;
		// The upgrade screen, as the map's Upgrade button opens it.
		MainMenuUI ui = Object.FindObjectOfType<MainMenuUI>();
		UpgradeItemsManager upgrades = FirstSession.child(ui.mainMenuScreen.transform.parent.gameObject, "UpgradeScreen").GetComponent<UpgradeItemsManager>();
		upgrades.gameObject.SetActive(true);
		Host.frame();
		Assert.True(Host.tap(upgrades.upgradeItems.OfType<SteakStoveUpgrade>().Single().gameObject));
		Host.advance(0.5f);
		Assert.True(Host.tap(FirstSession.child(upgrades.unlockItemDialogue, "OkButton")));
		Host.advance(0.5f);
		Assert.Equal(50, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);

		startLevel(2, 1);
		Scenes.Kitchen k = kitchen();
		Assert.False(k.pattyStoves[1].isLocked);
		Host.tap(k.patty.gameObject);
		Host.tap(k.patty.gameObject);
		CookingItem[] onStoves = { (CookingItem)k.pattyStoves[0].itemOnStove.GetComponent<Patty>(), k.pattyStoves[1].itemOnStove.GetComponent<Patty>() };
		Host.advance(6.8f);
		Assert.False(onStoves[0].isCooked);
		Host.advance(0.4f);
		Assert.True(onStoves[0].isCooked && onStoves[1].isCooked);
	}

	[Fact]
	public void aPlateNoCustomerOrderedStaysUntilADoubleTapBinsIt()
	{
		startLevel(2, 1);
		Scenes.Kitchen k = kitchen();
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting));
		PattyPlate plate = k.pattyPlates[0];
		cook(k.patty);
		Assert.Equal("Patty:PattyPlate+Patty", plate.idOfProduct);

		Vector3 place = plate.transform.position;
		Assert.True(Host.tap(plate.gameObject));
		Host.advance(1f);
		Assert.True(plate.isMainItemPlaced);
		Assert.Equal(place, plate.transform.position);
		Assert.Equal(0, gm.currentCoins);

		Host.tap(plate.gameObject);
		Host.advance(0.2f);
		Host.tap(plate.gameObject);
		Host.advance(1f);
		Assert.False(plate.isMainItemPlaced);
		Assert.Equal(0, plate.parentOfItems.childCount);
		Assert.Equal(1, achievementManager.instance.data.statistics.items_trashed);
		Assert.Equal(0, gm.currentCoins);
	}

	// The cake maker cuts each batch from its first frame: the second batch starts again at it.
	[Fact]
	public void theCakeMakersSecondBatchIsCutFromItsFirstFrame()
	{
		startLevel(7, 3);
		CakeMaker maker = gm.cakeMaker;
		Assert.True(Host.tap(maker.gameObject));
		waitFor(() => !maker.isWorking);
		Assert.True(Host.tap(maker.gameObject));
		Assert.Same(maker.cake1CuttAnimation[0], maker.GetComponent<Image>().sprite);
	}

	// With two plates holding their patty or fish and the first one bunned, the next bun goes on the
	// second plate, not again on the first.
	[Theory]
	[InlineData("Patty", "V-T")]
	[InlineData("Fish", "V-P")]
	public void aSecondBunGoesOnTheSecondPlateNotAgainOnTheFirst(string main, string bunName)
	{
		// The line's second plate bought on the upgrade screen.
		PlayerPrefs.SetInt((main == "Fish" ? GameConstants.unlockFishPlates : GameConstants.unlockPlates) + 1, 1);
		startLevel(7, 3);
		Plate[] plates = main == "Fish" ? gm.plateManager.fishPlates : gm.plateManager.pattyPlates;
		GameObject bun = main == "Fish" ? Object.FindObjectOfType<SausagesBun>().gameObject : Object.FindObjectOfType<PattyBun>().gameObject;
		for (int i = 0; i < 2; i++)
		{
			cook(gm.cookingItemManager.cookingItems.First(c => c.nameOfItem == main));
			Assert.True(Host.tap(bun));
			Host.advance(0.3f);
		}
		Assert.All(plates.Take(2), p => Assert.Equal(main + ":" + main + "Plate+" + main + "+" + bunName, p.idOfProduct));
	}

	Scenes.Kitchen kitchen()
	{
		Scenes.Kitchen k = new Scenes.Kitchen();
		k.patty = (Patty)gm.cookingItemManager.cookingItems.First(c => c is Patty);
		k.pattyStoves = gm.stoveManager.pattyStove;
		k.pattyPlates = gm.plateManager.pattyPlates;
		return k;
	}

	Customer nextWaitingCustomer()
	{
		Customer customer = null;
		waitFor(() => (customer = gm.customerManager.customerOnTableList.FirstOrDefault(c => c.isWaiting && c.orderID.Any(id => id != "Garbage_Customer"))) != null);
		return customer;
	}

	// Each order of the customer is drawn in its bubble: one picture per ingredient that has one.
	static void assertBubbles(Customer customer)
	{
		for (int i = 0; i < customer.orderID.Count; i++)
		{
			if (customer.orderID[i] == "Garbage_Customer")
			{
				continue;
			}
			List<string> names = ProductsGame.instance.getIngridientsList(customer.orderID[i]);
			Transform bubble = customer.orders[i].transform;
			Assert.True(bubble.gameObject.activeSelf);
			for (int j = 0; j < bubble.childCount; j++)
			{
				GameObject picture = bubble.GetChild(j).gameObject;
				Assert.Equal(j < names.Count, picture.activeSelf);
				if (j < names.Count)
				{
					Assert.Equal(names[j], picture.GetComponent<IngridientName>().ingridientName);
					Assert.Same(ProductsGame.instance.getSprite(names[j]), picture.GetComponent<Image>().sprite);
				}
			}
		}
	}

	// Serves every order as the bubbles show it, first waiting customer first, until the level ends;
	// returns the orders served.
	List<string> serveUntilTheLevelEnds()
	{
		List<string> served = new List<string>();
		GameComplete end = gm.gameComplete;
		while (!end.levelCompleteDialogue.activeInHierarchy && !end.levelFailDialogue.activeInHierarchy && !gm.warningDialogue.activeInHierarchy)
		{
			Customer customer = gm.customerManager.customerOnTableList.FirstOrDefault(c => c.isWaiting && c.orderID.Any(id => id != "Garbage_Customer"));
			if (customer == null)
			{
				Assert.True(Time.time - levelStart < 600f, "the level did not end");
				Host.frame();
				continue;
			}
			assertBubbles(customer);
			string order = customer.orderID.First(id => id != "Garbage_Customer");
			serve(order);
			served.Add(order);
			waitFor(() => !customer.orderID.Contains(order));
		}
		return served;
	}

	// Makes one order as a player does and taps it to the customers; a plate whose customer left
	// meanwhile is binned with a double tap.
	void serve(string orderId)
	{
		startCooking(orderId);
		GameObject item = finish(orderId);
		Assert.True(Host.tap(item));
		if (!item.GetComponent<OrderServingScript>().isSentToCustomer && item.GetComponent<Plate>() != null)
		{
			Host.tap(item);
			Host.advance(0.5f);
		}
	}

	// Puts the order's cooked item on a stove, or starts the cake maker.
	void startCooking(string orderId)
	{
		if (orderId == ProductsGame.instance.cake_ID() && readyCake() == null && !gm.cakeMaker.isWorking)
		{
			Assert.True(Host.tap(gm.cakeMaker.gameObject));
		}
		foreach (CookingItem raw in gm.cookingItemManager.cookingItems.Where(c => FirstSession.namesOf(orderId).Contains(c.nameOfItem)))
		{
			Assert.True(Host.tap(raw.gameObject));
		}
	}

	// The order ready to serve: a filled glass, a cut cake on its holder, or a plate built in the
	// order its id names (the cooked item when done, then bun and add-ons).
	GameObject finish(string orderId)
	{
		if (orderId == ProductsGame.instance.glass_ID())
		{
			Glass glass = null;
			waitFor(() => (glass = gm.glassHolderManager.glasses.FirstOrDefault(g => g.isFilled && g.gameObject.activeInHierarchy && !g.isSentToCustomer)) != null);
			return glass.gameObject;
		}
		if (orderId == ProductsGame.instance.cake_ID())
		{
			waitFor(() => readyCake() != null);
			return readyCake().gameObject;
		}
		foreach (string name in FirstSession.namesOf(orderId).Skip(1))
		{
			CookingItem raw = gm.cookingItemManager.cookingItems.FirstOrDefault(c => c.nameOfItem == name);
			if (raw != null)
			{
				CookingItem cooking = raw.itemClone.GetComponent<CookingItem>();
				waitFor(() => cooking.isCooked);
				Assert.True(Host.tap(cooking.gameObject));
				Host.advance(0.2f);
				continue;
			}
			GameObject source = name == "V-T" ? Object.FindObjectOfType<PattyBun>().gameObject
				: name == "V-P" ? Object.FindObjectOfType<SausagesBun>().gameObject
				: gm.vegitableManager.vegitables.Select(v => v.gameObject).Concat(gm.sauceManager.sauces.Select(s => s.gameObject)).First(g => g.GetComponent<TappingItems>().nameOfItem == name);
			Assert.True(Host.tap(source));
			Host.advance(0.3f);
		}
		Plate plate = null;
		waitFor(() => (plate = gm.plateManager.pattyPlates.Cast<Plate>().Concat(gm.plateManager.fishPlates).FirstOrDefault(p => p.idOfProduct == orderId && !p.isSentToCustomer && p.gameObject.activeInHierarchy)) != null);
		return plate.gameObject;
	}

	Cake readyCake()
	{
		return gm.dessertHolderManager.cakeHolders.Where(h => h.cakeOnPlace != null).Select(h => h.cakeOnPlace.GetComponent<Cake>())
			.FirstOrDefault(c => c.cakeHolder != null && !c.isSentToCustomer && c.transform.parent == c.cakeHolder.transform);
	}

	// Taps the raw item, waits for a stove to cook it and taps it onto a plate.
	void cook(CookingItem raw)
	{
		Assert.True(Host.tap(raw.gameObject));
		CookingItem cooking = raw.itemClone.GetComponent<CookingItem>();
		waitFor(() => cooking.isCooked);
		Assert.True(Host.tap(cooking.gameObject));
		Host.advance(0.2f);
	}

	static int priceOf(string orderId)
	{
		ItemsEconomy economy = ItemsEconomy.instance;
		Dictionary<string, int> prices = new Dictionary<string, int>
		{
			{ "PattyPlate", 0 }, { "FishPlate", 0 }, { "Patty", economy.PRICE_OF_PATTY }, { "V-T", economy.PRICE_OF_PATTY_BUN },
			{ "Fish", economy.PRICE_OF_FISH }, { "V-P", economy.PRICE_OF_HOT_DOG }, { "Lettuce", economy.PRICE_OF_VEGITABLE_LETTUCE_SALAD }, { "Juice", economy.PRICE_OF_COLD_DRINK }, { "Cake", economy.PRICE_OF_CAKE }
		};
		return FirstSession.namesOf(orderId).Sum(name => prices[name]);
	}

	static void waitFor(Func<bool> shown, float seconds = 60f)
	{
		for (float t = 0f; !shown(); t += 1f / 30f)
		{
			Assert.True(t < seconds, "waited " + seconds + " s");
			Host.frame();
		}
	}
}
