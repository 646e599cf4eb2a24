/*
 * Drives kitchen 3 through the test host as a player would. Each test starts from a reset host, an
 * empty save and fresh scene registrations, then enters a level either through the map
 * (playFromMap) or by loading the kitchen straight after boot with ItemsEconomy seeded (kitchen).
 * The full-level test repeatedly picks the waiting customer with the lowest timeOfCustomer and
 * hands the order to serve. serve starts every raw part, finishes each named part through cook,
 * then taps the matching plate. All waiting goes through waitFor, which steps frames and fails
 * after a bound.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 24: the pratha and kabab, tandoor, sugar cane and sweets lines in kitchen 3, the scene
// "GamePlay Little Inida" that MainMenuUI loads for gpNumber 3 (levels 81-120), with the jalaibi
// plates the sweets go on.
public class Kitchen3Tests
{
	public Kitchen3Tests()
	{
		Host.reset();
		// A folder under the temp path named for this class, created before any scene runs.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "Kitchen3Tests");
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
		// The language is stored as already chosen, with the English text file, as a returning
		// player's save would have it.
		PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 1);
		PlayerPrefs.SetString(GameConstants.isSeletedLanguage, "localizedText_en.json");
		// A player this far has had the free auto-serve boost offered (from level 18), which would
		// pause the kitchen until taken.
		PlayerPrefs.SetInt(GameConstants.autoServeBoostFirstUse, 1);
		Scenes.registerAll();
	}

	/// <summary>Level number's stone on the map is tapped, then its target screen's Play.</summary>
	GameManager playFromMap(int levelNumber)
	{
		Host.loadScene(Scenes.boot);
		// Waits for the menu, then runs half a second more before the map is used.
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
		return KitchenPlay.startLevel(levelNumber);
	}

	/// <summary>The kitchen scene on its own, for level and subLevel (1-3), after the boot objects.</summary>
	GameManager kitchen(int level, int subLevel)
	{
		Host.loadScene(Scenes.boot);
		// ItemsEconomy.instance comes from the boot scene, so boot must load first; the level data
		// is set before the kitchen loads, and one frame runs before GameManager is looked up.
		ItemsEconomy.instance.initializeData(level, subLevel);
		Host.loadScene(Scenes.gamePlayLittleInida);
		Host.frame();
		return UnityEngine.Object.FindObjectOfType<GameManager>();
	}

	[Fact]
	public void level93FromTheMapServesEveryLineOfKitchen3AndIsWon()
	{
		GameManager gm = playFromMap(93);
		Assert.Equal(3, gm.gpNumber);
		Assert.True(gm.gplays[3].activeSelf);
		List<string> served = new List<string>();
		// Garbage_Customer ids are ignored, so a customer holding only those is never picked.
		Func<Customer> next = () => gm.customerManager.customerOnTableList.Where(c => c.isWaiting && c.orderID.Any(id => id != "Garbage_Customer")).OrderBy(c => c.timeOfCustomer).FirstOrDefault();
		for (int turn = 0; !gm.gameComplete.levelCompleteDialogue.activeInHierarchy; turn++)
		{
			// Caps the level at 100 served orders or idle waits.
			Assert.True(turn < 100, "the level did not end");
			Customer customer = next();
			if (customer == null)
			{
				// With no one to serve, waits until the level ends or a customer with a real order
				// sits down.
				waitFor(() => gm.gameComplete.levelCompleteDialogue.activeInHierarchy || next() != null);
				continue;
			}
			string orderId = customer.orderID.First(id => id != "Garbage_Customer");
			// Duplicates are counted so the wait below sees exactly one copy removed: a customer
			// asking ["Nan","Nan"] has asked 2, and the wait ends when the count drops to 1.
			int asked = customer.orderID.Count(id => id == orderId);
			serve(gm, orderId);
			waitFor(() => customer.orderID.Count(id => id == orderId) < asked);
			served.Add(orderId);
		}
		// Each entry only has to appear as a substring of some served id.
		string[] lines = { "Nan", "SugerCaneJuice", "+Kabab+PrathaSauce", "+PrathaSalad", "+Jalaibi+Kheer", "+GulabJaman" };
		Assert.All(lines, line => Assert.Contains(served, id => id.Contains(line)));
		ItemsEconomy e = ItemsEconomy.instance;
		Dictionary<string, int> prices = new Dictionary<string, int>
		{
			{ "Nan", e.PRICE_OF_NAN }, { "SugerCaneJuice", e.PRICE_OF_JUICE_SUGER_CANE }, { "Jalaibi", e.PRICE_OF_JALAIBI }, { "Kheer", e.PRICE_OF_KHEER },
			{ "GulabJaman", e.PRICE_OF_GULAB_JAMAN }, { "Pratha", e.PRICE_OF_PRATHA }, { "Kabab", e.PRICE_OF_KABAB }, { "PrathaSauce", e.PRICE_OF_PRATHA_SAUCE },
			{ "PrathaSalad", e.PRICE_OF_PRATHA_SALAD }, { "JalaibiPlate", 0 }, { "PrathaPlate", 0 }
		};
		// Coins must equal the sum of every served part's price, and plate names are priced 0. A
		// name missing from the table throws and fails the test. For example, Pratha, Kabab and
		// PrathaSauce add PRICE_OF_PRATHA + PRICE_OF_KABAB + PRICE_OF_PRATHA_SAUCE.
		Assert.Equal(served.Sum(id => FirstSession.namesOf(id).Sum(name => prices[name])), gm.currentCoins);
		// At least the target, since the loop may serve past it before the dialogue shows.
		Assert.True(gm.serveDishes >= gm.targetLDishes);
	}

	[Fact]
	public void tutorialLevel81PutsTheHandOnEachJalaibiStepAndThenOnPratha()
	{
		GameManager gm = playFromMap(81);
		Tutorial tutorial = Tutorial.instance;
		StoveManager stoves = gm.stoveManager;
		PlateManager plates = gm.plateManager;
		// The test relies on the cooking items' list order: index 0 is the jalaibi, 1 the pratha,
		// 2 the kabab.
		Jalaibi jalaibi = (Jalaibi)gm.cookingItemManager.cookingItems[0];
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting));
		Assert.Single(gm.customerManager.customerOnTableList);
		Assert.True(tutorial.hand.activeSelf);
		Assert.Equal(jalaibi.transform.position, tutorial.hand.transform.position);

		tap(jalaibi.gameObject);
		// The hand hides on the tap and only shows again once it has moved to the stove.
		Assert.False(tutorial.hand.activeSelf);
		waitFor(() => tutorial.hand.activeSelf);
		Assert.Equal(stoves.jalaibiStoves[0].transform.position, tutorial.hand.transform.position);
		tap(stoves.jalaibiStoves[0].itemOnStove);
		Assert.Equal(plates.sheeraPlates[0].transform.position, tutorial.hand.transform.position);
		tap(plates.sheeraPlates[0].gameObject);
		Assert.Equal(plates.jalaibiPlates[0].transform.position, tutorial.hand.transform.position);
		tap(plates.jalaibiPlates[0].gameObject);
		// The second customer's first order starts with Pratha, after exactly one dish served.
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting && c.orderID[0].StartsWith("Pratha")));
		Assert.Equal(1, gm.serveDishes);

		// Pratha: its source, its stove when cooked, the kabab once it is plated, the kabab's
		// stove, then the plate.
		CookingItem pratha = gm.cookingItemManager.cookingItems[1], kabab = gm.cookingItemManager.cookingItems[2];
		Assert.Equal(pratha.transform.position, tutorial.hand.transform.position);
		tap(pratha.gameObject);
		waitFor(() => tutorial.hand.activeSelf);
		Assert.Equal(stoves.prathaStoves[0].transform.position, tutorial.hand.transform.position);
		tap(stoves.prathaStoves[0].itemOnStove);
		Assert.Equal(kabab.transform.position, tutorial.hand.transform.position);
		tap(kabab.gameObject);
		waitFor(() => tutorial.hand.activeSelf);
		Assert.Equal(stoves.kababStoves[0].transform.position, tutorial.hand.transform.position);
		tap(stoves.kababStoves[0].itemOnStove);
		Assert.Equal(plates.prathaPlates[0].transform.position, tutorial.hand.transform.position);
	}

	[Fact]
	public void aToppingWithNoPlateToTakeItIsThrownAwayAndNoPlateChanges()
	{
		GameManager gm = kitchen(93, 1);
		PrathaPlate plate = gm.plateManager.prathaPlates[0];
		// Index 1 is the pratha source; cook takes it off its stove onto the first pratha plate.
		tap(gm.cookingItemManager.cookingItems[1].gameObject);
		cook(gm, "Pratha");
		Assert.True(plate.isMainItemPlaced);
		List<string> before = new List<string>(plate.orderNames);

		// No kabab yet: the salad and the sauce are refused; no jalaibi on a plate: the kheer is.
		tap(gm.vegitableManager.vegitables[0].gameObject);
		tap(gm.sauceManager.sauces[0].gameObject);
		tap(gm.sweetManager.sweets[0].gameObject);
		// Long enough for thrown toppings to go; one object of each topping type then means only
		// the source is left.
		Host.advance(2.5f);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AdOn2_3>());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AdOn4_3>());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AdOn1_3>());
		Assert.Equal(before, plate.orderNames);
		// Only the pratha itself sits under the plate.
		Assert.Equal(1, plate.parentOfItems.childCount);
		Assert.False(gm.plateManager.jalaibiPlates[0].isMainItemPlaced);
	}

	[Fact]
	public void anUpgradedTandoorBakesTwoNanFasterOntoTwoHolders()
	{
		// Set before the kitchen loads, so the economy starts with tandoor tier 1: a 5-second
		// timer and holder 1 unlocked.
		PlayerPrefs.SetInt(GameConstants.upgradeTandoor + "1", 1);
		GameManager gm = kitchen(84, 1);
		Tandoor tandoor = gm.indianDishesHolderManager.tandoor;
		NanHolder[] holders = gm.indianDishesHolderManager.nanHolder;
		Assert.Equal(5, ItemsEconomy.instance.TIMER_OF_TANDOOR);
		Assert.False(holders[1].isLocked);

		tap(tandoor.gameObject);
		// At 4.8 s, just under the timer, nothing has landed; by 6 s holders 0 and 1 hold a nan
		// each and holder 2 stays empty.
		Host.advance(4.8f);
		Assert.True(holders[0].isFree && holders[1].isFree);
		Host.advance(1.2f);
		Assert.NotNull(holders[0].nanOnPlace);
		Assert.NotNull(holders[1].nanOnPlace);
		Assert.Null(holders[2].nanOnPlace);
	}

	/// <summary>
	/// Makes one order as a player would and taps it to serve. A plate is put together in the order
	/// the id names its parts (the stoves all started first): the cooked items, a jalaibi through
	/// its sheera bowl, then the toppings.
	/// </summary>
	void serve(GameManager gm, string orderId)
	{
		IndianDishesHolderManager dishes = gm.indianDishesHolderManager;
		if (orderId == "SugerCaneJuice")
		{
			GameObject glass = null;
			// The glass is captured inside the wait, skipping glasses already sent to a customer.
			waitFor(() => (glass = dishes.holder_SugerCanes.Select(h => h.glassOnPosition).FirstOrDefault(g => g != null && !g.GetComponent<SugerCan_JuiceGlass>().isSentToCustomer)) != null);
			tap(glass);
			return;
		}
		if (orderId == "Nan")
		{
			GameObject nan = null;
			// Only nan that can take a tap (raycastTarget on) and have not been sent count as
			// landed.
			Func<GameObject> landed = () => dishes.nanHolder.Select(h => h.nanOnPlace).FirstOrDefault(n => n != null && n.GetComponent<Image>().raycastTarget && !n.GetComponent<Nan>().isSentToCustomer);
			// The tandoor is tapped only when no nan is ready and it is idle.
			if (landed() == null && !dishes.tandoor.isWorking)
			{
				tap(dishes.tandoor.gameObject);
			}
			waitFor(() => (nan = landed()) != null);
			tap(nan);
			return;
		}
		// The first name is left out; the rest are the parts in the order they go on the plate.
		string[] names = FirstSession.namesOf(orderId).Skip(1).ToArray();
		// Every raw part is tapped first, so all stoves are working before any plating.
		foreach (CookingItem raw in gm.cookingItemManager.cookingItems.Where(c => names.Contains(c.nameOfItem)))
		{
			tap(raw.gameObject);
		}
		foreach (string name in names)
		{
			cook(gm, name);
		}
		Plate plate = null;
		// Looks among both pratha and jalaibi plates for one whose id equals the whole order and
		// is not yet sent.
		waitFor(() => (plate = gm.plateManager.prathaPlates.Cast<Plate>().Concat(gm.plateManager.jalaibiPlates).FirstOrDefault(p => p.idOfProduct == orderId && !p.isSentToCustomer)) != null);
		tap(plate.gameObject);
	}

	/// <summary>Puts the named part on its plate: a cooked item from its stove, or a topping.</summary>
	void cook(GameManager gm, string name)
	{
		// A name with no cooking item is taken to be a topping.
		CookingItem raw = gm.cookingItemManager.cookingItems.FirstOrDefault(c => c.nameOfItem == name);
		if (raw == null)
		{
			TappingItems topping = gm.vegitableManager.vegitables.Cast<TappingItems>().Concat(gm.sauceManager.sauces).Concat(gm.sweetManager.sweets).First(t => t.nameOfItem == name);
			tap(topping.gameObject);
			// AdOn4_3 toppings get 2.2 s to land, the others 0.2 s.
			Host.advance(topping is AdOn4_3 ? 2.2f : 0.2f);
			return;
		}
		CookingItem cooking = null;
		// Matches the exact type of the raw item on a stove, then waits until it is cooked.
		waitFor(() => (cooking = UnityEngine.Object.FindObjectsOfType<CookingItem>().FirstOrDefault(c => c.GetType() == raw.GetType() && c.occupiesStove != null)) != null && cooking.isCooked);
		tap(cooking.gameObject);
		// After any cooked item, a sheera bowl holding something is tapped to move it on to a
		// jalaibi plate.
		SheeraPlate bowl = gm.plateManager.sheeraPlates.FirstOrDefault(p => p.isMainItemPlaced);
		if (bowl != null)
		{
			tap(bowl.gameObject);
		}
	}

	static void waitFor(Func<bool> shown)
	{
		for (int frames = 0; !shown(); frames++)
		{
			// At 30 frames per second, 2700 frames is 90 s.
			Assert.True(frames < 30 * 90, "waited 90 s");
			Host.frame();
		}
	}

	static void tap(GameObject go)
	{
		// Host.tap returns false when the tap hit no object.
		Assert.True(Host.tap(go), "tap on " + go.name + " reached nothing");
	}
}
