using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// What a player does in a kitchen, shared by the kitchen tests: tap the raw item, take it cooked off its stove
// onto a plate, find a topping, follow the tutorial hand, and let frames run until a thing shows.
static class KitchenPlay
{
	public static void cookAndPlate<T>(GameManager gm) where T : CookingItem
	{
		tap(source<T>(gm));
		tap(cooked<T>(gm).gameObject);
		Host.advance(0.2f);
	}

	public static T cooked<T>(GameManager gm) where T : CookingItem
	{
		T item = null;
		waitFor(() => (item = UnityEngine.Object.FindObjectsOfType<T>().FirstOrDefault(c => c.occupiesStove != null && c.isCooked)) != null);
		return item;
	}

	public static GameObject source<T>(GameManager gm) where T : CookingItem
	{
		return gm.cookingItemManager.cookingItems.First(c => c is T).gameObject;
	}

	public static GameObject topping<T>(GameManager gm) where T : TappingItems
	{
		return gm.vegitableManager.vegitables.Concat<TappingItems>(gm.sauceManager.sauces).First(t => t is T).gameObject;
	}

	public static void handOn(GameObject target)
	{
		GameObject hand = Tutorial.instance.hand;
		waitFor(() => hand.activeSelf && hand.transform.position == target.transform.position);
	}

	/// <summary>
	/// A returning player's game launched to the menu from its own save folder: language and consent
	/// answered, and the free auto-serve offer (which pauses the game from level 18 on) already seen.
	/// </summary>
	public static void returningPlayerOnMenu(string folder)
	{
		Host.reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), folder);
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 1);
		PlayerPrefs.SetString(GameConstants.isSeletedLanguage, "localizedText_en.json");
		PlayerPrefs.SetInt("ConsentValue", 2);
		PlayerPrefs.SetInt(GameConstants.autoServeBoostFirstUse, 1);
		Consent.firstRunOnly = false;
		Scenes.registerAll();
		Host.loadScene(Scenes.boot);
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
	}

	/// <summary>
	/// The map's own stone of a level a player has reached: the saved game has every level before it
	/// won with its key, the menu's Play draws the map, and where the level opens a world, that
	/// world's gate (on the level before) is opened with those keys.
	/// </summary>
	public static Level stoneOnMap(int level)
	{
		for (int n = 1; n < level; n++)
		{
			Menu.won(n, 0);
		}
		LevelManager map = Menu.map(UnityEngine.Object.FindObjectOfType<MainMenuUI>());
		Level stone = Menu.level(map, level);
		GameObject world = map.scrolViews[stone.scrolViewNumber];
		if (!world.activeSelf)
		{
			tap(Menu.level(map, level - 1).newWorldButton);
			waitFor(() => world.activeSelf);
			Host.advance(0.5f);
		}
		return stone;
	}

	/// <summary>
	/// The stone tapped (its kitchen's content downloads on the first tap), then the target screen's
	/// Play: the kitchen MainMenuUI loads for the level's gpNumber.
	/// </summary>
	public static GameManager play(Level stone)
	{
		LevelManager map = stone.levelManager;
		tap(stone.gameObject);
		if (!AssetsLoadingScript.instance.isDownloaded[stone.sceneNumber])
		{
			waitFor(() => AssetsLoadingScript.instance.isDownloaded[stone.sceneNumber]);
			tap(stone.gameObject);
		}
		int level = stone.levelNumber;
		waitFor(() => map.targetScreen.activeInHierarchy);
		tap(FirstSession.child(map.targetScreen, "PlayButton"));
		GameManager gm = null;
		waitFor(() => (gm = UnityEngine.Object.FindObjectOfType<GameManager>()) != null);
		Host.frame();
		Assert.Equal(level, gm.levelNumber);
		Assert.Equal(stone.sceneNumber, gm.gpNumber);
		return gm;
	}

	public static GameManager startLevel(int level)
	{
		return play(stoneOnMap(level));
	}

	public static void waitFor(Func<bool> shown)
	{
		for (float t = 0f; !shown(); t += 1f / 30f)
		{
			Assert.True(t < 60f, "waited 60 s");
			Host.frame();
		}
	}

	public static void tap(GameObject go)
	{
		Assert.True(Host.tap(go), "tap on " + go.name + " reached nothing");
	}
}
