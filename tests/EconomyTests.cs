/*
 * Tests the game's economy and kitchens against the engine simulation through their public fields
 * and methods. The constructor runs before each test, since xUnit makes a new instance for every
 * test. It gives each test a cleared PlayerPrefs file in a temporary folder and then creates the
 * three boot objects. Each test builds the object graph it needs, wires the references, then calls
 * Host.frame() before acting. The reason is that AddComponent already runs Awake on an active
 * object, before any field is assigned. Persistence is checked with restartGame, which saves the
 * prefs, resets the world and creates the boot objects again. The plate tests take an order from
 * the level data and add each part through the matching PlateManager call. They then compare the
 * plate's id with the combo id ProductsGame gives for that order.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 6, 7, 11, 20 and 26 as ItemsEconomy and ProductsGame serve them: the wallet the callers add
// to by assignment, upgrade tiers that change what the kitchen reads and still count after a
// restart, and level data whose orders the kitchen's plates give when assembled as asked.
public class EconomyTests
{
	public EconomyTests()
	{
		// Runs before every test, so no object, time or pref state from an earlier test is
		// visible.
		Host.reset();
		// The path must be set before any pref call. PlayerPrefs reloads its cache whenever this
		// path changes and writes PlayerPrefs.txt here, so the tests never read a file from
		// elsewhere.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "EconomyTests");
		Directory.CreateDirectory(Application.persistentDataPath);
		// Empties the cached dictionary and rewrites the file empty, so an upgrade tier or gem
		// count bought in another test cannot leak in.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(GameConstants.soundStatus, 0);
		// Every upgrade entry is unlocked once level 1 has been reached.
		PlayerPrefs.SetInt(GameConstants.levelNumber + 1, 1);
		// The boot objects come last because AddComponent on an active object awakes them at once.
		// Any pref they read in Awake must already hold the values set above.
		startGame();
	}

	// What the boot scene keeps alive for the whole game.
	static void startGame()
	{
		// Each boot object sits on its own active root, so its Awake and OnEnable run inside
		// AddComponent on this line.
		new GameObject("SoundManager").AddComponent<SoundManager>();
		new GameObject("ItemsEconomy").AddComponent<ItemsEconomy>();
		new GameObject("ProductsGame").AddComponent<ProductsGame>();
	}

	// A restart: every object is gone and the boot objects start afresh from PlayerPrefs.
	static void restartGame()
	{
		// Flushes the current prefs to disk before the reset, so the new ItemsEconomy and
		// ProductsGame start from what was bought before.
		PlayerPrefs.Save();
		Host.reset();
		startGame();
	}

	/// <summary>
	/// SetParent keeps the child's world position and puts it last among the parent's children.
	/// Because activeInHierarchy checks the parents, a child of an inactive object stays inactive,
	/// and its components are not awoken.
	/// </summary>
	static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	// An upgrade card as the upgrade screen holds it, refreshed by its own Start.
	static T upgradeCard<T>() where T : UpgradeItems, new()
	{
		// The LevelManager object is deactivated before its component is added. As a result the
		// LevelManager is never awoken or enabled, and here it only serves as the reference given
		// to UpgradeItemsManager.
		GameObject levelManager = new GameObject("LevelManager");
		levelManager.SetActive(false);
		UpgradeItemsManager upgradeItemsManager = new GameObject("UpgradeItemsManager").AddComponent<UpgradeItemsManager>();
		upgradeItemsManager.levelManager = levelManager.AddComponent<LevelManager>();

		// The card gets its Image, Button and named children before T is added. That way T's
		// Awake, which runs inside AddComponent, already finds them on the object.
		GameObject card = new GameObject(typeof(T).Name);
		card.AddComponent<Image>();
		card.AddComponent<Button>();
		Text coinsInfo = child(card, "CoinsInfo").AddComponent<Text>();
		Image finish = child(card, "Finish").AddComponent<Image>();
		GameObject priceInfo = child(card, "PriceInfo");
		child(card, "Recommended");
		T upgrade = card.AddComponent<T>();
		// Every reference is assigned after AddComponent, so only the Start that Host.frame()
		// brings later can see them, not Awake.
		upgrade.upgradeItemsManager = upgradeItemsManager;
		upgrade.coinsInfoText = coinsInfo;
		upgrade.finishUpgradeImage = finish;
		upgrade.priceInfo = priceInfo;
		upgrade.boxImage = new Sprite();
		upgrade.upgradeImages = new Sprite[] { new Sprite(), new Sprite(), new Sprite() };
		return upgrade;
	}

	[Fact]
	public void aFishTierBoughtRaisesThePriceTheFishIsGivenAndStillCountsAfterARestart()
	{
		// Worked numbers the test expects: the fish sells for 10 before any tier, 12 after the
		// first tier and 14 after the second. Each purchase is still there after a restart.
		FishUpgrade fishUpgrade = upgradeCard<FishUpgrade>();
		Sprite[] orderImages = { new Sprite(), new Sprite(), new Sprite() };
		fishUpgrade.upgradeOrderImages = orderImages;
		fishUpgrade.squarePlate = new Sprite();
		GameObject fish = new GameObject("Fish");
		fish.AddComponent<Image>();
		Fish rawFish = fish.AddComponent<Fish>();
		// Lets the card's Start refresh it with its references set, before the first purchase.
		Host.frame();

		// The fish reads its price for its own GameObject, so this value follows PRICE_OF_FISH as
		// the upgrades change it.
		rawFish.setPriceOfItem(fish);
		Assert.Equal(10, rawFish.priceOfItem);

		fishUpgrade.upgradeClickedItem();
		rawFish.setPriceOfItem(fish);
		Assert.Equal(12, rawFish.priceOfItem);
		// The customers' bubbles draw the fish of the tier now on sale.
		Assert.Same(orderImages[1], ProductsGame.instance.getSprite("Fish"));

		restartGame();
		// ItemsEconomy.instance is a new object after the restart, so the 12 can only come from
		// the saved prefs.
		Assert.Equal(12, ItemsEconomy.instance.PRICE_OF_FISH);

		// The second tier is bought after the restart and adds its own 2 on top.
		fishUpgrade = upgradeCard<FishUpgrade>();
		fishUpgrade.upgradeOrderImages = orderImages;
		fishUpgrade.squarePlate = new Sprite();
		Host.frame();
		// The new card resumes at tier 2 from the prefs, not at tier 1, so the next click buys the
		// second tier.
		Assert.Equal(2, fishUpgrade.unlockedNumber);
		fishUpgrade.upgradeClickedItem();
		Assert.Equal(14, ItemsEconomy.instance.PRICE_OF_FISH);
		// With the second tier bought the card reports the upgrade complete, though three upgrade
		// images were given.
		Assert.True(fishUpgrade.isUpgradedComplete);

		restartGame();
		Assert.Equal(14, ItemsEconomy.instance.PRICE_OF_FISH);
	}

	[Fact]
	public void aStoveTierBoughtCooksFasterAndBurnsLaterAlsoAfterARestart()
	{
		FishStoveUpgrade stoveUpgrade = upgradeCard<FishStoveUpgrade>();
		Host.frame();
		// The base timers are read rather than fixed, so only the change of one tier is checked:
		// cooking 1 lower, burning 3 higher.
		int cooking = ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE;
		int burning = ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE;

		stoveUpgrade.upgradeClickedItem();
		Assert.Equal(cooking - 1, ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE);
		Assert.Equal(burning + 3, ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE);

		restartGame();
		Assert.Equal(cooking - 1, ItemsEconomy.instance.TIMER_OF_COOKING_FISH_STOVE);
		Assert.Equal(burning + 3, ItemsEconomy.instance.TIMER_OF_BURNING_FISH_STOVE);
	}

	[Fact]
	public void energyBoughtWithGemsRefillsToFullAndCostsTheGemsOfTheMissingPoints()
	{
		GameObject menu = new GameObject("MainMenuUI");
		// The menu is inactive before MainMenuUI is added, so the menu and its children are never
		// awoken. The test uses only their fields and Text.
		menu.SetActive(false);
		MainMenuUI mainMenuUI = menu.AddComponent<MainMenuUI>();
		mainMenuUI.gemsForShowOnBar = child(menu, "GemsBar").AddComponent<Image>();
		mainMenuUI.gemsForShowOnBar.gameObject.AddComponent<Animation>();
		mainMenuUI.textForGems = child(menu, "Gems").AddComponent<Text>();

		GameObject energy = new GameObject("EnergyHandler");
		// The handler's Awake has already run by the time its fields are set below;
		// calculateEnergy is called by hand instead.
		EnergyHandler energyHandler = energy.AddComponent<EnergyHandler>();
		energyHandler.mainMenuUI = mainMenuUI;
		// energyBuyAndAdd is the full amount here: the first launch gives 10.
		energyHandler.energyBuyAndAdd = 10;
		energyHandler.energyRefillTimer = 5;
		energyHandler.gemsPerEnergy = 2;
		energyHandler.energyForShowOnBar = child(energy, "EnergyBar").AddComponent<Image>();
		energyHandler.energyForShowOnBar.gameObject.AddComponent<Animation>();
		energyHandler.textForEnergy = child(child(energy, "EnergyCount"), "Text").AddComponent<Text>();
		energyHandler.textForEnergyTimer = child(child(energy, "EnergyTimer"), "Text").AddComponent<Text>();
		energyHandler.textForEnergyRefillTimer = child(energy, "RefillTimer").AddComponent<Text>();
		energyHandler.energyBuyInfo = child(energy, "BuyInfo").AddComponent<Text>();
		energyHandler.fullEnergyText = child(energy, "Full").AddComponent<Text>();
		energyHandler.buyButtonOfBuyEnergy = child(energy, "BuyButton");
		energyHandler.energyBuyDialogue = child(child(energy, "DialogueParent"), "Dialogue");
		energyHandler.shopDialogue = child(energy, "Shop");

		// First launch: energy is handed out in full.
		energyHandler.calculateEnergy();
		// Trace: 10 full, minus 1 and minus 2 gives 7. Gems assigned as 15 then 5 total 20.
		// Refilling the 3 missing points at gemsPerEnergy 2 costs 6, leaving 14.
		Assert.Equal(10, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);

		// Three levels played, and gems won (assigning adds them; GameManager reads the saved key).
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(2);
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 15;
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
		Assert.Equal(7, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		Assert.Equal(20, PlayerPrefs.GetInt(GameConstants.totalGems));

		energyHandler.clickOnBuyEnergyDialogue();
		// The dialogue step is expected to leave buyStatus at 0 before the buy button is pressed.
		Assert.Equal(0, energyHandler.buyStatus);
		energyHandler.clickOnBuyEnergyButton();

		Assert.Equal(10, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		Assert.Equal(20 - 3 * 2, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		// The menu text shows the new gem total, so the purchase must also refresh MainMenuUI.
		Assert.Equal("14", mainMenuUI.textForGems.text);
	}

	[Fact]
	public void eachLevelIsPlayedInTheKitchenItsDishesBelongTo()
	{
		// Each pair sits on a kitchen boundary: 1–20 kitchen 0, 21–40 kitchen 1, 41–80 kitchen 2,
		// 81–120 kitchen 3. From 121 it is kitchen 4, checked up to 140.
		int[] levels = { 1, 20, 21, 40, 41, 80, 81, 120, 121, 140 };
		int[] kitchens = { 0, 0, 1, 1, 2, 2, 3, 3, 4, 4 };
		for (int i = 0; i < levels.Length; i++)
		{
			ItemsEconomy.instance.initializeData(levels[i], 1);
			Assert.Equal(kitchens[i], ItemsEconomy.instance.gpNumber);
			Assert.Equal(levels[i], ItemsEconomy.instance.levelNumber);
			// The first sub-level is 0 to GameManager, which starts the tutorial on it.
			Assert.Equal(0, ItemsEconomy.instance.subLevelNumber);
			// initializeData makes one order list per customer of the level.
			Assert.Equal(ItemsEconomy.instance.totalCustomerOfLevel, ItemsEconomy.instance.levelDataList.Count);
		}
		// The tutorial customer of the first level asks for a plain burger.
		ItemsEconomy.instance.initializeData(1, 1);
		List<string> names = new List<string> { "PattyPlate", "Patty", "V-T" };
		// The level's first order is expected to be a one-item list. It holds the id pattyComboId
		// gives for these three names in this order.
		Assert.Equal(new List<string> { ProductsGame.instance.pattyComboId(names) }, ItemsEconomy.instance.levelDataList[0]);
	}

	// ---- Plates assembled as the level's orders ask ----

	GameManager gameManager;
	PlateManager plateManager;
	GameObject kitchen;

	void buildKitchen(int levelNumber)
	{
		// The tutorial gets empty step arrays and a bare hand object, so GameManager finds one
		// without any steps to show.
		Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
		tutorial.hand = new GameObject("Hand");
		tutorial.stepIds = new string[0];
		tutorial.stepTargets = new GameObject[0];
		GameObject managers = new GameObject("Managers");
		gameManager = managers.AddComponent<GameManager>();
		// AddComponent has already run GameManager's Awake and OnEnable. Disabling it now calls
		// OnDisable through Behaviour.enabled, before the level number is set on the next line.
		gameManager.enabled = false;
		gameManager.levelNumber = levelNumber;
		plateManager = managers.AddComponent<PlateManager>();
		plateManager.gameManager = gameManager;
		kitchen = new GameObject("Kitchen");
	}

	T plate<T>(string nameOfItem) where T : Plate, new()
	{
		GameObject go = child(kitchen, typeof(T).Name);
		go.AddComponent<Image>();
		T plate = go.AddComponent<T>();
		plate.plateManager = plateManager;
		plate.nameOfItem = nameOfItem;
		// originalPosition, trash and each plate's own children are new objects under the kitchen
		// or the plate, made for every call.
		plate.originalPosition = child(kitchen, "PlatePlace").transform;
		plate.positionOfItems = child(go, "ItemsPosition").transform;
		plate.parentOfItems = child(go, "Items").transform;
		plate.trash = child(kitchen, "Trash").transform;
		plate.lockOfPlate = child(go, "Lock");
		return plate;
	}

	// A cooked item as its stove hands it over: image, child 0 the plated look.
	GameObject cooked<T>(string nameOfItem, string tag = "Untagged") where T : CookingItem, new()
	{
		GameObject go = child(kitchen, nameOfItem);
		// Only the Mandi items pass a tag; the rest stay "Untagged".
		go.tag = tag;
		go.AddComponent<Image>();
		go.AddComponent<Animation>();
		// The look is added before any other child, so it is GetChild(0) of the item.
		child(go, "Look").AddComponent<Image>();
		T item = go.AddComponent<T>();
		item.nameOfItem = nameOfItem;
		// Every cooked item is priced 10, whatever its kind.
		item.priceOfItem = 10;
		item.plateCookingItemImage = new Sprite();
		return go;
	}

	// A topping as its holder hands a copy over.
	GameObject adOn<T>(string nameOfItem) where T : TappingItems, new()
	{
		GameObject go = child(kitchen, nameOfItem);
		go.AddComponent<Image>();
		go.AddComponent<T>().nameOfItem = nameOfItem;
		return go;
	}

	// The longest order for the dish over the level's three sub-levels.
	static List<string> longestOrder(int level, string dish)
	{
		List<string> longest = null;
		for (int subLevel = 1; subLevel <= 3; subLevel++)
		{
			// Loads sub-levels 1 to 3 one after another, so ItemsEconomy is left on sub-level 3 of
			// this level when the method returns.
			ItemsEconomy.instance.initializeData(level, subLevel);
			foreach (List<string> order in ItemsEconomy.instance.levelDataList)
			{
				foreach (string id in order)
				{
					// Order ids read as "Dish:part+part+…". The parts are the text after the dish
					// name and colon, split on '+', so "Fish:Fish+Lettuce" gives ["Fish",
					// "Lettuce"].
					if (id.StartsWith(dish + ":") && (longest == null || id.Length > string.Join("+", longest).Length))
					{
						longest = new List<string>(id.Substring(dish.Length + 1).Split('+'));
					}
				}
			}
		}
		// Fails the test when none of the three sub-levels orders this dish.
		Assert.NotNull(longest);
		return longest;
	}

	[Fact]
	public void aFishOrderOfKitchen0IsTheIdOfTheFishPlateAssembledAsAsked()
	{
		int level = 15;
		List<string> asked = longestOrder(level, "Fish");
		string orderId = ProductsGame.instance.fishComboId(asked);
		Assert.Contains("Lettuce", asked);
		Assert.Contains("Sauce", asked);
		buildKitchen(level);
		FishPlate fishPlate = plate<FishPlate>("FishPlate");
		plateManager.fishPlates = new FishPlate[] { fishPlate };
		// Lets the components' Start run after the plate array and references are wired.
		Host.frame();

		foreach (string name in asked)
		{
			// Each asked part is sent to the PlateManager call that handles it. A part with no
			// case here is never added, and the id check below would then fail.
			switch (name)
			{
				case "Fish": plateManager.placeCookingItemInPlate(cooked<Fish>(name)); break;
				case "V-P":
					GameObject bun = adOn<SausagesBun>(name);
					// Unlike the other toppings, the bun also gets an Animation before
					// placeSausageBun.
					bun.AddComponent<Animation>();
					plateManager.placeSausageBun(bun);
					break;
				case "Lettuce": plateManager.adAdOn(adOn<AdOn2>(name)); break;
				case "Sauce": plateManager.adAdOn3(adOn<AdOn4>(name)); break;
			}
		}
		Assert.Equal(orderId, fishPlate.idOfProduct);
		// The plate's part names must match the order in both content and order.
		Assert.Equal(asked, fishPlate.orderNames);
	}

	[Fact]
	public void aRiceOrderOfKitchen1IsTheIdOfTheRicePlateAssembledAsAsked()
	{
		int level = 35;
		List<string> asked = longestOrder(level, "ChiniesRice");
		Assert.Contains("RiceSalad", asked);
		buildKitchen(level);
		ChiniesRicePlate ricePlate = plate<ChiniesRicePlate>("ChiniesRicePlate");
		plateManager.chiniesRicePlates = new ChiniesRicePlate[] { ricePlate };
		Host.frame();

		foreach (string name in asked)
		{
			switch (name)
			{
				case "ChiniesRice": plateManager.placeCookingItemInPlate(cooked<ChiniesRice>(name)); break;
				// In this kitchen the sauce goes through adAdOn3 and the salad through adAdOn. The
				// AdOn class used for each differs from kitchen to kitchen.
				case "RiceSauce": plateManager.adAdOn3(adOn<AdOn2_1>(name)); break;
				case "RiceSalad": plateManager.adAdOn(adOn<AdOn4_1>(name)); break;
			}
		}
		Assert.Equal(ProductsGame.instance.chiniesRiceComboId(asked), ricePlate.idOfProduct);
		// The bubble draws the rice and its toppings, the plate itself has no picture.
		Assert.DoesNotContain("ChiniesRicePlate", ProductsGame.instance.getIngridientsList(ricePlate.idOfProduct));
		// The rice itself must be among the ingredients drawn for the plate's id.
		Assert.Contains("ChiniesRice", ProductsGame.instance.getIngridientsList(ricePlate.idOfProduct));
	}

	[Fact]
	public void aPooriOrderOfKitchen2IsTheIdOfThePooriPlateAssembledAsAsked()
	{
		int level = 70;
		List<string> asked = longestOrder(level, "Poori");
		Assert.Contains("PooriSalad", asked);
		buildKitchen(level);
		PooriPlate pooriPlate = plate<PooriPlate>("PooriPlate");
		plateManager.pooriPlates = new PooriPlate[] { pooriPlate };
		Host.frame();

		foreach (string name in asked)
		{
			switch (name)
			{
				case "Poori": plateManager.placeCookingItemInPlate(cooked<Poori>(name)); break;
				case "Bhaji": plateManager.placeCookingItemInPlate(cooked<Bhaji>(name)); break;
				case "PooriSauce": plateManager.adAdOn3(adOn<AdOn2_2>(name)); break;
				// The onion salad reaches the poori from the onion plate.
				case "PooriSalad": Assert.True(plateManager.clickedOnOnion(adOn<AdOn4_2>(name))); break;
			}
		}
		Assert.Equal(ProductsGame.instance.pooriComboId(asked), pooriPlate.idOfProduct);
	}

	[Fact]
	public void aPrathaOrderOfKitchen3IsTheIdOfThePrathaPlateAssembledAsAsked()
	{
		int level = 110;
		List<string> asked = longestOrder(level, "Pratha");
		Assert.Contains("PrathaSalad", asked);
		buildKitchen(level);
		PrathaPlate prathaPlate = plate<PrathaPlate>("PrathaPlate");
		plateManager.prathaPlates = new PrathaPlate[] { prathaPlate };
		Host.frame();

		foreach (string name in asked)
		{
			switch (name)
			{
				case "Pratha": plateManager.placeCookingItemInPlate(cooked<Pratha>(name)); break;
				case "Kabab": plateManager.placeCookingItemInPlate(cooked<Kabab>(name)); break;
				// Here the sauce is AdOn4_3 and the salad AdOn2_3, the reverse of the numbering
				// used in kitchen 1.
				case "PrathaSauce": plateManager.adAdOn3(adOn<AdOn4_3>(name)); break;
				case "PrathaSalad": plateManager.adAdOn(adOn<AdOn2_3>(name)); break;
			}
		}
		Assert.Equal(ProductsGame.instance.prathaComboId(asked), prathaPlate.idOfProduct);
	}

	[Fact]
	public void aMandiOrderOfKitchen4IsTheIdOfTheMandiPlateAssembledAsAsked()
	{
		int level = 150;
		List<string> asked = longestOrder(level, "Mandi");
		Assert.Contains("MandiSauce", asked);
		buildKitchen(level);
		MandiPlate mandiPlate = plate<MandiPlate>("MandiPlate");
		plateManager.mandiPlates = new MandiPlate[] { mandiPlate };
		Host.frame();

		foreach (string name in asked)
		{
			switch (name)
			{
				// The Mandi items carry the tags "mandiRice" and "mandiMeat", which only these two
				// cooked items are given.
				case "MandiRice": plateManager.placeCookingItemInPlate(cooked<MandiRice>(name, "mandiRice")); break;
				case "MandiMeat": plateManager.placeCookingItemInPlate(cooked<MandiMeat>(name, "mandiMeat")); break;
				case "MandiSalad": plateManager.adAdOn(adOn<AdOn2_4>(name)); break;
				case "MandiSauce": plateManager.adAdOn3(adOn<AdOn4_4>(name)); break;
			}
		}
		Assert.Equal(ProductsGame.instance.mandiComboId(asked), mandiPlate.idOfProduct);
	}
}
