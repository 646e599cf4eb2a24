using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What the menu tests share: a fresh install in its own folder, the boot scene up to the menu, and
// the saved game as GameComplete writes it.
static class Menu
{
	/// <summary>A fresh install; the SDK stand-ins forget what earlier tests did with them.</summary>
	public static void freshInstall(string folder)
	{
		Host.reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), folder);
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
		forgetAdListeners();
		GoogleMobileAds.Api.BannerView.shown.Clear();
		GoogleGameCenter.signOut();
		GoogleGameCenter.scores.Clear();
		GoogleGameCenter.achievementsUnlocked.Clear();
		GoogleGameCenter.leaderboardsShown.Clear();
	}

	/// <summary>The game closed and launched again from its saved game.</summary>
	public static void restart()
	{
		PlayerPrefs.Save();
		forgetAdListeners();
		Host.reset();
	}

	/// <summary>
	/// Every boot hooks a new AdmobMediationManager to the one ironSource SDK of the process; the
	/// managers of earlier launches are gone, as they would be in a new process.
	/// </summary>
	static void forgetAdListeners()
	{
		Consent.firstRunOnly = true;
		foreach (string name in new[] { "onRewardedVideoAdRewardedEvent", "onRewardedVideoAdClosedEvent", "onInterstitialAdClosedEvent" })
		{
			typeof(IronSourceEvents).GetField(name, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		}
	}

	/// <summary>Boot, the first launch's questions (English, consent accepted, spin wheel closed), the menu.</summary>
	public static MainMenuUI open()
	{
		Scenes.registerAll();
		Host.loadScene(Scenes.boot);
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		GameObject languages = ui.Objectsforchqange[3];
		if (languages.activeInHierarchy)
		{
			tap(child(languages, "Language_en"));
			Host.advance(0.2f);
		}
		Consent consent = ui.consentDialogue.GetComponent<Consent>();
		if (ui.consentDialogue.activeInHierarchy)
		{
			waitFor(() => consent.AcceptButton.activeInHierarchy);
			tap(consent.AcceptButton);
		}
		Host.advance(0.7f);
		if (SpinWheel.spinWheel.dailySpin.activeInHierarchy)
		{
			tap(child(SpinWheel.spinWheel.dailySpin, "CrossButton"));
			waitFor(() => !SpinWheel.spinWheel.dailySpin.activeInHierarchy);
		}
		return ui;
	}

	/// <summary>The menu scene loaded again, as a level's end loads it.</summary>
	public static MainMenuUI reload()
	{
		Host.loadScene(Scenes.mainMenu);
		Host.advance(0.5f);
		return UnityEngine.Object.FindObjectOfType<MainMenuUI>();
	}

	/// <summary>The menu's Play: the level map, drawn.</summary>
	public static LevelManager map(MainMenuUI ui)
	{
		tap(child(ui.mainMenuScreen, "PlayButton"));
		Host.advance(0.7f);
		return ui.levelSelectionScreen.GetComponent<LevelManager>();
	}

	/// <summary>Level n won on its sub-level (0-2) with its key, saved as GameComplete.levelCompleted saves it.</summary>
	public static void won(int level, int subLevel, int keys = 1)
	{
		PlayerPrefs.SetInt(GameConstants.levelNumber + level, 1);
		PlayerPrefs.SetInt(GameConstants.levelNumber + (level + 1), 1);
		PlayerPrefs.SetInt(GameConstants.levelNumber + GameConstants.subLevels + level, subLevel + 1);
		PlayerPrefs.SetInt(GameConstants.keyGot + level, keys);
	}

	public static Level level(LevelManager map, int number)
	{
		return map.levels.First(l => l.levelNumber == number);
	}

	public static int starsOf(Level level)
	{
		return Enumerable.Range(0, 3).Count(i => level.starParent.transform.GetChild(i).GetComponent<Image>().enabled);
	}

	public static GameManager kitchen()
	{
		waitFor(() => UnityEngine.Object.FindObjectOfType<GameManager>() != null);
		Host.frame();
		return UnityEngine.Object.FindObjectOfType<GameManager>();
	}

	public static void tap(GameObject go)
	{
		Assert.True(Host.tap(go), "tap on " + go.name + " reached nothing");
	}

	public static void waitFor(Func<bool> shown, float seconds = 30f)
	{
		for (float t = 0f; !shown(); t += 1f / 30f)
		{
			Assert.True(t < seconds, "waited " + seconds + " s");
			Host.frame();
		}
	}

	public static GameObject child(GameObject root, string name)
	{
		return FirstSession.child(root, name);
	}
}

// Jobs 8, 9 and 10 on the example's "Main Menu": the level map from the saved game, its refusals,
// the second world and the pre-level boosts.
public class MenuMapTests
{
	public MenuMapTests()
	{
		Menu.freshInstall("MenuMapTests");
	}

	[Fact]
	public void levelsWonShowTheirStarsCountEachKeyOnceAndLevelTwoStartsInItsKitchen()
	{
		new FirstSession().play();
		Menu.restart();
		new FirstSession().play();

		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		LevelManager map = ui.levelSelectionScreen.GetComponent<LevelManager>();
		foreach (int n in new[] { 1, 2 })
		{
			Level done = Menu.level(map, n);
			Assert.Same(done.completeLevelStone, done.selfImage.sprite);
			Assert.Equal(1, Menu.starsOf(done));
		}
		Assert.Same(Menu.level(map, 3).unlockLevelStone, Menu.level(map, 3).selfImage.sprite);
		Assert.False(Menu.level(map, 4).GetComponent<Button>().enabled);
		Assert.Equal(3, map.levelNumber);
		Assert.Equal(2, ItemsEconomy.instance.GET_KEYS);

		// Redrawn from Home and again: the keys are not counted twice.
		Menu.tap(Menu.child(map.gameObject, "HomeButton"));
		map = Menu.map(ui);
		map.playAnimationsOfLevel();
		Assert.Equal(2, ItemsEconomy.instance.GET_KEYS);

		// Level 2 again: its second sub-level, in kitchen 0.
		Menu.tap(Menu.level(map, 2).gameObject);
		Assert.True(map.targetScreen.activeInHierarchy);
		Assert.Equal("2 - 2", map.levelText.text);
		Menu.tap(Menu.child(map.targetScreen, "PlayButton"));
		GameManager gm = Menu.kitchen();
		Assert.Equal(2, gm.levelNumber);
		Assert.Equal(1, gm.subLevelNumber);
		Assert.Equal(0, gm.gpNumber);
		Assert.True(gm.gplays[0].activeSelf);
	}

	[Fact]
	public void aLevelWithoutEnergyOrWithItsThreeSubLevelsDoneSaysWhyItCannotStart()
	{
		Menu.won(1, 0);
		Menu.won(1, 1);
		Menu.won(1, 2);
		Menu.won(2, 0);
		MainMenuUI ui = Menu.open();
		LevelManager map = Menu.map(ui);
		Level first = Menu.level(map, 1);
		Assert.Equal(3, Menu.starsOf(first));

		Menu.tap(first.gameObject);
		Assert.True(map.noJobDialogue.activeInHierarchy);
		Assert.False(map.targetScreen.activeSelf);

		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		int notifications = SimpleLocalNotifications.LocalNotifications.scheduled.Count;
		Menu.tap(Menu.level(map, 2).gameObject);
		Menu.tap(Menu.level(map, 3).gameObject);
		Assert.True(map.energyLowMsg.activeInHierarchy);
		Assert.False(map.targetScreen.activeSelf);
		Assert.Equal(notifications + 1, SimpleLocalNotifications.LocalNotifications.scheduled.Count);
	}

	[Fact]
	public void theBonusLevelStartsFromItsObjectiveScreen()
	{
		for (int n = 1; n < Scenes.lastLevelOfWorld[0]; n++)
		{
			Menu.won(n, 0);
		}
		MainMenuUI ui = Menu.open();
		LevelManager map = Menu.map(ui);
		Level bonus = Menu.level(map, Scenes.lastLevelOfWorld[0]);

		Menu.tap(bonus.gameObject);
		Assert.True(map.objectiveScreens[0].activeInHierarchy);
		Assert.False(map.targetScreen.activeSelf);
		Menu.tap(Menu.child(map.objectiveScreens[0], "PlayButton"));
		GameManager gm = Menu.kitchen();
		Assert.Equal(Scenes.lastLevelOfWorld[0], gm.levelNumber);
		Assert.True(gm.bonusLevelHeader.activeSelf);
	}

	/// <summary>The first world done with a key from each of its first keyLevels levels.</summary>
	static GameObject firstWorldDone(int keyLevels)
	{
		for (int n = 1; n <= Scenes.lastLevelOfWorld[0]; n++)
		{
			Menu.won(n, 0, n <= keyLevels ? 1 : 0);
		}
		MainMenuUI ui = Menu.open();
		LevelManager map = Menu.map(ui);
		return Menu.level(map, Scenes.lastLevelOfWorld[0]).newWorldButton;
	}

	[Fact]
	public void enoughKeysOpenTheSecondWorldWhoseRewardIsPaidOnce()
	{
		GameObject gate = firstWorldDone(Scenes.lastLevelOfWorld[0]);
		LevelManager map = UnityEngine.Object.FindObjectOfType<LevelManager>();
		int gems = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
		Assert.True(gate.activeInHierarchy);

		Menu.tap(gate);
		Assert.False(map.whyCantOpenDialogue.activeInHierarchy);
		Host.advance(6f);
		Assert.True(map.scrolViews[1].activeSelf);
		Assert.False(map.scrolViews[0].activeSelf);
		Assert.False(map.mainMenuUI.loading.activeSelf);

		GameObject collect = Menu.child(map.scrolViews[1], "CollectButton");
		Menu.tap(collect);
		Menu.tap(collect);
		Assert.Equal(gems + 5, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal(new[] { GameConstants.achievmentNewWorldUnlock }, GoogleGameCenter.achievementsUnlocked);
	}

	[Fact]
	public void tooFewKeysKeepTheSecondWorldShutAndSayHowManyItNeeds()
	{
		GameObject gate = firstWorldDone(Scenes.keysForWorld(1) - 1);
		LevelManager map = UnityEngine.Object.FindObjectOfType<LevelManager>();

		Menu.tap(gate);
		Host.advance(6f);
		Assert.True(map.whyCantOpenDialogue.activeInHierarchy);
		Assert.True(map.worldLockedMessage.activeSelf);
		Assert.False(map.levelLockedMessage.activeSelf);
		Assert.Equal(Scenes.keysForWorld(1).ToString(), map.keysNeededText.text);
		Assert.False(map.scrolViews[1].activeSelf);
	}

	[Fact]
	public void aLevelWhoseSceneIsNotDownloadedFetchesItThenStarts()
	{
		GameObject gate = firstWorldDone(Scenes.lastLevelOfWorld[0]);
		LevelManager map = UnityEngine.Object.FindObjectOfType<LevelManager>();
		Menu.tap(gate);
		Host.advance(6f);
		Level next = Menu.level(map, Scenes.lastLevelOfWorld[0] + 1);
		Assert.False(AssetsLoadingScript.instance.isDownloaded[next.sceneNumber]);

		Menu.tap(next.gameObject);
		Assert.False(map.targetScreen.activeSelf);
		Host.advance(1.5f);
		Assert.True(AssetsLoadingScript.instance.isDownloaded[next.sceneNumber]);
		Menu.tap(next.gameObject);
		Assert.True(map.targetScreen.activeInHierarchy);
		Assert.Equal((Scenes.lastLevelOfWorld[0] + 1) + " - 1", map.levelText.text);
	}

	[Fact]
	public void lockedBoostsNameTheirUnlockLevelThenAreFreeTheFirstTimeThenCostTheirRemotePrice()
	{
		// A new save: each boost is locked, and its notice names the level that unlocks it.
		MainMenuUI ui = Menu.open();
		LevelManager map = Menu.map(ui);
		BoostsManager boosts = Menu.child(map.targetScreen, "Boosts").GetComponent<BoostsManager>();
		Menu.tap(Menu.level(map, 1).gameObject);
		int[] unlockLevels = { 10, 12, 14, 15 };
		for (int i = 0; i < 4; i++)
		{
			Host.advance(0.5f);
			Menu.tap(boosts.boosts[i].gameObject);
			Host.frame();
			Assert.True(boosts.dialogueInformation.activeInHierarchy);
			Assert.Equal("Unlocks at Level " + unlockLevels[i], boosts.informationOfunlockItem.text);
			Assert.False(boosts.boosts[i].isBuy);
			Menu.tap(Menu.child(boosts.dialogueInformation, "CloseButton"));
		}

		// Level 15 reached: the boosts are open.
		for (int n = 1; n < 15; n++)
		{
			Menu.won(n, 0);
		}
		ui = Menu.reload();
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 10;
		map = Menu.map(ui);
		boosts = Menu.child(map.targetScreen, "Boosts").GetComponent<BoostsManager>();
		Menu.tap(Menu.level(map, 15).gameObject);

		// First use of two boosts: free; the dialogue states each one's effect.
		string[] statements = { "This power-up will not let anything burn", "This power-up will give you double coins" };
		for (int i = 0; i < 2; i++)
		{
			Boosts boost = boosts.boosts[3 * i];
			Host.advance(0.5f);
			Menu.tap(boost.gameObject);
			Host.frame();
			Assert.Equal(statements[i], boosts.textForStatment.text);
			Assert.True(boosts.getFreeButton.activeInHierarchy);
			Menu.tap(boosts.getFreeButton);
			Assert.True(boost.isBuy);
		}
		Assert.Equal(10, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.autoOfStoves));

		// Back on the menu later, in Turkish: the no-burn boost costs its remote price.
		ui = Menu.reload();
		Menu.tap(Menu.child(ui.mainMenuScreen, "SettingsButton"));
		Host.advance(0.4f);
		Menu.tap(Menu.child(ui.settingsButtons, "LanguageButton"));
		Menu.tap(Menu.child(ui.Objectsforchqange[3], "Language_turkish"));
		map = Menu.map(ui);
		boosts = Menu.child(map.targetScreen, "Boosts").GetComponent<BoostsManager>();
		Menu.tap(Menu.level(map, 15).gameObject);
		Host.advance(0.5f);
		int price = (int)RemoteValues.Instance.getRemoteValue("StoveBoostPrice").LongValue;
		Menu.tap(boosts.boosts[0].gameObject);
		Host.frame();
		Assert.Equal("Bu güçlendirici hiçbir şeyin yanmasına izin vermez", boosts.textForStatment.text);
		Assert.Equal(price.ToString(), boosts.priceText.text);
		Menu.tap(boosts.buyBoostButton);
		Assert.Equal(10 - price, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.True(boosts.boosts[0].isBuy);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.autoOfStoves));

		// The double-coins boost costs more than the gems left: the shortfall, then the shop.
		int doublePrice = (int)RemoteValues.Instance.getRemoteValue("DoubleCoinsBoostPrice").LongValue;
		Host.advance(0.5f);
		Menu.tap(boosts.boosts[3].gameObject);
		Assert.Equal((doublePrice - (10 - price)).ToString(), boosts.textOfInformation.text);
		Menu.tap(boosts.buyGemsButton);
		Assert.True(boosts.shop.activeInHierarchy);
		Assert.False(boosts.boosts[3].isBuy);
		Assert.Equal(10 - price, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
	}
}
