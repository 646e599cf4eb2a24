using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A session played as a player would, only through taps and the frame loop: boot, the language
/// and consent questions when they are asked, Play, the next open level on the map, its target
/// screen, every customer's order cooked, plated and served, the level end, Home and the map again.
/// Each step prints what the screen shows. Program runs it; the tests run it too.
/// </summary>
public class FirstSession
{
	/// <summary>Where each printed line goes (Program: the console).</summary>
	public Action<string> print = line => { };

	/// <summary>What the session saw, for the caller to check.</summary>
	public bool askedLanguage, askedConsent;
	public int levelPlayed;
	public bool levelWon;
	public int coinsBeforeLevel, coinsAfterLevel, coinsEarnedInLevel, comboCoins;
	public int gemsBeforeLevel, gemsAfterLevel;
	public int levelOpenAfterwards;
	public List<string> ordersServed = new List<string>();

	/// <summary>Longest wait for any one thing to show, in game seconds.</summary>
	public float patience = 60f;

	/// <summary>Called on the level-end screen, before Home is tapped (tests look at the kitchen there).</summary>
	public Action<GameManager> atLevelEnd = gm => { };

	/// <summary>Plays the session; throws if a step does not show what a player would expect.</summary>
	public void play()
	{
		Scenes.registerAll();
		Host.loadScene(Scenes.boot);
		waitFor("the main menu", () => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		print("Boot: music " + (SoundManager._instance.musicAudioSource.isPlaying ? "playing" : "off") + ", \"Main Menu\" loaded");

		// First launch: the language question, then the consent dialogue.
		GameObject languages = ui.Objectsforchqange[3];
		if (languages.activeInHierarchy)
		{
			askedLanguage = true;
			print("Screen: choose a language (" + languages.transform.childCount + " packs)");
			tap(child(languages, "Language_en"));
			Host.advance(0.2f);
			print("Picked English: the Play button reads \"" + child(child(ui.mainMenuScreen, "PlayButton"), "Label").GetComponent<Text>().text + "\"");
		}
		Consent consent = ui.consentDialogue.GetComponent<Consent>();
		if (ui.consentDialogue.activeInHierarchy)
		{
			askedConsent = true;
			waitFor("the consent buttons", () => consent.AcceptButton.activeInHierarchy);
			print("Screen: consent - " + consent.Heading.text);
			tap(consent.AcceptButton);
			print("Consent accepted (ConsentValue " + PlayerPrefs.GetInt("ConsentValue", 0) + ")");
		}
		Host.advance(0.7f);
		SpinWheel spin = SpinWheel.spinWheel;
		if (spin.dailySpin.activeInHierarchy)
		{
			print("Screen: the daily spin wheel; closed");
			tap(child(spin.dailySpin, "CrossButton"));
			waitFor("the spin wheel to close", () => !spin.dailySpin.activeInHierarchy);
		}
		print("Screen: main menu - " + wallet(ui));

		// The level map.
		tap(child(ui.mainMenuScreen, "PlayButton"));
		Host.advance(0.7f);
		LevelManager map = ui.levelSelectionScreen.GetComponent<LevelManager>();
		print("Screen: level map - " + mapState(map));
		levelPlayed = map.levelNumber;
		Level level = map.levels.First(l => l.levelNumber == levelPlayed);
		tap(level.gameObject);
		Host.advance(0.5f);
		waitFor("the target screen", () => map.targetScreen.activeInHierarchy);
		print("Screen: target of level " + map.levelText.text + " - target " + map.targetText.text + ", "
			+ (map.timeOrCustomersIcons[0].activeSelf ? "seconds " : "customers ") + map.timeOrCustomersText.text);
		coinsBeforeLevel = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
		gemsBeforeLevel = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
		tap(child(map.targetScreen, "PlayButton"));

		// The kitchen.
		waitFor("the kitchen", () => UnityEngine.Object.FindObjectOfType<GameManager>() != null);
		GameManager gm = UnityEngine.Object.FindObjectOfType<GameManager>();
		Host.frame();
		print("Screen: kitchen " + gm.gpNumber + ", level " + gm.levelNumber + "-" + (gm.subLevelNumber + 1) + ", "
			+ gm.totalCustomersOfLevel + " customers, target " + targetText(gm));
		playLevel(gm);

		// The level end, then Home.
		GameComplete end = gm.gameComplete;
		levelWon = end.levelCompleteDialogue.activeInHierarchy;
		if (!levelWon)
		{
			throw new Exception("level " + levelPlayed + " was not won");
		}
		waitFor("the level complete buttons", () => end.nextButtons[0].activeInHierarchy);
		waitFor("the level rewards", () => end.comboText.text != "");
		coinsEarnedInLevel = gm.currentCoins;
		comboCoins = gm.getComboCoins();
		coinsAfterLevel = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
		gemsAfterLevel = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
		print("Screen: level complete - coins " + end.totalCoinsText.text + ", gems +" + end.gemsText.text + ", keys "
			+ end.keyText.text + ", combo " + end.comboText.text + "; total coins " + coinsAfterLevel + ", gems " + gemsAfterLevel);
		atLevelEnd(gm);
		tap(end.nextButtons[0]);
		waitFor("the main menu", () => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
		ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		print("Home: main menu - " + wallet(ui));
		tap(child(ui.mainMenuScreen, "PlayButton"));
		Host.advance(0.7f);
		map = ui.levelSelectionScreen.GetComponent<LevelManager>();
		levelOpenAfterwards = map.levelNumber;
		print("Screen: level map - " + mapState(map));
	}

	/// <summary>
	/// Serves each customer's orders as they show in the bubbles, until the level ends.
	/// </summary>
	void playLevel(GameManager gm)
	{
		GameComplete end = gm.gameComplete;
		float waited = 0f;
		while (!end.levelCompleteDialogue.activeInHierarchy && !end.levelFailDialogue.activeInHierarchy && !gm.warningDialogue.activeInHierarchy)
		{
			Customer customer = gm.customerManager.customerOnTableList.FirstOrDefault(c => c.isWaiting && c.orderID.Any(id => id != "Garbage_Customer"));
			if (customer == null)
			{
				Host.frame();
				waited += 1f / 30f;
				if (waited > patience * 3)
				{
					throw new Exception("the level did not end");
				}
				continue;
			}
			waited = 0f;
			string orderId = customer.orderID.First(id => id != "Garbage_Customer");
			print("Customer " + customer.name + " orders " + orderId + " (bubble: " + string.Join(", ", ProductsGame.instance.getIngridientsList(orderId)) + ")");
			serve(gm, orderId);
			ordersServed.Add(orderId);
			waitFor("the order to reach the customer", () => !customer.orderID.Contains(orderId));
			Host.advance(1f);
			print("  served " + orderId + ": level coins " + gm.currentCoins + ", total coins " + ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
		}
		waitFor("the level end", () => end.levelCompleteDialogue.activeInHierarchy || end.levelFailDialogue.activeInHierarchy, patience);
	}

	/// <summary>
	/// Makes one order as a player would: a drink from a filled glass, a cake from the cake maker,
	/// or a plate built from what the order names, in its order (the cooked main item, then the bun
	/// and toppings), then taps it to serve.
	/// </summary>
	void serve(GameManager gm, string orderId)
	{
		if (orderId == ProductsGame.instance.glass_ID())
		{
			Glass glass = null;
			waitFor("a filled glass", () => (glass = gm.glassHolderManager.glasses.FirstOrDefault(g => g.isFilled && g.gameObject.activeInHierarchy && !g.isSentToCustomer)) != null);
			tap(glass.gameObject);
			return;
		}
		if (orderId == ProductsGame.instance.cake_ID())
		{
			Cake cake = null;
			Func<Cake> readyCake = () => gm.dessertHolderManager.cakeHolders.Where(h => h.cakeOnPlace != null && h.cakeOnPlace.GetComponent<Image>().raycastTarget)
				.Select(h => h.cakeOnPlace.GetComponent<Cake>()).FirstOrDefault();
			if (readyCake() == null && !gm.cakeMaker.isWorking)
			{
				tap(gm.cakeMaker.gameObject);
			}
			waitFor("a cake on its holder", () => (cake = readyCake()) != null);
			tap(cake.gameObject);
			return;
		}

		Dictionary<string, GameObject> sources = itemSources(gm);
		foreach (string name in namesOf(orderId))
		{
			GameObject source;
			if (!sources.TryGetValue(name, out source))
			{
				throw new Exception("no item in the kitchen makes " + name);
			}
			if (source.GetComponent<Plate>() != null)
			{
				continue;
			}
			CookingItem raw = source.GetComponent<CookingItem>();
			if (raw != null)
			{
				cookOnStoveAndPlate(gm, raw);
			}
			else
			{
				tap(source);
				Host.advance(0.3f);
			}
		}
		Plate ready = null;
		waitFor("a plate holding " + orderId, () => (ready = plates(gm).FirstOrDefault(p => p.idOfProduct == orderId && p.isMainItemPlaced && !p.isSentToCustomer)) != null);
		tap(ready.gameObject);
	}

	/// <summary>What an order asks for, in the order it is put together (a single item names itself).</summary>
	public static string[] namesOf(string orderId)
	{
		int dishEnd = orderId.IndexOf(':');
		return dishEnd < 0 ? new[] { orderId } : orderId.Substring(dishEnd + 1).Split('+');
	}

	/// <summary>Taps the raw item, waits for the stove to cook it and taps it onto a plate.</summary>
	void cookOnStoveAndPlate(GameManager gm, CookingItem raw)
	{
		tap(raw.gameObject);
		CookingItem cooking = null;
		waitFor("the " + raw.name + " on a stove", () => (cooking = UnityEngine.Object.FindObjectsOfType<CookingItem>().FirstOrDefault(c => c.GetType() == raw.GetType() && c.occupiesStove != null && !c.isBurnt)) != null);
		waitFor("the " + raw.name + " to cook", () => cooking.isCooked);
		tap(cooking.gameObject);
		Host.advance(0.2f);
	}

	static IEnumerable<Plate> plates(GameManager gm)
	{
		return gm.plateManager.pattyPlates.Cast<Plate>().Concat(gm.plateManager.fishPlates).Where(p => p.gameObject.activeInHierarchy);
	}

	/// <summary>What the kitchen's tappable items make, by the ingredient name the bubbles show.</summary>
	static Dictionary<string, GameObject> itemSources(GameManager gm)
	{
		Dictionary<string, GameObject> sources = new Dictionary<string, GameObject>();
		foreach (CookingItem item in gm.cookingItemManager.cookingItems)
		{
			sources[item.nameOfItem] = item.gameObject;
		}
		foreach (Vegitables item in gm.vegitableManager.vegitables)
		{
			sources[item.nameOfItem] = item.gameObject;
		}
		foreach (Sauce item in gm.sauceManager.sauces)
		{
			sources[item.nameOfItem] = item.gameObject;
		}
		foreach (Plate plate in plates(gm))
		{
			sources[plate.nameOfItem] = plate.gameObject;
		}
		BunManager buns = UnityEngine.Object.FindObjectOfType<BunManager>();
		foreach (Bun bun in buns.buns)
		{
			sources[bun is SausagesBun ? "V-P" : "V-T"] = bun.gameObject;
		}
		return sources;
	}

	static string targetText(GameManager gm)
	{
		if (gm.targetLCoins > 0)
		{
			return gm.targetLCoins + " coins";
		}
		if (gm.targetLDishes > 0)
		{
			return gm.targetLDishes + " dishes";
		}
		return gm.targetLThumbsUp + " thumbs up";
	}

	static string wallet(MainMenuUI ui)
	{
		return "coins " + ui.textForCoins.text + ", gems " + ui.textForGems.text + ", energy " + ui.energyHandler.textForEnergy.text;
	}

	static string mapState(LevelManager map)
	{
		List<string> states = new List<string>();
		foreach (Level level in map.levels)
		{
			if (PlayerPrefs.GetInt(GameConstants.levelNumber + level.levelNumber, 0) != 1)
			{
				continue;
			}
			string state = PlayerPrefs.GetInt(GameConstants.levelNumber + (level.levelNumber + 1), 0) == 1 ? "done" : "open";
			int stars = level.starParent.activeSelf ? Enumerable.Range(0, 3).Count(i => level.starParent.transform.GetChild(i).GetComponent<Image>().enabled) : 0;
			states.Add("level " + level.levelNumber + " " + state + (stars > 0 ? " (" + stars + " star" + (stars > 1 ? "s" : "") + ")" : ""));
		}
		return string.Join(", ", states) + "; the next level to play is " + map.levelNumber;
	}

	void waitFor(string what, Func<bool> shown, float seconds = -1f)
	{
		float limit = seconds < 0 ? patience : seconds;
		for (float t = 0f; !shown(); t += 1f / 30f)
		{
			if (t > limit)
			{
				throw new Exception("waited " + limit + " s for " + what);
			}
			Host.frame();
		}
	}

	static void tap(GameObject go)
	{
		if (!Host.tap(go))
		{
			throw new Exception("tap on " + (go == null ? "nothing" : go.name) + " reached nothing");
		}
	}

	/// <summary>The first object named name under root, at any depth.</summary>
	public static GameObject child(GameObject root, string name)
	{
		for (int i = 0; i < root.transform.childCount; i++)
		{
			GameObject c = root.transform.GetChild(i).gameObject;
			if (c.name == name)
			{
				return c;
			}
			GameObject found = child(c, name);
			if (found != null)
			{
				return found;
			}
		}
		return null;
	}
}
