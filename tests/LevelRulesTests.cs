/*
 * Drives the kitchen through burning, binning, boosts, the cupcake, the end of a level and
 * pausing, on scenes booted as a returning player. startLevel fills ItemsEconomy and the level,
 * sub-level and bonus prefs before loading the kitchen; some tests instead go through the menu,
 * map and target screen. serve makes one order as a player would and playToTheEnd repeats it for
 * the first waiting customer until an end dialogue shows. waitFor steps frames until a condition
 * holds or a simulated limit fails the test. The ads manager's static event subscriptions are
 * ended both at construction and in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 27-31 in kitchen 0, on the example's scenes: burn and trash against the side target and in
// the bonus level, the boosts a level starts with and auto-serve, the cupcake, the level end with
// its paid extension and video, pause and leaving. Each level starts as Level.selectLevel leaves
// it: ItemsEconomy holds the level's data and the kitchen scene loads.
public class LevelRulesTests : IDisposable
{
	public LevelRulesTests()
	{
		// Called before Host.reset, so an ads manager still in the scene is found and ended before
		// the scene is cleared.
		quitAds();
		Host.reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "LevelRulesTests");
		Directory.CreateDirectory(Application.persistentDataPath);
		// Cleared first so energy, gems, coins, stock and unlocks start at the game's defaults;
		// then consent and a language are stored as already chosen.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("ConsentValue", 2);
		PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 1);
		PlayerPrefs.SetString(GameConstants.isSeletedLanguage, Scenes.languageFiles[0]);
		Consent.firstRunOnly = false;
		Scenes.registerAll();
		Host.loadScene(Scenes.boot);
		// Half a second for the boot scene to reach the main menu, which several tests find with
		// FindObjectOfType<MainMenuUI>.
		Host.advance(0.5f);
	}

	/// <summary>
	/// xUnit calls this after each test, so the ads are ended before the next test boots the game
	/// again.
	/// </summary>
	public void Dispose()
	{
		quitAds();
	}

	/// <summary>
	/// The ads manager's subscriptions to the ironSource events are static and outlive Host.reset, as
	/// they would outlive a scene but not the app; each test ends the app's ads as a quit would.
	/// </summary>
	static void quitAds()
	{
		// Null when no ads manager is in the scene, and then there is nothing to end.
		AdmobMediationManager ads = UnityEngine.Object.FindObjectOfType<AdmobMediationManager>();
		if (ads != null)
		{
			ads.onApplicationQuit();
		}
	}

	/// <summary>
	/// A property rather than a stored field, so each read gets the instance that exists after
	/// Host.reset and the latest scene load.
	/// </summary>
	static ItemsEconomy economy { get { return ItemsEconomy.instance; } }

	/// <summary>
	/// Tests compare these counters to 1, 2 or 3, so each test relies on them starting at zero
	/// after the constructor.
	/// </summary>
	static Player_Stat statistics { get { return achievementManager.instance.data.statistics; } }

	/// <summary>The kitchen of level/subLevel (1-3), as the map's play button loads it.</summary>
	static GameManager startLevel(int level, int subLevel, bool bonus = false)
	{
		// The kitchen reads the economy's level data and these three prefs when it starts, so all
		// must be set before loadScene. The one frame lets GameManager start before it is
		// returned.
		economy.initializeData(level, subLevel);
		PlayerPrefs.SetInt(GameConstants.levelNumber, level);
		PlayerPrefs.SetInt(GameConstants.subLevels, subLevel);
		PlayerPrefs.SetInt(GameConstants.bunusLevelCheck, bonus ? 1 : 0);
		Host.loadScene(Scenes.gamePlay);
		Host.frame();
		return UnityEngine.Object.FindObjectOfType<GameManager>();
	}

	static void tap(GameObject go)
	{
		// Fails with the object's name when the tap reached no receiver, rather than letting the
		// test go on silently.
		Assert.True(Host.tap(go), "tap on " + go.name + " reached nothing");
	}

	static GameObject child(GameObject root, string name)
	{
		return FirstSession.child(root, name);
	}

	static void waitFor(Func<bool> shown, float seconds = 60f)
	{
		// Each frame counts as 1/30 s of the limit: the default 60 s allows at most 1800 frames.
		for (float t = 0f; !shown(); t += 1f / 30f)
		{
			Assert.True(t < seconds, "waited " + seconds + " s");
			Host.frame();
		}
	}

	/// <summary>A patty tapped onto the first patty stove, left there until it burns.</summary>
	static CookingItem burnPatty(GameManager gm, int stove = 0)
	{
		PattyStove pattyStove = gm.stoveManager.pattyStove[stove];
		// cookingItems[0] is used as the raw patty. The new patty is then read back from the
		// chosen stove's itemOnStove.
		tap(gm.cookingItemManager.cookingItems[0].gameObject);
		CookingItem patty = pattyStove.itemOnStove.GetComponent<CookingItem>();
		// The limit is the cook timer plus the burn timer plus 1 s of slack; with timers of 7 s
		// and 10 s, that is 18 s.
		waitFor(() => patty.isBurnt, economy.TIMER_OF_COOKING_PATTY_STOVE + economy.TIMER_OF_BURNING_PATTY_STOVE + 1f);
		return patty;
	}

	/// <summary>
	/// Makes one kitchen-0 order as a player would: a filled glass, a cake from the cake maker, or a
	/// plate built from the names of the order in their order (the cooked main item, then the bun and
	/// add-ons). Taps what it made unless auto-serve takes it.
	/// </summary>
	static void serve(GameManager gm, string orderId, bool tapToServe = true)
	{
		if (orderId == ProductsGame.instance.glass_ID())
		{
			Glass glass = null;
			// The juice is not made here: the test waits for a glass the kitchen has filled, that
			// is active and not yet sent.
			waitFor(() => (glass = gm.glassHolderManager.glasses.FirstOrDefault(g => g.isFilled && g.gameObject.activeInHierarchy && !g.isSentToCustomer)) != null);
			if (tapToServe)
			{
				tap(glass.gameObject);
			}
			return;
		}
		if (orderId == ProductsGame.instance.cake_ID())
		{
			Cake cake = null;
			// A cake counts as ready when its holder shows it with its Image a raycast target, so
			// a tap can reach it.
			Func<Cake> readyCake = () => gm.dessertHolderManager.cakeHolders.Where(h => h.cakeOnPlace != null && h.cakeOnPlace.GetComponent<Image>().raycastTarget)
				.Select(h => h.cakeOnPlace.GetComponent<Cake>()).FirstOrDefault();
			// The maker is tapped only when no cake is ready and it is idle, so one that is
			// already cutting is not started again.
			if (readyCake() == null && !gm.cakeMaker.isWorking)
			{
				tap(gm.cakeMaker.gameObject);
			}
			waitFor(() => (cake = readyCake()) != null);
			if (tapToServe)
			{
				tap(cake.gameObject);
			}
			return;
		}
		Plate plate = null;
		// The names come in the order of the id, e.g. "Patty:PattyPlate+Patty+V-T" gives
		// PattyPlate, Patty, V-T. PattyPlate is neither a cooked item, a topping nor a bun, so for
		// it only the 0.3 s wait runs.
		foreach (string name in FirstSession.namesOf(orderId))
		{
			CookingItem raw = gm.cookingItemManager.cookingItems.FirstOrDefault(c => c.nameOfItem == name);
			TappingItems topping = gm.vegitableManager.vegitables.Cast<TappingItems>().Concat(gm.sauceManager.sauces).FirstOrDefault(t => t.nameOfItem == name);
			if (raw != null)
			{
				// A patty or fish already on a stove and not burnt is reused, so a second raw one
				// is tapped only when none is cooking.
				Func<CookingItem> onStove = () => UnityEngine.Object.FindObjectsOfType<CookingItem>().FirstOrDefault(c => c.GetType() == raw.GetType() && c.occupiesStove != null && !c.isBurnt);
				if (onStove() == null)
				{
					tap(raw.gameObject);
				}
				CookingItem cooking = onStove();
				waitFor(() => cooking.isCooked);
				tap(cooking.gameObject);
				// After the tap the cooked item sits under a plate's parentOfItems; that plate
				// then takes the bun and toppings, and its id is checked at the end.
				plate = gm.plateManager.pattyPlates.Cast<Plate>().Concat(gm.plateManager.fishPlates).First(p => cooking.transform.parent == p.parentOfItems);
			}
			else if (topping != null)
			{
				tap(topping.gameObject);
			}
			else if (name == "V-T" || name == "V-P")
			{
				tap(UnityEngine.Object.FindObjectsOfType<Bun>().First(b => (b is SausagesBun) == (name == "V-P")).gameObject);
			}
			Host.advance(0.3f);
		}
		// Once every name is added, the plate's id must read as the order, e.g.
		// "Patty:PattyPlate+Patty+V-T".
		Assert.Equal(orderId, plate.idOfProduct);
		// Left untapped when auto-serve is meant to take the item to the customer.
		if (tapToServe)
		{
			tap(plate.gameObject);
		}
	}

	/// <summary>Serves every order of the customers as they come until the level's end screen shows.</summary>
	static void playToTheEnd(GameManager gm)
	{
		GameComplete end = gm.gameComplete;
		float waited = 0f;
		// Stops on a won or lost level, or on the warning dialogue that offers more time or
		// customers.
		while (!end.levelCompleteDialogue.activeInHierarchy && !end.levelFailDialogue.activeInHierarchy && !gm.warningDialogue.activeInHierarchy)
		{
			// A served order is rewritten to "Garbage_Customer" in the customer's list, so
			// customers left with only that id are skipped.
			Customer customer = gm.customerManager.customerOnTableList.FirstOrDefault(c => c.isWaiting && c.orderID.Any(id => id != "Garbage_Customer"));
			if (customer == null)
			{
				Host.frame();
				waited += 1f / 30f;
				Assert.True(waited < 120f, "the level did not end");
				continue;
			}
			// The 120 s limit counts only time with no customer waiting, so it restarts after each
			// serve.
			waited = 0f;
			string orderId = customer.orderID.First(id => id != "Garbage_Customer");
			serve(gm, orderId);
			waitFor(() => !customer.orderID.Contains(orderId));
			// One second for the customer to take the dish before the next one is looked for.
			Host.advance(1f);
		}
	}

	#region job 27: burn and trash

	[Fact]
	public void aPattyLeftOnItsStoveBurnsAndFailsALevelWhoseSideTargetIsNoBurning()
	{
		GameManager gm = startLevel(12, 1);
		// Level 12's side target is the burn one.
		Assert.Equal(economy.burnStatusNumber, gm.sideTarget);
		// Read before the burn, since losing the level spends one energy.
		int energy = economy.SET_GET_TOTAL_ENERGY_OF_GAME;

		CookingItem patty = burnPatty(gm);

		Assert.False(patty.isCooked);
		Assert.Equal(1, statistics.items_burned);
		// One burn is enough to set the side target's status.
		Assert.True(gm.sideTargetStatus);
		// The fail dialogue is expected within 4.5 s of the burn.
		Host.advance(4.5f);
		Assert.True(gm.gameComplete.levelFailDialogue.activeInHierarchy);
		Assert.True(gm.gameComplete.sideTarget.enabled);
		Assert.Equal(energy - 1, economy.SET_GET_TOTAL_ENERGY_OF_GAME);
		// Failing clears the customers' table list.
		Assert.Empty(gm.customerManager.customerOnTableList);
	}

	[Fact]
	public void aBinFailsALevelWhoseSideTargetIsNoTrashWhereABurnDoesNot()
	{
		GameManager gm = startLevel(13, 1);
		Assert.Equal(economy.binStatusNumber, gm.sideTarget);

		CookingItem patty = burnPatty(gm);
		// On a no-trash level the burn alone leaves the status unset; tapping the burnt patty bins
		// it, and that sets it.
		Assert.False(gm.sideTargetStatus);
		tap(patty.gameObject);
		Host.advance(0.5f);
		Assert.True(gm.sideTargetStatus);
		Host.advance(4.5f);
		Assert.True(gm.gameComplete.levelFailDialogue.activeInHierarchy);
	}

	[Fact]
	public void anAngryCustomerLeavingFailsALevelWhoseSideTargetIsNoAngryCustomers()
	{
		GameManager gm = startLevel(11, 1);
		Assert.Equal(economy.customerAngryStatusNumber, gm.sideTarget);

		// Level 11's first customer is left unserved; the limit allows for its patience to run out
		// and for it to leave.
		waitFor(() => statistics.angry_customers == 1, 90f);
		Assert.True(gm.sideTargetStatus);
		Host.advance(4.5f);
		Assert.True(gm.gameComplete.levelFailDialogue.activeInHierarchy);
	}

	[Fact]
	public void withoutASideTargetBurnsBinsAndAngryCustomersOnlyCountInStatistics()
	{
		// A timed level, which runs on while its customers leave unserved.
		GameManager gm = startLevel(9, 3);
		Assert.Equal(0, gm.sideTarget);
		PattyStove stove = gm.stoveManager.pattyStove[0];

		// The first customer is never served: angry at half its patience, gone at the end.
		waitFor(() => gm.customerManager.customerOnTableList.Count > 0);
		Customer first = gm.customerManager.customerOnTableList[0];
		waitFor(() => first.isAngery);
		// The count rises only when the angry customer leaves: 0 while it is still at the table, 1
		// once it has gone.
		Assert.Equal(0, statistics.angry_customers);
		waitFor(() => !gm.customerManager.customerOnTableList.Contains(first));
		Assert.Equal(1, statistics.angry_customers);

		// A burnt patty tapped goes to the bin and frees its stove.
		CookingItem burnt = burnPatty(gm);
		tap(burnt.gameObject);
		// The stove is free at once; the burnt patty itself only disappears during the next half
		// second.
		Assert.True(stove.isFree);
		Host.advance(0.5f);
		// Unity's == treats a destroyed object as null, so this checks that the patty was removed.
		Assert.True(burnt == null);
		Assert.Equal(1, statistics.items_burned);
		Assert.Equal(1, statistics.items_trashed);

		// A plate no customer asked for, tapped twice in a row, is binned and comes back empty.
		tap(gm.cookingItemManager.cookingItems[0].gameObject);
		CookingItem patty = stove.itemOnStove.GetComponent<CookingItem>();
		waitFor(() => patty.isCooked, economy.TIMER_OF_COOKING_PATTY_STOVE + 1f);
		tap(patty.gameObject);
		PattyPlate plate = gm.plateManager.pattyPlates[0];
		Assert.True(plate.isMainItemPlaced);
		tap(plate.gameObject);
		// The first tap only arms the plate (doubleTap is 1); the second one bins it.
		Assert.Equal(1, plate.doubleTap);
		tap(plate.gameObject);
		Host.advance(0.7f);
		Assert.False(plate.isMainItemPlaced);
		Assert.Equal(0, plate.parentOfItems.childCount);
		// Two items binned: the burnt patty and the plate.
		Assert.Equal(2, statistics.items_trashed);

		// With no side target, neither the burn, the bins nor the angry customer set the status,
		// so the level plays on.
		Assert.False(gm.sideTargetStatus);
		Host.advance(4.5f);
		Assert.False(gm.gameComplete.levelFailDialogue.activeInHierarchy);
		Assert.True(gm.gamePlayUI.activeSelf);
	}

	[Fact]
	public void aBonusLevelEndsAtTheThirdBinnedItem()
	{
		// Stoves 1 and 2 are unlocked (i runs 1 to 2), so three patties can cook at once.
		for (int i = 1; i < 3; i++)
		{
			PlayerPrefs.SetInt(GameConstants.unlockPattyStoves + i, 1);
		}
		int energy = economy.SET_GET_TOTAL_ENERGY_OF_GAME;
		GameManager gm = startLevel(5, 1, true);
		Assert.True(gm.bonusLevelHeader.activeSelf);
		// Starting a bonus level spends one energy.
		Assert.Equal(energy - 1, economy.SET_GET_TOTAL_ENERGY_OF_GAME);

		for (int i = 0; i < 3; i++)
		{
			tap(gm.cookingItemManager.cookingItems[0].gameObject);
		}
		// Each of the three taps is expected to have left a patty on its own stove.
		CookingItem[] patties = gm.stoveManager.pattyStove.Select(s => s.itemOnStove.GetComponent<CookingItem>()).ToArray();
		waitFor(() => patties.All(p => p.isBurnt), economy.TIMER_OF_COOKING_PATTY_STOVE + economy.TIMER_OF_BURNING_PATTY_STOVE + 1f);
		tap(patties[0].gameObject);
		tap(patties[1].gameObject);
		Host.advance(0.5f);
		Assert.Equal(2, gm.itemIsInBinCount);
		Assert.False(gm.gameComplete.levelOverDialogue.activeInHierarchy);
		// After two bins the level goes on; the trash UI's second child shows iconTrash_off.
		Assert.Same(gm.iconTrash_off, gm.trashUI.transform.GetChild(1).GetComponent<Image>().sprite);

		tap(patties[2].gameObject);
		Host.advance(0.5f);
		Assert.True(gm.gameComplete.levelOverDialogue.activeInHierarchy);
		// The third bin ends the level and the bin count goes back to 0.
		Assert.Equal(0, gm.itemIsInBinCount);
	}

	[Fact]
	public void aBonusLevelEndsAtTheThirdAngryCustomer()
	{
		GameManager gm = startLevel(5, 1, true);

		// Two angry customers leave the level running, with the angry-customer icon in its off
		// state; the third ends it.
		waitFor(() => statistics.angry_customers == 2, 90f);
		Assert.False(gm.gameComplete.levelOverDialogue.activeInHierarchy);
		Assert.Same(gm.iconAngryCustomer_off, gm.angryCustomerUI.transform.GetChild(1).GetComponent<Image>().sprite);
		waitFor(() => statistics.angry_customers == 3, 60f);
		Host.advance(0.5f);
		Assert.True(gm.gameComplete.levelOverDialogue.activeInHierarchy);
		// The level-over screen shows 0 gems for this run.
		Assert.Equal("0", gm.gameComplete.targetGemsTextForLevelover.text);
	}

	#endregion

	#region job 28: boosts

	[Fact]
	public void theFourBoostsBoughtOnTheTargetScreenApplyInTheLevelAndAreSpent()
	{
		// Level 15 reached: every pre-level boost is unlocked; one of each in stock.
		for (int level = 1; level <= 15; level++)
		{
			PlayerPrefs.SetInt(GameConstants.levelNumber + level, 1);
		}
		economy.SET_GET_TOTAL_BOOST_NO_BURN = 1;
		economy.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
		economy.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY = 1;
		economy.SET_GET_TOTAL_BOOST_DOUBLE_COINS = 1;
		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		tap(child(ui.mainMenuScreen, "PlayButton"));
		Host.advance(0.7f);
		LevelManager map = ui.levelSelectionScreen.GetComponent<LevelManager>();
		tap(map.levels[14].gameObject);
		Host.advance(0.5f);
		// Each boost tapped on the target screen spends the one in stock, so afterwards the four
		// counts add up to 0.
		foreach (Boosts boost in UnityEngine.Object.FindObjectOfType<BoostsManager>().boosts)
		{
			tap(boost.gameObject);
		}
		Assert.Equal(0, economy.SET_GET_TOTAL_BOOST_NO_BURN + economy.SET_GET_TOTAL_BOOST_INSTANT_COOK + economy.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY + economy.SET_GET_TOTAL_BOOST_DOUBLE_COINS);
		tap(child(map.targetScreen, "PlayButton"));
		waitFor(() => UnityEngine.Object.FindObjectOfType<GameManager>() != null, 5f);
		GameManager gm = UnityEngine.Object.FindObjectOfType<GameManager>();
		Host.frame();

		Assert.Equal(15, gm.levelNumber);
		// All four boosts show in the kitchen and count as used.
		Assert.All(gm.powerUps.powerUpImages, image => Assert.True(image.gameObject.activeSelf));
		Assert.Equal(4, statistics.boosts_used);

		// Instant cooking: the patty is cooked at once; no burning: it stays cooked.
		tap(gm.cookingItemManager.cookingItems[0].gameObject);
		CookingItem patty = gm.stoveManager.pattyStove[0].itemOnStove.GetComponent<CookingItem>();
		Host.advance(0.2f);
		Assert.True(patty.isCooked);
		// The patty is left the whole burn timer plus 5 s more and must still not burn.
		Host.advance(economy.TIMER_OF_BURNING_PATTY_STOVE + 5f);
		Assert.False(patty.isBurnt);

		// No angry customers: the first one's patience does not run down.
		Customer first = gm.customerManager.customerOnTableList[0];
		float patience = first.timeOfCustomer;
		// Waiting past the customer's full patience plus 5 s leaves it waiting, calm and with its
		// timer unchanged.
		Host.advance(patience + 5f);
		Assert.True(first.isWaiting);
		Assert.False(first.isAngery);
		Assert.Equal(patience, first.timeOfCustomer);

		// Double coins: the level counts twice what the customer paid.
		foreach (string orderId in first.orderID.ToList())
		{
			serve(gm, orderId);
			Host.advance(1f);
		}
		waitFor(() => gm.currentCoins > 0, 5f);
		// The level counts double what the customer's items are worth: a reward of 20 gives 40
		// coins.
		Assert.Equal(2 * first.rewardOfItems, gm.currentCoins);

		// Leaving the level clears the boosts, so the next level starts without them.
		tap(child(gm.gamePlayUI, "PauseButton"));
		Host.advance(0.5f);
		tap(child(gm.uiManager.pauseDialogue, "ExitButton"));
		Host.advance(0.5f);
		tap(child(gm.uiManager.energyDialogue, "YesButton"));
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.autoOfCustomer) + PlayerPrefs.GetInt(GameConstants.autoOfStoves)
			+ PlayerPrefs.GetInt(GameConstants.instantOfStoves) + PlayerPrefs.GetInt(GameConstants.doubleCoins));
	}

	[Fact]
	public void autoServeOfferedFreeOnceItsLevelIsReachedPausesTheGameThenServesWhatIsReady()
	{
		GameManager gm = startLevel(18, 1);
		AutoServeCustomerBoost autoServe = gm.powerUps.autoServe;

		// The free first use holds the game until it is taken.
		Assert.Equal(0f, Time.timeScale);
		Assert.True(autoServe.buyFreeButton.activeSelf);
		Host.advance(5f);
		// Five seconds pass with no customer, since time is stopped.
		Assert.Equal(0, gm.customerCounter);
		tap(autoServe.gameObject);
		Host.advance(0.5f);
		Assert.True(autoServe.buyDialogue.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		int gems = economy.SET_GET_TOTAL_GEMS_OF_GAME;
		tap(child(autoServe.buyDialogue, "OkButton"));
		Assert.Equal(1f, Time.timeScale);
		Assert.True(autoServe.isActive);
		// The free use costs no gems.
		Assert.Equal(gems, economy.SET_GET_TOTAL_GEMS_OF_GAME);

		// Ready items go to the customers who ordered them without a tap: a juice, then a burger
		// as soon as its plate is complete.
		waitFor(() => gm.customerManager.customerOnTableList.Count > 0);
		Customer first = gm.customerManager.customerOnTableList[0];
		Assert.Equal(new List<string> { ProductsGame.instance.glass_ID() }, first.orderID);
		// The juice is served with no tap; its order becomes "Garbage_Customer" once it has gone.
		waitFor(() => first.orderID[0] == "Garbage_Customer");
		Customer burger = null;
		waitFor(() => (burger = gm.customerManager.customerOnTableList.FirstOrDefault(c => c.isWaiting && c.orderID[0].StartsWith("Patty"))) != null);
		string order = burger.orderID[0];
		// Built but not tapped: auto-serve has to take the finished plate within 2 s.
		serve(gm, order, false);
		waitFor(() => burger.orderID[0] == "Garbage_Customer", 2f);

		// A later level with one boost in stock: the tap spends it and the count shows none left.
		economy.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER = 1;
		// A second kitchen is loaded; the earlier GameManager is not used again.
		autoServe = startLevel(18, 2).powerUps.autoServe;
		Assert.Equal("1", autoServe.textForNumberOfBoosts.text);
		tap(autoServe.gameObject);
		Assert.True(autoServe.isActive);
		Assert.Equal(0, economy.SET_GET_TOTAL_BOOST_AUTO_SERVE_CUSTOMER);
		// With the stock spent, the count shows "+" in place of a number.
		Assert.Equal("+", autoServe.textForNumberOfBoosts.text);
	}

	#endregion

	#region job 29: cupcake

	[Fact]
	public void aCupcakeCalmsTheLeastPatientOfTheWaitingCustomers()
	{
		// Level 11: the first customer orders three things (60 s of patience), the second one (20 s).
		GameManager gm = startLevel(11, 1);
		CupCakes cupCakes = gm.cupCakes;
		// A player starts with five cupcakes.
		Assert.Equal("5", cupCakes.cupcakeText.text);

		// No customer waits yet: nothing is given or spent.
		tap(cupCakes.gameObject);
		// Nobody waits yet, so the tap spends nothing.
		Assert.Equal(5, economy.SET_GET_TOTAL_CUPCAKE_OF_GAME);

		waitFor(() => gm.customerManager.customerOnTableList.Count(c => c.isWaiting) == 2, 15f);
		Customer first = gm.customerManager.customerOnTableList[0];
		Customer second = gm.customerManager.customerOnTableList[1];
		waitFor(() => second.isAngery, 20f);
		// The one-item order has less patience than the three-item one, so it is the least
		// patient.
		Assert.True(second.timeOfCustomer < first.timeOfCustomer);
		float firstPatience = first.timeOfCustomer;

		tap(cupCakes.gameObject);
		Assert.Equal(4, economy.SET_GET_TOTAL_CUPCAKE_OF_GAME);
		Assert.Equal("4", cupCakes.cupcakeText.text);
		Host.advance(0.6f);
		Assert.False(second.isAngery);
		// The cupcake restores the full customer time and refills the bar (to two decimal places);
		// the other customer keeps losing patience.
		Assert.Equal(gm.targetLCustomerTime, second.timeOfCustomer);
		Assert.Equal(1f, second.patienceBar.fillAmount, 2);
		Assert.True(first.timeOfCustomer <= firstPatience);
	}

	#endregion

	#region job 30: level end

	[Fact]
	public void aLevelWonOnItsThirdSubLevelPaysFiveGemsAndItsKeyOpensTheNextLevelAndShowsThreeStars()
	{
		// Sub-level 3 of level 1: five dishes to serve before the clock ends it.
		GameManager gm = startLevel(1, 3);
		int gems = economy.SET_GET_TOTAL_GEMS_OF_GAME;
		playToTheEnd(gm);

		GameComplete end = gm.gameComplete;
		Assert.True(end.levelCompleteDialogue.activeInHierarchy);
		// The end screen fills its texts after it shows, so the test waits for the combo text
		// before reading gems and the key.
		waitFor(() => end.comboText.text != "", 5f);
		Assert.Equal("5", end.gemsText.text);
		Assert.Equal(gems + 5, economy.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal("1", end.keyText.text);
		// The key for level 1 is kept, level 2 is opened and level 1's sub-level count reaches 3.
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.keyGot + 1));
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 2));
		Assert.Equal(3, PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + 1));

		// The video doubles the level's coins.
		int coins = economy.SET_GET_TOTAL_COINS_OF_GAME;
		// The fake IronSource agent counts the rewarded videos shown.
		int shown = IronSource.Agent.rewardedShown;
		// At 25 coins or more the video doubles the level's coins; below that it pays a flat 50,
		// as the failed-level test shows.
		Assert.True(gm.currentCoins >= 25);
		tap(child(end.levelCompleteDialogue, "WatchButton"));
		Assert.Equal(shown + 1, IronSource.Agent.rewardedShown);
		// Doubling adds the level's coins once more: with 30 coins, the wallet gains another 30.
		Assert.Equal(coins + gm.currentCoins, economy.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.False(child(end.levelCompleteDialogue, "WatchButton").activeSelf);

		// Next: the map, with level 1 done on three stars and level 2 to play.
		tap(child(end.levelCompleteDialogue, "NextButton"));
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null, 5f);
		Host.advance(0.5f);
		LevelManager map = UnityEngine.Object.FindObjectOfType<MainMenuUI>().levelSelectionScreen.GetComponent<LevelManager>();
		Assert.True(map.gameObject.activeInHierarchy);
		// The map opens on level 2.
		Assert.Equal(2, map.levelNumber);
		Level level1 = map.levels[0];
		Assert.All(Enumerable.Range(0, 3), i => Assert.True(level1.starParent.transform.GetChild(i).GetComponent<Image>().enabled));
	}

	[Fact]
	public void aLostLevelSpendsAnEnergyAndReplayReopensItsTargetScreen()
	{
		GameManager gm = startLevel(2, 1);
		int energy = economy.SET_GET_TOTAL_ENERGY_OF_GAME;
		// Level 2 sub-level 1 ends when its customers are spent; none are served here.
		waitFor(() => gm.warningDialogue.activeInHierarchy, 120f);
		Assert.Equal("Out of Customers!", gm.warningHeading.text, ignoreCase: true);
		tap(child(gm.warningDialogue, "NoButton"));
		Host.advance(1.5f);

		GameComplete end = gm.gameComplete;
		Assert.True(end.levelFailDialogue.activeInHierarchy);
		Assert.Equal(energy - 1, economy.SET_GET_TOTAL_ENERGY_OF_GAME);
		Assert.Equal(1, statistics.levels_failed);
		// The fail screen shows 0 earned against "/" and the level's coin target.
		Assert.Equal("0", end.targetTextForLevelFail[0].text);
		Assert.Equal("/" + gm.targetLCoins, end.targetTextForLevelFail[1].text);
		Assert.False(end.sideTarget.enabled);
		// The game stays stopped behind the fail screen.
		Assert.Equal(0f, Time.timeScale);

		// Under 25 coins the video pays a flat 50.
		tap(child(end.levelFailDialogue, "WatchButton"));
		// The player earned 0 coins, under 25, so the video pays 50 into a wallet that held none.
		Assert.Equal(50, economy.SET_GET_TOTAL_COINS_OF_GAME);

		tap(child(end.levelFailDialogue, "ReplayButton"));
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null, 5f);
		Host.advance(0.5f);
		LevelManager map = UnityEngine.Object.FindObjectOfType<MainMenuUI>().levelSelectionScreen.GetComponent<LevelManager>();
		Assert.True(map.targetScreen.activeInHierarchy);
		// Replay goes back to the target screen of level 2, sub-level 1.
		Assert.Equal("2 - 1", map.levelText.text);
	}

	[Fact]
	public void aTimedLevelOutOfTimeSellsFortySecondsMoreForGems()
	{
		economy.SET_GET_TOTAL_GEMS_OF_GAME = 100;
		// Japanese picked on the menu.
		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		tap(child(ui.mainMenuScreen, "SettingsButton"));
		Host.advance(0.4f);
		tap(child(ui.settingsButtons, "LanguageButton"));
		// Objectsforchqange[3] holds the language choices; the kitchen's texts must follow the
		// choice.
		tap(child(ui.Objectsforchqange[3], "Language_japanes"));
		GameManager gm = startLevel(2, 3);
		waitFor(() => gm.warningDialogue.activeInHierarchy, 250f);
		Host.frame();
		Assert.Equal("時間切れ！", gm.warningHeading.text);
		Assert.Equal("40秒追加しますか？", gm.warningdialogueText.text);
		int price = int.Parse(gm.priceOfWarningDialogue.text);
		// The clock's remaining count is read before buying, so the 40 s added can be checked.
		int clock = gm.uiManager.timerOrCustomer.totalToDecrease;

		tap(child(gm.warningDialogue, "BuyButton"));
		Host.advance(0.7f);
		Assert.Equal(100 - price, economy.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.False(gm.warningDialogue.activeInHierarchy);
		Assert.True(gm.gamePlayUI.activeSelf);
		Assert.False(gm.isGameCompleted);
		Assert.True(gm.uiManager.timerOrCustomer.isTimeRunning);
		Assert.Equal(clock + 40, gm.uiManager.timerOrCustomer.totalToDecrease);
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting), 15f);
		// The bought extension is counted in PlayerPrefs.
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.wantMoreTimeCounter));
	}

	[Fact]
	public void aLevelOutOfCustomersSellsFourMoreForGems()
	{
		economy.SET_GET_TOTAL_GEMS_OF_GAME = 100;
		GameManager gm = startLevel(2, 1);
		waitFor(() => gm.warningDialogue.activeInHierarchy, 120f);
		Host.frame();
		Assert.Equal("Out of customers!", gm.warningHeading.text);
		Assert.Equal("Want 4 customers more?", gm.warningdialogueText.text);
		int price = int.Parse(gm.priceOfWarningDialogue.text);

		tap(child(gm.warningDialogue, "BuyButton"));
		Host.advance(0.7f);
		Assert.Equal(100 - price, economy.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.True(gm.gamePlayUI.activeSelf);
		// Four more customers to count down.
		Assert.Equal(4, gm.uiManager.timerOrCustomer.totalToDecrease);
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting), 15f);

		// The four leave unserved too, and the level ends with a second offer.
		waitFor(() => gm.warningDialogue.activeInHierarchy, 120f);
		// The second end shows another offer, not the fail screen.
		Assert.False(gm.gameComplete.levelFailDialogue.activeInHierarchy);
		Host.frame();
		Assert.Equal("Out of customers!", gm.warningHeading.text);
		Assert.Equal("Want 4 customers more?", gm.warningdialogueText.text);
	}

	[Fact]
	public void tooFewGemsForTheExtensionOpenTheShopAndTheThirdEndFailsAtOnceThenHomeShowsTheMenu()
	{
		GameManager gm = startLevel(2, 1);
		waitFor(() => gm.warningDialogue.activeInHierarchy, 120f);

		// The player has no gems, so each Buy opens the shop; after the first close the offer
		// shows again, and after the second the level fails.
		for (int offer = 0; offer < 2; offer++)
		{
			Assert.True(gm.warningDialogue.activeInHierarchy);
			tap(child(gm.warningDialogue, "BuyButton"));
			Host.advance(0.7f);
			Assert.True(gm.shopDialogue.activeInHierarchy);
			Assert.Equal(0, economy.SET_GET_TOTAL_GEMS_OF_GAME);
			if (offer == 0)
			{
				// The shop's video pays 100 coins, shown on the kitchen's bar.
				int coins = economy.SET_GET_TOTAL_COINS_OF_GAME + 100;
				tap(child(gm.shopDialogue, "FreeCoinsButton"));
				Assert.Equal(coins, economy.SET_GET_TOTAL_COINS_OF_GAME);
				Assert.Equal(coins.ToString(), gm.textForCoins.text);
			}
			tap(child(gm.shopDialogue, "CloseButton"));
			Host.advance(0.7f);
		}
		Assert.False(gm.warningDialogue.activeInHierarchy);
		Assert.True(gm.gameComplete.levelFailDialogue.activeInHierarchy);

		tap(child(gm.gameComplete.levelFailDialogue, "HomeButton"));
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null, 5f);
		Host.advance(0.5f);
		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		Assert.True(ui.mainMenuScreen.activeInHierarchy);
		Assert.False(ui.levelSelectionScreen.activeInHierarchy);
	}

	#endregion

	#region job 31: pause and leave

	[Fact]
	public void pauseStopsTheClockAndTheCustomersUntilContinue()
	{
		GameManager gm = startLevel(2, 3);
		// The clock of a timed level.
		TimerOrCustomer clock = gm.uiManager.timerOrCustomer;
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting), 15f);
		Customer customer = gm.customerManager.customerOnTableList[0];

		tap(child(gm.gamePlayUI, "PauseButton"));
		Host.advance(0.5f);
		Assert.True(gm.uiManager.pauseDialogue.activeInHierarchy);
		Assert.False(gm.gamePlayUI.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		string time = clock.textOfTask.text;
		float patience = customer.timeOfCustomer;
		Host.advance(10f);
		Assert.Equal(time, clock.textOfTask.text);
		// Ten seconds of pause change neither the clock's text nor the customer's patience.
		Assert.Equal(patience, customer.timeOfCustomer);

		tap(child(gm.uiManager.pauseDialogue, "ContinueButton"));
		Assert.Equal(1f, Time.timeScale);
		// The clock starts its second afresh once the dialogue has closed (0.4 s).
		Host.advance(3.5f);
		Assert.False(gm.uiManager.pauseDialogue.activeInHierarchy);
		Assert.True(gm.gamePlayUI.activeSelf);
		// Of the 3.5 s, 0.4 s go to closing the dialogue, and the 3.1 s left tick 3 whole seconds
		// off the clock.
		Assert.Equal(int.Parse(time) - 3, int.Parse(clock.textOfTask.text));
		Assert.True(customer.timeOfCustomer < patience);
	}

	[Fact]
	public void escapeAsksBeforeLeavingAndLeavingCostsOneEnergy()
	{
		GameManager gm = startLevel(2, 1);
		int energy = economy.SET_GET_TOTAL_ENERGY_OF_GAME;
		Host.advance(1f);

		// Escape asks the leaving question directly, without the pause dialogue.
		Host.pressKey(KeyCode.Escape);
		Host.advance(0.5f);
		Assert.True(gm.uiManager.energyDialogue.activeInHierarchy);
		Assert.False(gm.uiManager.pauseDialogue.activeInHierarchy);
		Assert.Equal(0f, Time.timeScale);
		tap(child(gm.uiManager.energyDialogue, "NoButton"));
		Host.advance(0.5f);
		Assert.False(gm.uiManager.energyDialogue.activeInHierarchy);
		Assert.Equal(1f, Time.timeScale);
		// Answering No resumes the game and keeps the energy.
		Assert.Equal(energy, economy.SET_GET_TOTAL_ENERGY_OF_GAME);

		// Pause, Exit: the same question; Yes leaves for the menu and takes one energy.
		tap(child(gm.gamePlayUI, "PauseButton"));
		Host.advance(0.5f);
		tap(child(gm.uiManager.pauseDialogue, "ExitButton"));
		Host.advance(0.5f);
		Assert.True(gm.uiManager.energyDialogue.activeInHierarchy);
		tap(child(gm.uiManager.energyDialogue, "YesButton"));
		Assert.Equal(energy - 1, economy.SET_GET_TOTAL_ENERGY_OF_GAME);
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null, 5f);
		// Once the menu has loaded, the kitchen's GameManager is gone.
		Assert.True(UnityEngine.Object.FindObjectOfType<GameManager>() == null);
	}

	#endregion
}
