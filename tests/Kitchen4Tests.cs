using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 25: kitchen 4 ("GamePlay Dubai", gpNumber 4, levels 121 on): shawarma, mandi, hummus and
// Turkish tea (the coffee machine) cooked, plated and served, on the example's scenes.
public class Kitchen4Tests
{
	GameManager gm;
	Scenes.Kitchen4 k;
	List<string> served = new List<string>();

	public Kitchen4Tests()
	{
		Host.reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "Kitchen4Tests");
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
		Consent.firstRunOnly = true;
		Scenes.registerAll();
	}

	[Fact]
	public void aDubaiLevelPlayedFromTheMapServesEveryLineAndIsWon()
	{
		openLevelFromMap(128);

		Assert.Equal(4, gm.gpNumber);
		Assert.True(gm.gplays[4].activeInHierarchy);
		playLevel();

		Assert.True(gm.gameComplete.levelCompleteDialogue.activeInHierarchy);
		Assert.Equal(ItemsEconomy.instance.levelDataList.Sum(o => o.Count), served.Count);
		foreach (string dish in new[] { "ShawarmaBread+ShawarmaMeat+ShawarmaSauce+ShawarmaFries", "MandiRice+MandiMeat+MandiSalad+MandiSauce", "Hummus", "Coffee" })
		{
			Assert.Contains(served, id => id.EndsWith(dish));
		}
		Assert.Equal(served.Sum(id => FirstSession.namesOf(id).Sum(priceOf)), gm.currentCoins);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + 128));
	}

	// Level 121, sub-level 1: one customer asks for the first dish, and the hand leads through it.
	[Fact]
	public void theTutorialLevelsHandLeadsThroughTheFirstShawarma()
	{
		openLevelFromMap(121);
		GameObject hand = Tutorial.instance.hand;
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting));
		Customer customer = gm.customerManager.customerOnTableList.Single();
		Assert.Equal(new List<string> { "Shawarma:ShawarmaBread+ShawarmaMeat" }, customer.orderID);
		assertHandOn(k.shawarmaBread.gameObject);

		CookingItem bread = cook(k.shawarmaBread);
		Assert.False(hand.activeSelf);
		waitFor(() => bread.isCooked);
		assertHandOn(k.shawarmaStoves[0].gameObject);
		tap(bread.gameObject);
		assertHandOn(k.shawarmaMeat.gameObject);
		CookingItem meat = cook(k.shawarmaMeat);
		waitFor(() => meat.isCooked);
		assertHandOn(k.shawarmaMachineStoves[0].gameObject);
		tap(meat.gameObject);
		assertHandOn(k.shawarmaPlates[0].gameObject);
		tap(k.shawarmaPlates[0].gameObject);
		waitFor(() => !customer.isWaiting);

		Assert.Equal(ItemsEconomy.instance.PRICE_OF_SHAWARMA_BREAD + ItemsEconomy.instance.PRICE_OF_SHAWARMA_MEAT, gm.currentCoins);
		Assert.Equal(1, gm.customerCounter);
	}

	void assertHandOn(GameObject target)
	{
		Assert.True(Tutorial.instance.hand.activeSelf);
		Assert.Equal(target.transform.position, Tutorial.instance.hand.transform.position);
	}

	// HummusMakerUpgrade and TurkishTeaUpgrade bought on the map's upgrade screen: the hummus maker
	// works a second faster (TIMER_OF_HUMMUS 6 -> 5) and makes two, the second on the holder it
	// opens; the tea machine brews two cups a second faster (TIMER_OF_COFFEE_MACHINE 5 -> 4), the
	// second on the cup holder the tier opens, and both are served.
	[Fact]
	public void anUpgradedHummusMakerAndTeaMachineMakeTwoEachASecondFaster()
	{
		ItemsEconomy economy = null;
		openLevelFromMap(126, map =>
		{
			economy = ItemsEconomy.instance;
			economy.SET_GET_TOTAL_COINS_OF_GAME = 12000;
			tap(FirstSession.child(map.gameObject, "UpgradesButton"));
			Host.frame();
			UpgradeItemsManager upgrades = UnityEngine.Object.FindObjectOfType<UpgradeItemsManager>();
			foreach (UpgradeItems upgrade in new UpgradeItems[] { UnityEngine.Object.FindObjectOfType<HummusMakerUpgrade>(), UnityEngine.Object.FindObjectOfType<TurkishTeaUpgrade>() })
			{
				tap(upgrade.gameObject);
				tap(FirstSession.child(upgrades.unlockItemDialogue, "OkButton"));
			}
			tap(FirstSession.child(upgrades.gameObject, "ContinueButton"));
		});
		Assert.Equal(12000 - 4300 - 6500, economy.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal(5, economy.TIMER_OF_HUMMUS);
		Assert.Equal(4, economy.TIMER_OF_COFFEE_MACHINE);
		Host.advance(0.6f);

		tap(k.hummusMaker.gameObject);
		Host.advance(4.5f);
		Assert.All(k.hummusHolders, h => Assert.Null(h.hummusOnPlace));
		Host.advance(1f);
		Assert.NotNull(k.hummusHolders[0].hummusOnPlace);
		Assert.NotNull(k.hummusHolders[1].hummusOnPlace);
		Assert.Null(k.hummusHolders[2].hummusOnPlace);

		// The first brew's two cups, one to each of the first two customers, who both ask for tea.
		Assert.NotNull(k.teaHolders[0].glassOnPosition);
		Assert.NotNull(k.teaHolders[1].glassOnPosition);
		Assert.Null(k.teaHolders[2].glassOnPosition);
		Customer[] teaAsked = null;
		waitFor(() => (teaAsked = gm.customerManager.customerOnTableList.Where(c => c.isWaiting && c.orderID.Contains("Coffee")).ToArray()).Length == 2);
		tap(k.teaHolders[0].glassOnPosition);
		tap(k.teaHolders[1].glassOnPosition);
		Host.advance(0.5f);
		Assert.All(teaAsked, c => Assert.DoesNotContain("Coffee", c.orderID));
		Assert.All(teaAsked, c => Assert.Equal(economy.PRICE_OF_COFFEE, c.rewardOfItems));
	}

	// A topping tapped when no plate can take it is thrown away, and no plate changes: with no
	// plate at all, and with a plate that lacks the part it needs (shawarma sauce needs the meat).
	[Fact]
	public void aToppingNoPlateCanTakeIsThrownAwayAndNoPlateChanges()
	{
		openLevelFromMap(128);
		GameObject[] toppings = { k.shawarmaSauce.gameObject, k.mandiSalad.gameObject, k.mandiSauce.gameObject };
		foreach (GameObject topping in toppings)
		{
			tap(topping);
		}
		CookingItem bread = cook(k.shawarmaBread);
		waitFor(() => bread.isCooked);
		tap(bread.gameObject);
		tap(k.shawarmaSauce.gameObject);
		Host.frame();

		Assert.All(toppings, t => Assert.Equal(0, t.transform.childCount - 1));
		Assert.Equal(new List<string> { "ShawarmaBread" }, k.shawarmaPlates[0].orderNames);
		Assert.Equal(1, k.shawarmaPlates[0].parentOfItems.childCount);
		Assert.All(k.mandiPlates, p => Assert.Empty(p.orderNames));
		Assert.All(k.mandiPlates, p => Assert.Equal(0, p.parentOfItems.childCount));
	}

	// Shawarma is built in order: meat tapped with no bread on a plate stays on its machine; the
	// cutter's three portions fill the unlocked fries plate (the rest are thrown away), and a
	// portion waits there until a shawarma holds its meat.
	[Fact]
	public void shawarmaMeatWaitsForBreadAndFriesWaitForMeat()
	{
		openLevelFromMap(128);
		CookingItem meat = cook(k.shawarmaMeat);
		tap(k.friesCutter.gameObject);
		waitFor(() => meat.isCooked);
		tap(meat.gameObject);
		Assert.Same(k.shawarmaMachineStoves[0], meat.occupiesStove);
		Assert.False(k.shawarmaPlates[0].isMeatPlaced);

		waitFor(() => k.friesPlates[0].isMainItemPlaced);
		Host.frame();
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<AdOn4_5>().Length);
		tap(k.friesPlates[0].gameObject);
		Assert.True(k.friesPlates[0].isMainItemPlaced);

		CookingItem bread = cook(k.shawarmaBread);
		waitFor(() => bread.isCooked);
		tap(bread.gameObject);
		tap(meat.gameObject);
		tap(k.friesPlates[0].gameObject);
		Assert.False(k.friesPlates[0].isMainItemPlaced);
		Assert.Equal("Shawarma:ShawarmaBread+ShawarmaMeat+ShawarmaFries", k.shawarmaPlates[0].idOfProduct);
	}

	// A wrap on its stove shows the raw-to-cooked frames while it cooks, then floats; once burnt it
	// goes to the bin while its burn frames still play.
	[Fact]
	public void aWrapOnItsStoveShowsItsCookingFramesFloatsAndIsBinnedBurnt()
	{
		openLevelFromMap(128);
		ShawarmaStove stove = k.shawarmaStoves[0];
		CookingItem bread = cook(k.shawarmaBread);
		Host.advance(0.3f);
		Assert.Contains(bread.GetComponent<Image>().sprite, stove.rawToCookAnimation);
		Host.advance(1f);
		Assert.Contains(bread.GetComponent<Image>().sprite, stove.floatingAnimation);
		waitFor(() => bread.isBurnt);
		tap(bread.gameObject);
		Host.advance(0.5f);
		Assert.True(stove.isFree);
	}

	// With the instant-cook boost taken on the target screen, bread and meat are cooked at once,
	// yet both stoves play their cooking frames through and then float them, not burn frames.
	[Fact]
	public void withInstantCookingBothShawarmaStovesFloatTheirCookedItems()
	{
		openLevelFromMap(128, map =>
		{
			ItemsEconomy.instance.SET_GET_TOTAL_BOOST_INSTANT_COOK = 1;
			Level stone = Menu.level(map, 128);
			tap(stone.gameObject);
			waitFor(() => AssetsLoadingScript.instance.isDownloaded[stone.sceneNumber]);
			tap(stone.gameObject);
			Host.advance(0.5f);
			tap(UnityEngine.Object.FindObjectOfType<StoveInstantBoost>().gameObject);
		});
		CookingItem bread = cook(k.shawarmaBread), meat = cook(k.shawarmaMeat);
		Host.advance(0.4f);
		Assert.True(bread.isCooked && meat.isCooked);
		Assert.Contains(bread.GetComponent<Image>().sprite, k.shawarmaStoves[0].rawToCookAnimation);
		Assert.Contains(meat.GetComponent<Image>().sprite, k.shawarmaMachineStoves[0].rawToCookAnimation);
		Host.advance(1f);
		Assert.Contains(bread.GetComponent<Image>().sprite, k.shawarmaStoves[0].floatingAnimation);
		Assert.Contains(meat.GetComponent<Image>().sprite, k.shawarmaMachineStoves[0].floatingAnimation);
	}

	/// <summary>
	/// The level's own stone on the map, as a player who has reached it finds it, the target screen,
	/// Play: the kitchen MainMenuUI loads for the level's gpNumber.
	/// </summary>
	void openLevelFromMap(int levelNumber, Action<LevelManager> onMap = null)
	{
		// A returning player who has reached the level: language and consent answered, the free
		// auto-serve boost (offered from level 18) already taken.
		PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 1);
		PlayerPrefs.SetInt("ConsentValue", 2);
		PlayerPrefs.SetInt(GameConstants.autoServeBoostFirstUse, 1);
		Host.loadScene(Scenes.boot);
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
		Level stone = KitchenPlay.stoneOnMap(levelNumber);
		if (onMap != null)
		{
			onMap(stone.levelManager);
		}
		gm = KitchenPlay.play(stone);
		k = kitchenOf(gm);
	}

	static Scenes.Kitchen4 kitchenOf(GameManager gm)
	{
		Scenes.Kitchen4 k = new Scenes.Kitchen4();
		k.shawarmaBread = UnityEngine.Object.FindObjectOfType<ShawarmaBread>();
		k.shawarmaMeat = UnityEngine.Object.FindObjectOfType<ShawarmaMeat>();
		k.shawarmaStoves = gm.stoveManager.shawarmaStoves;
		k.shawarmaMachineStoves = gm.stoveManager.shawarmaMachineStoves;
		k.shawarmaPlates = gm.plateManager.shawarmaPlates;
		k.friesPlates = gm.plateManager.friesPlates;
		k.shawarmaSauce = UnityEngine.Object.FindObjectOfType<AdOn1_4>();
		k.friesCutter = UnityEngine.Object.FindObjectOfType<AdOn4_5>();
		k.mandiRice = UnityEngine.Object.FindObjectOfType<MandiRice>();
		k.mandiMeat = UnityEngine.Object.FindObjectOfType<MandiMeat>();
		k.mandiPlates = gm.plateManager.mandiPlates;
		k.mandiSalad = UnityEngine.Object.FindObjectOfType<AdOn2_4>();
		k.mandiSauce = UnityEngine.Object.FindObjectOfType<AdOn4_4>();
		k.hummusMaker = gm.hummuseMaker;
		k.hummusHolders = gm.indianDishesHolderManager.hummusHolder;
		k.teaHolders = gm.indianDishesHolderManager.holder_Coffee;
		return k;
	}

	/// <summary>A plate line at work on one order: both parts cook at once, then the add-ons in turn.</summary>
	class Line
	{
		public Plate plate;
		public CookingItem first, second, firstOnStove, secondOnStove;
		public string order;
		public string[] names;
		public int step;
	}

	/// <summary>
	/// Plays as a busy player: each frame serves what is ready for a waiting customer (a hummus, a
	/// tea, a finished plate), keeps the hummus maker going while hummus is asked for, and moves each
	/// plate line one step on its order, the least patient customer's first.
	/// </summary>
	void playLevel()
	{
		Line[] lines =
		{
			new Line { plate = k.shawarmaPlates[0], first = k.shawarmaBread, second = k.shawarmaMeat },
			new Line { plate = k.mandiPlates[0], first = k.mandiRice, second = k.mandiMeat }
		};
		GameComplete end = gm.gameComplete;
		for (float t = 0f; !end.levelCompleteDialogue.activeInHierarchy && !end.levelFailDialogue.activeInHierarchy; t += 1f / 30f)
		{
			Assert.True(t < 300f, "the level did not end: served " + string.Join(",", served));
			List<Customer> waiting = gm.customerManager.customerOnTableList.Where(c => c.isWaiting).OrderBy(c => c.timeOfCustomer).ToList();
			List<string> asked = waiting.SelectMany(c => c.orderID).Where(id => id != "Garbage_Customer").ToList();
			string done = asked.FirstOrDefault(id => ready(id, lines) != null);
			if (done != null)
			{
				tap(ready(done, lines));
				served.Add(done);
				foreach (Line line in lines.Where(l => l.order == done))
				{
					line.order = null;
				}
				Host.frame();
				continue;
			}
			if (asked.Contains("Hummus") && readyHummus() == null && !k.hummusMaker.isWorking)
			{
				tap(k.hummusMaker.gameObject);
			}
			foreach (Line line in lines)
			{
				if (line.order == null)
				{
					line.order = asked.FirstOrDefault(id => id.StartsWith(line.plate.nameOfItem.Replace("Plate", ":")));
					line.names = line.order == null ? null : FirstSession.namesOf(line.order);
					line.step = 0;
				}
				if (line.order != null)
				{
					work(line);
				}
			}
			Host.frame();
		}
	}

	/// <summary>
	/// One step of a line: the two raw parts onto their stoves (and the fries cutter going), each
	/// part onto the plate once cooked, then each add-on as the order names it.
	/// </summary>
	void work(Line line)
	{
		if (line.step == 0)
		{
			line.firstOnStove = cook(line.first);
			line.secondOnStove = cook(line.second);
			if (line.names.Contains(Scenes.Kitchen4Names.shawarmaFries))
			{
				tap(k.friesCutter.gameObject);
			}
			line.step = 1;
		}
		else if (line.step <= 2)
		{
			CookingItem onStove = line.step == 1 ? line.firstOnStove : line.secondOnStove;
			if (onStove.isCooked)
			{
				tap(onStove.gameObject);
				line.step += onStove.occupiesStove == null ? 1 : 0;
			}
		}
		else if (line.step <= line.names.Length)
		{
			string name = line.names[line.step - 1];
			if (name != Scenes.Kitchen4Names.shawarmaFries)
			{
				tap(new GameObject[] { k.shawarmaSauce.gameObject, k.mandiSalad.gameObject, k.mandiSauce.gameObject }.Single(g => g.name == name));
			}
			else if (k.friesPlates[0].isMainItemPlaced)
			{
				// Cut into portions on the fries plates; a fries plate tapped tops the shawarma.
				tap(k.friesPlates[0].gameObject);
			}
			else
			{
				return;
			}
			line.step++;
			if (line.step == line.names.Length + 1)
			{
				Assert.Equal(line.order, line.plate.idOfProduct);
			}
		}
	}

	/// <summary>What serves this order now: a hummus or tea waiting on its holder, a finished plate.</summary>
	GameObject ready(string order, Line[] lines)
	{
		Line line = lines.FirstOrDefault(l => l.order == order && l.step == l.names.Length + 1);
		return order == "Coffee" ? teaCup() : order == "Hummus" ? readyHummus() : line != null ? line.plate.gameObject : null;
	}

	GameObject readyHummus()
	{
		return k.hummusHolders.Select(h => h.hummusOnPlace).FirstOrDefault(h => h != null && h.GetComponent<Image>().raycastTarget);
	}

	GameObject teaCup()
	{
		return k.teaHolders.Select(h => h.glassOnPosition).FirstOrDefault(c => c != null);
	}

	/// <summary>Taps the raw item; returns the copy its stove cooks.</summary>
	static CookingItem cook(CookingItem raw)
	{
		tap(raw.gameObject);
		return UnityEngine.Object.FindObjectsOfType<CookingItem>().Single(c => c.GetType() == raw.GetType() && c.occupiesStove != null);
	}

	static int priceOf(string name)
	{
		ItemsEconomy economy = ItemsEconomy.instance;
		switch (name)
		{
			case "ShawarmaBread": return economy.PRICE_OF_SHAWARMA_BREAD;
			case "ShawarmaMeat": return economy.PRICE_OF_SHAWARMA_MEAT;
			case "ShawarmaSauce": return economy.PRICE_OF_SHAWARMA_SAUCE;
			case "ShawarmaFries": return economy.PRICE_OF_SHAWARMA_FRIES;
			case "MandiRice": return economy.PRICE_OF_MANDI_RICE;
			case "MandiMeat": return economy.PRICE_OF_MANDI_MEAT;
			case "MandiSalad": return economy.PRICE_OF_MANDI_SALAD;
			case "MandiSauce": return economy.PRICE_OF_MANDI_SAUCE;
			case "Hummus": return economy.PRICE_OF_HUMMUS;
			default: return economy.PRICE_OF_COFFEE;
		}
	}

	static void waitFor(Func<bool> shown, float seconds = 30f)
	{
		for (float t = 0f; !shown(); t += 1f / 30f)
		{
			Assert.True(t < seconds, "waited " + seconds + " s");
			Host.frame();
		}
	}

	static void tap(GameObject go)
	{
		Assert.True(Host.tap(go), "tap on " + go.name + " reached nothing");
	}
}
