/*
 * Drives the example's boot and main menu through simulated taps, key presses, frame steps, pauses
 * and relaunches, then checks the screens, label texts, saved values and service flags that
 * result. Each test starts from the state the constructor clears, then calls launch, firstLaunch
 * or relaunch. relaunch pauses the app, saves PlayerPrefs and resets the host before launching
 * again, so only what was saved crosses it. The small helpers find named children and tap them,
 * failing with a message when either comes to nothing, and waitFor steps frames until a condition
 * holds. Timed features are tested by moving saved millisecond stamps back instead of waiting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Facebook.Unity;
using GoogleMobileAds.Api;
using GooglePlayGames;
using NiobiumStudios;
using SimpleLocalNotifications;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1-7, 15, 16 and 19: the boot and the "Main Menu" scene of the example, played through taps,
// keys, pauses and relaunches: start, consent, language, music and sound, settings and exit,
// energy, energy bought with gems, the spin wheel, the daily reward and the small screens.
public class MenuJobsTests
{
	/// <summary>
	/// The order matters: the loop near the end expects picking packs[i] to set
	/// GameConstants.selectedLanguage to i and the Play label to play[i]. For example, "russia"
	/// sits at index 6, which the language test also checks.
	/// </summary>
	static readonly string[] packs = { "en", "japanes", "korean", "indonesia", "thai", "turkish", "russia" };

	/// <summary>
	/// xUnit builds a new instance for each test, so this runs before every test and gives each one
	/// an empty PlayerPrefs store, no recorded URLs, no quit call and every service flag cleared.
	/// </summary>
	public MenuJobsTests()
	{
		Host.reset();
		// Every test in the class uses the same folder; CreateDirectory does nothing when the
		// folder already exists.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "MenuJobsTests");
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
		Application.openedUrls.Clear();
		Application.quitCalled = false;
		MobileAds.initialized = false;
		IronSource.Agent.initialized = false;
		PlayGamesPlatform.activated = false;
		AndroidPermissionsUsage.Instance.permissionsInitiated = false;
		Scenes.registerAll();
	}

	// A launch of the app: the boot scene, then the menu it loads.
	static MainMenuUI launch()
	{
		Consent.firstRunOnly = true;
		Host.loadScene(Scenes.boot);
		// If the boot scene never brings up a MainMenuUI, waitFor fails the test after its default
		// 30 counted seconds. The half second that follows is stepped before the menu is returned,
		// so the caller's first checks see the state after that time.
		waitFor(() => UnityEngine.Object.FindObjectOfType<MainMenuUI>() != null);
		Host.advance(0.5f);
		return UnityEngine.Object.FindObjectOfType<MainMenuUI>();
	}

	// The app goes to the background and is killed, then launched again.
	static MainMenuUI relaunch()
	{
		// Pausing comes before the save so that anything written while pausing is part of what the
		// next launch reads.
		Host.pause(true);
		PlayerPrefs.Save();
		Host.reset();
		return launch();
	}

	// A first launch answered: English, then the consent (accepted or declined).
	static MainMenuUI firstLaunch(bool accept = true)
	{
		// Objectsforchqange[3] is the language panel shown on a launch with no stored choice.
		// English is picked first because the consent dialogue only comes after a language, and
		// the answer is followed by 0.7 s so the dialogue has closed when the caller goes on.
		MainMenuUI ui = launch();
		tap(find(ui.Objectsforchqange[3], "Language_en"));
		Host.advance(0.2f);
		Consent consent = ui.consentDialogue.GetComponent<Consent>();
		// The buttons appear only after a delay, so the helper waits for them rather than tapping
		// at once.
		waitFor(() => consent.AcceptButton.activeInHierarchy);
		tap(accept ? consent.AcceptButton : consent.DeclineButton);
		Host.advance(0.7f);
		return ui;
	}

	static void closeSpinWheel()
	{
		// Every caller of firstLaunch that goes on to use the menu closes this first, because the
		// wheel opens by itself on a first launch.
		tap(find(SpinWheel.spinWheel.dailySpin, "CrossButton"));
		waitFor(() => !SpinWheel.spinWheel.dailySpin.activeInHierarchy);
	}

	static void tap(GameObject go)
	{
		// Host.tap returns false when the tap lands on nothing; the message then names the object.
		Assert.True(Host.tap(go), "tap on " + go.name + " reached nothing");
	}

	static GameObject find(GameObject root, string name)
	{
		// Failing here with the missing name gives a clearer error than a null passed on to tap.
		GameObject go = FirstSession.child(root, name);
		Assert.True(go != null, name + " is not under " + root.name);
		return go;
	}

	static GameObject menuButton(MainMenuUI ui, string name)
	{
		return find(ui.mainMenuScreen, name);
	}

	static void waitFor(Func<bool> shown, float seconds = 30f)
	{
		// The counter adds 1/30 s per stepped frame, so the default 30 s allows 900 frames. The
		// condition is tested before each frame, so a condition that already holds costs no frame
		// at all.
		for (float t = 0f; !shown(); t += 1f / 30f)
		{
			Assert.True(t < seconds, "waited " + seconds + " s");
			Host.frame();
		}
	}

	static Dictionary<string, string> pack(string language)
	{
		// The file is read from Resources beside the test binary: "russia" reads
		// localizedText_russia.json. ToDictionary throws on a repeated key, so this also checks
		// that each key appears only once in a pack.
		string json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "localizedText_" + language + ".json"));
		return JsonUtility.FromJson<LocalizationData>(json).items.ToDictionary(item => item.key, item => item.value);
	}

	static void assertEveryLabelReads(Dictionary<string, string> values)
	{
		// FindObjectsOfType returns only active objects, so labels on hidden panels are not
		// checked here. The indexer throws when a shown label's key is missing from the pack,
		// which also fails the test.
		LocalizedText[] labels = UnityEngine.Object.FindObjectsOfType<LocalizedText>();
		Assert.NotEmpty(labels);
		foreach (LocalizedText label in labels)
		{
			Assert.Equal(values[label.Defaltkey], label.GetComponent<Text>().text);
		}
	}

	static long savedMilliseconds(string key)
	{
		// Stamps are stored as strings of milliseconds. A missing key reads as an empty string,
		// which Convert.ToInt64 rejects by throwing.
		return Convert.ToInt64(PlayerPrefs.GetString(key));
	}

	// Moves a saved time stamp (milliseconds) back, as if that much time had passed.
	static void movedBack(string key, TimeSpan time)
	{
		// A stamp of 1,000,000 moved back 12 minutes becomes 1,000,000 − 720,000 = 280,000.
		PlayerPrefs.SetString(key, (savedMilliseconds(key) - (long)time.TotalMilliseconds).ToString());
	}

	#region 1 start

	[Fact]
	public void startShowsTheMenuAndWalletOnFirstLaunchAndTheMapWhenTheFlagAsksLater()
	{
		// With an empty save the menu opens on its main screen with menu music, 0 coins, 0 gems
		// and full energy of 5.
		MainMenuUI ui = launch();

		Assert.True(SoundManager._instance.musicAudioSource.isPlaying);
		Assert.Same(SoundManager._instance.mainMenuMusic, SoundManager._instance.musicAudioSource.clip);
		Assert.True(ui.mainMenuScreen.activeInHierarchy);
		Assert.False(ui.levelSelectionScreen.activeInHierarchy);
		Assert.Equal("0", ui.textForCoins.text);
		Assert.Equal("0", ui.textForGems.text);
		Assert.Equal("5", ui.energyHandler.textForEnergy.text);

		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 120;
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 7;
		// The flag is set before the relaunch. Afterwards the map opens with its own music and the
		// flag reads 0 again, so it opens the map only once.
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 1);
		ui = relaunch();

		Assert.True(ui.levelSelectionScreen.activeInHierarchy);
		Assert.False(ui.mainMenuScreen.activeInHierarchy);
		Assert.Same(SoundManager._instance.levelSelectionMusic, SoundManager._instance.musicAudioSource.clip);
		Assert.Equal("120", ui.textForCoins.text);
		Assert.Equal("7", ui.textForGems.text);
		Assert.Equal("5", ui.energyHandler.textForEnergy.text);
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.shouldLevelScreenActive));
	}

	#endregion

	#region 2 consent

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void consentStoresTheAnswerStartsTheServicesAndDecliningAsksNonPersonalisedAds(bool accept)
	{
		// Read before launch so that exactly one more activation can be expected after the answer.
		int activations = FB.appActivations;
		MainMenuUI ui = launch();
		tap(find(ui.Objectsforchqange[3], "Language_en"));
		Host.advance(0.2f);
		Consent consent = ui.consentDialogue.GetComponent<Consent>();
		waitFor(() => consent.AcceptButton.activeInHierarchy);
		// The web fetch fails here, so the dialogue shows its own text.
		Assert.StartsWith("To make this game more fun to you we track", consent.mText.text);
		// No ad service starts before the player answers.
		Assert.False(MobileAds.initialized);

		tap(accept ? consent.AcceptButton : consent.DeclineButton);
		Host.advance(0.7f);

		// The stored answer is 2 for accept and 1 for decline. Both answers start every service
		// checked below.
		Assert.Equal(accept ? 2 : 1, PlayerPrefs.GetInt("ConsentValue"));
		Assert.False(ui.consentDialogue.activeInHierarchy);
		Assert.True(MobileAds.initialized);
		Assert.True(IronSource.Agent.initialized);
		Assert.True(AndroidPermissionsUsage.Instance.permissionsInitiated);
		Assert.Equal(activations + 1, FB.appActivations);
		Assert.True(PlayGamesPlatform.activated);
		Assert.True(SpinWheel.spinWheel.dailySpin.activeInHierarchy);
		closeSpinWheel();

		// The first ad asked for: the big banner shown while a level loads.
		tap(menuButton(ui, "PlayButton"));
		Host.advance(0.5f);
		LevelManager map = ui.levelSelectionScreen.GetComponent<LevelManager>();
		tap(map.levels[0].gameObject);
		waitFor(() => map.targetScreen.activeInHierarchy);
		tap(find(map.targetScreen, "PlayButton"));
		// Only a declined consent puts "npa" = "1" into the request extras; after an accept,
		// GetValueOrDefault returns null.
		AdRequest request = BannerView.shown.Last().request;
		Assert.Equal(accept ? null : "1", request.Extras.GetValueOrDefault("npa"));
	}

	[Fact]
	public void privacyPolicyLinksTheSettingsReopenTheConsentAndOnlyADeclinedPlayerIsAskedAgain()
	{
		MainMenuUI ui = firstLaunch(false);
		closeSpinWheel();
		Consent consent = ui.consentDialogue.GetComponent<Consent>();

		tap(menuButton(ui, "SettingsButton"));
		Host.advance(0.4f);
		tap(find(ui.settingsButtons, "PrivacyButton"));
		Assert.True(ui.consentDialogue.activeInHierarchy);
		tap(consent.PrivacyPolicyButton);
		// Exactly one URL is opened: the dialogue's privacy link.
		Assert.Equal(new[] { consent.privacyLink }, Application.openedUrls);

		// A declined player sees the dialogue again on the next launch.
		ui = relaunch();
		Assert.True(ui.consentDialogue.activeInHierarchy);
		// A stored accept (2) skips the dialogue. MobileAds.initialized is cleared first so the
		// assert proves that this launch started the ads itself.
		PlayerPrefs.SetInt("ConsentValue", 2);
		MobileAds.initialized = false;
		ui = relaunch();
		Assert.False(ui.consentDialogue.activeInHierarchy);
		Assert.True(MobileAds.initialized);
	}

	#endregion

	#region 3 language

	[Fact]
	public void japaneseThenRussianRelabelEveryLabelAndARelaunchKeepsTheLastChoice()
	{
		MainMenuUI ui = launch();
		// Objectsforchqange[3] is the language panel; [0] is the menu part shown once a language
		// is chosen.
		GameObject languages = ui.Objectsforchqange[3];
		Assert.True(languages.activeInHierarchy);
		Assert.False(ui.Objectsforchqange[0].activeInHierarchy);

		tap(find(languages, "Language_japanes"));
		Host.advance(0.2f);
		Assert.False(languages.activeInHierarchy);
		Assert.True(ui.Objectsforchqange[0].activeInHierarchy);
		Dictionary<string, string> japanese = pack("japanes");
		assertEveryLabelReads(japanese);
		Assert.Equal("プレイ", find(menuButton(ui, "PlayButton"), "Label").GetComponent<Text>().text);
		tap(ui.consentDialogue.GetComponent<Consent>().AcceptButton);
		closeSpinWheel();

		// The settings labels were hidden when Japanese was picked; they relabel when shown.
		tap(menuButton(ui, "SettingsButton"));
		Host.advance(0.4f);
		assertEveryLabelReads(japanese);
		tap(find(ui.settingsButtons, "LanguageButton"));
		Assert.True(languages.activeInHierarchy);
		tap(find(languages, "Language_russia"));
		Host.advance(0.2f);
		Dictionary<string, string> russian = pack("russia");
		assertEveryLabelReads(russian);
		// Russian is index 6 in packs.
		Assert.Equal(6, GameConstants.selectedLanguage);

		ui = relaunch();
		// With a choice stored, the panel stays shut on the relaunch.
		Assert.False(ui.Objectsforchqange[3].activeInHierarchy);
		assertEveryLabelReads(russian);
		Assert.Equal("Играть", find(menuButton(ui, "PlayButton"), "Label").GetComponent<Text>().text);

		// A label whose key no pack holds.
		Text missing = Scenes.localizedText("Missing", ui.mainMenuScreen, "No_Such_Key");
		// One frame lets the new label fill its text; a key that no pack holds gets the fallback
		// text.
		Host.frame();
		Assert.Equal("Localized text not found", missing.text);
	}

	[Fact]
	public void everyPackLoadsWithEachKeyOnceInItsLanguageAndHoldsEveryKeyTheGameAsks()
	{
		MainMenuUI ui = firstLaunch();
		closeSpinWheel();
		// Each word is the Play label in the matching packs entry, in the same order.
		string[] play = { "Play", "プレイ", "플레이", "Main", "เล่น", "Oyna", "Играть" };
		// The keys the code asks for are all public static fields of LocalizationConstants, read
		// with GetValue(null). A field that is not a string would make the cast throw.
		List<string> asked = typeof(LocalizationConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Select(field => (string)field.GetValue(null)).ToList();
		// And the key of every label in the menu scene, shown or not (a label not yet shown still
		// holds its key as its text).
		List<Transform> all = new List<Transform> { ui.mainMenuScreen.transform.parent };
		// A breadth-first walk: the list grows while it is read by index, so every descendant of
		// the menu root is visited once. A foreach would throw on the changing list.
		for (int i = 0; i < all.Count; i++)
		{
			all.AddRange(Enumerable.Range(0, all[i].childCount).Select(all[i].GetChild));
		}
		foreach (LocalizedText label in all.Select(t => t.GetComponent<LocalizedText>()).Where(label => label != null))
		{
			// A label with an empty Defaltkey still shows its key as its text, so that text is
			// used as the key.
			asked.Add(label.Defaltkey != "" ? label.Defaltkey : label.GetComponent<Text>().text);
		}
		// Empty keys are dropped. "Claim" must remain, which shows the walk reached the hidden
		// daily reward label.
		asked.RemoveAll(key => key == "");
		Assert.Contains("Claim", asked);
		for (int i = 0; i < packs.Length; i++)
		{
			// The panel is reopened before each pick, since picking a language hides it.
			ui.btnChangeLanguage();
			tap(find(ui.Objectsforchqange[3], "Language_" + packs[i]));

			Assert.Equal(i, GameConstants.selectedLanguage);
			Assert.Equal(play[i], find(menuButton(ui, "PlayButton"), "Label").GetComponent<Text>().text);
			LocalizationData data = LocalizationManager.instance.LData;
			// Both key sets are sorted before comparing, so each pack must hold exactly the
			// English keys, in any order.
			Assert.Equal(pack("en").Keys.OrderBy(k => k), data.items.Select(item => item.key).OrderBy(k => k));
			foreach (string key in asked)
			{
				// Every asked key must resolve in every pack, not only in the one shown.
				Assert.NotEqual("Localized text not found", LocalizationManager.instance.GetLocalizedValue(key));
			}
		}
	}

	#endregion

	#region 4 music and sound

	[Fact]
	public void soundAndMusicSwitchedOffSilenceTheSoundManagerAndTheChoiceIsKept()
	{
		MainMenuUI ui = firstLaunch();
		closeSpinWheel();
		SoundManager sound = SoundManager._instance;
		tap(menuButton(ui, "SettingsButton"));
		Host.advance(0.4f);

		// Each tap switches one setting off. Index 1 of soundOnOf and musicOnOf is the off marker.
		tap(ui.sound.gameObject);
		tap(ui.music.gameObject);
		Assert.True(ui.soundOnOf[1].activeSelf);
		Assert.True(ui.musicOnOf[1].activeSelf);
		Assert.False(sound.musicAudioSource.isPlaying);
		int played = sound.soundAudioSource.playedOneShots.Count;
		tap(menuButton(ui, "PlayButton"));
		Host.advance(0.5f);
		// With sound off, tapping Play adds no one-shot. The map music clip is still swapped in,
		// but it does not play.
		Assert.Equal(played, sound.soundAudioSource.playedOneShots.Count);
		Assert.False(sound.musicAudioSource.isPlaying);
		Assert.Same(sound.levelSelectionMusic, sound.musicAudioSource.clip);

		ui = relaunch();
		sound = SoundManager._instance;
		// The choices survive the relaunch: music stays silent and both buttons keep their off
		// sprites.
		Assert.False(sound.musicAudioSource.isPlaying);
		Assert.Same(ui.soundImages[1], ui.sound.sprite);
		Assert.Same(ui.musicImages[1], ui.music.sprite);
		tap(menuButton(ui, "SettingsButton"));
		Host.advance(0.4f);
		Assert.Empty(sound.soundAudioSource.playedOneShots);

		// Switching both back on restarts the menu music, and the next tap plays a one-shot again.
		tap(ui.sound.gameObject);
		tap(ui.music.gameObject);
		Assert.True(sound.musicAudioSource.isPlaying);
		Assert.Same(sound.mainMenuMusic, sound.musicAudioSource.clip);
		tap(menuButton(ui, "SettingsButton"));
		Assert.NotEmpty(sound.soundAudioSource.playedOneShots);
	}

	#endregion

	#region 5 settings, links, exit

	[Fact]
	public void settingsFanOutLinksOpenAndEscapeShowsAnAdAndTheExitDialogue()
	{
		MainMenuUI ui = firstLaunch();
		closeSpinWheel();
		// The children are collected before the fan opens; all of them start hidden.
		Transform[] settings = Enumerable.Range(0, ui.settingsButtons.transform.childCount).Select(ui.settingsButtons.transform.GetChild).ToArray();
		Assert.All(settings, button => Assert.False(button.gameObject.activeSelf));

		tap(menuButton(ui, "SettingsButton"));
		Host.advance(0.4f);
		for (int i = 0; i < settings.Length; i++)
		{
			Assert.True(settings[i].gameObject.activeInHierarchy);
			// Once opened, child i stands at buttonsPosition[i].
			Assert.Equal(ui.buttonsPosition[i].transform.position, settings[i].position);
		}
		tap(find(ui.settingsButtons, "MoreAppsButton"));
		Host.advance(0.4f);
		Assert.All(settings, button => Assert.False(button.gameObject.activeSelf));
		// More Apps folds the fan back: every child is hidden again and the first one returns to
		// the parent's position.
		Assert.Equal(ui.settingsButtons.transform.position, settings[0].position);
		tap(menuButton(ui, "RateUsButton"));
		// Two URLs in order: the developer page opened by More Apps, then the rate-us link.
		Assert.Equal(2, Application.openedUrls.Count);
		Assert.StartsWith("https://play.google.com/store/apps/dev", Application.openedUrls[0]);
		Assert.Equal(Scenes.rateUsLink, Application.openedUrls[1]);

		// On the main screen Escape shows one interstitial and opens the exit dialogue. Play On
		// closes it, a second Escape opens it again, and Quit calls Application.Quit.
		int ads = IronSource.Agent.interstitialsShown;
		Host.pressKey(KeyCode.Escape);
		Host.advance(0.5f);
		Assert.Equal(ads + 1, IronSource.Agent.interstitialsShown);
		Assert.True(ui.exitDialogue.activeInHierarchy);
		tap(find(ui.exitDialogue, "PlayOnButton"));
		Host.advance(0.5f);
		Assert.False(ui.exitDialogue.activeInHierarchy);
		Host.pressKey(KeyCode.Escape);
		Host.advance(0.5f);
		Assert.True(ui.exitDialogue.activeInHierarchy);
		tap(find(ui.exitDialogue, "QuitButton"));
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void escapeOnTheLevelMapLeavesTheExitDialogueShut()
	{
		MainMenuUI ui = firstLaunch();
		closeSpinWheel();
		tap(menuButton(ui, "PlayButton"));
		// Counted after Play, so only an ad caused by Escape would change the count.
		int ads = IronSource.Agent.interstitialsShown;
		Host.pressKey(KeyCode.Escape);
		Host.advance(0.5f);

		Assert.False(ui.exitDialogue.activeInHierarchy);
		Assert.Equal(ads, IronSource.Agent.interstitialsShown);

		// The menu opened straight on the map, as after a level's Next.
		PlayerPrefs.SetInt(GameConstants.shouldLevelScreenActive, 1);
		ui = Menu.reload();
		Assert.True(ui.levelSelectionScreen.activeInHierarchy);
		ads = IronSource.Agent.interstitialsShown;
		Host.pressKey(KeyCode.Escape);
		Host.advance(0.5f);
		Assert.False(ui.exitDialogue.activeInHierarchy);
		Assert.Equal(ads, IronSource.Agent.interstitialsShown);
	}

	#endregion

	#region 6, 7 energy

	[Fact]
	public void spentEnergyCountsDownAndRefillsByTheTimerAcrossPausesAndRelaunches()
	{
		MainMenuUI ui = firstLaunch();
		EnergyHandler energy = ui.energyHandler;
		// 5 is full energy; two points are spent.
		Assert.Equal(5, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(2);

		// Back from a kitchen: 10 minutes per missing point.
		ui = relaunch();
		energy = ui.energyHandler;
		Assert.Equal("3", energy.textForEnergy.text);
		// The format is " : M:S" with unpadded seconds. Two missing points at 10 minutes each give
		// 20:0, and 2 s later it reads 19:59.
		Assert.Equal(" : 20:0", energy.textForEnergyRefillTimer.text);
		Host.advance(2f);
		Assert.Equal(" : 19:59", energy.textForEnergyRefillTimer.text);

		// Twelve minutes in the background.
		Host.pause(true);
		// Both stored stamps are moved back by the same 12 minutes, which leaves 20:00 − 0:02 −
		// 12:00 = 7:58. The count stays at 3: as the asserts here and in the empty-energy test
		// show, the missing points come back together when the whole countdown ends.
		movedBack(GameConstants.energyTimeInMiliSecondsToStore, TimeSpan.FromMinutes(12));
		movedBack(GameConstants.energyTimeInMiliSecondsForDifference, TimeSpan.FromMinutes(12));
		Host.pause(false);
		Assert.Equal(" : 7:58", energy.textForEnergyRefillTimer.text);
		Assert.Equal("3", energy.textForEnergy.text);

		// Killed and launched again past the end of the timer.
		Host.pause(true);
		// Eight more minutes exceed the 7:58 left, so the next launch finds the countdown over:
		// energy is 5 and the running flag is 0.
		movedBack(GameConstants.energyTimeInMiliSecondsToStore, TimeSpan.FromMinutes(8));
		movedBack(GameConstants.energyTimeInMiliSecondsForDifference, TimeSpan.FromMinutes(8));
		PlayerPrefs.Save();
		Host.reset();
		ui = launch();
		Host.advance(1f);
		Assert.Equal(5, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		Assert.Equal("5", ui.energyHandler.textForEnergy.text);
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.isTimerRunningForEnergy));

		// One more spent, and killed as soon as its countdown starts: the next launch goes on with it.
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
		// The returned menu is unused. The save and reset that follow kill the app without a
		// pause, just after the one-point countdown of 10:0 has started.
		relaunch();
		PlayerPrefs.Save();
		Host.reset();
		energy = launch().energyHandler;
		// Either value is accepted because a second may tick over during the launch's half second.
		Assert.Contains(energy.textForEnergyRefillTimer.text, new[] { " : 10:0", " : 9:59" });
		Assert.Equal("4", energy.textForEnergy.text);
	}

	[Fact]
	public void emptyEnergyShowsTheCountdownOnTheBarUntilItRefills()
	{
		firstLaunch();
		// Spending all 5 gives a 5 × 10 = 50 minute countdown. The bar hides the count and shows
		// the timer instead.
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(5);
		MainMenuUI ui = relaunch();
		EnergyHandler energy = ui.energyHandler;

		Assert.False(energy.textForEnergy.transform.parent.gameObject.activeSelf);
		Assert.True(energy.textForEnergyTimer.transform.parent.gameObject.activeSelf);
		Assert.Equal("50:0", energy.textForEnergyTimer.text);
		Host.advance(10f);
		Assert.Equal("49:51", energy.textForEnergyTimer.text);
		Assert.Equal(" : 49:51", energy.textForEnergyRefillTimer.text);
		// 50 × 60 − 10 = 2990 s more leaves 1 s, so the timer reads 0:1 and energy is still 0. One
		// more second refills all 5.
		Host.advance(50 * 60 - 10);
		Assert.Equal("0:1", energy.textForEnergyTimer.text);
		Assert.Equal("0", energy.textForEnergy.text);
		Host.advance(1);
		Assert.Equal("5", energy.textForEnergy.text);
		Assert.True(energy.textForEnergy.transform.parent.gameObject.activeSelf);
	}

	[Fact]
	public void energyBoughtWithGemsFillsItAndTooFewGemsOpenTheShop()
	{
		firstLaunch();
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(2);
		// With 12 gems and 2 points missing, the price reads 10, and buying leaves 12 − 10 = 2
		// gems and stops the timer.
		ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 12;
		MainMenuUI ui = relaunch();
		EnergyHandler energy = ui.energyHandler;

		tap(find(energy.energyForShowOnBar.gameObject, "BuyEnergyButton"));
		Host.advance(0.7f);
		Assert.True(energy.energyBuyDialogue.activeInHierarchy);
		Assert.Equal("10", energy.energyBuyInfo.text);
		tap(energy.buyButtonOfBuyEnergy);
		Host.advance(0.7f);
		Assert.Equal(5, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		Assert.Equal(2, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal("5", energy.textForEnergy.text);
		Assert.Equal("2", ui.textForGems.text);
		Assert.False(energy.energyBuyDialogue.activeInHierarchy);
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.isTimerRunningForEnergy));

		// Full energy: nothing to buy.
		tap(find(energy.energyForShowOnBar.gameObject, "BuyEnergyButton"));
		// At full energy the dialogue shows its full text and hides the buy button.
		Assert.True(energy.fullEnergyText.enabled);
		Assert.False(energy.buyButtonOfBuyEnergy.activeSelf);
		ui.closeEnergyDialogue(0);
		Host.advance(0.7f);

		// Too few gems for the one point missing.
		ItemsEconomy.instance.SUBTRACT_TOTAL_ENERGY_OF_GAME(1);
		tap(find(energy.energyForShowOnBar.gameObject, "BuyEnergyButton"));
		// With 2 gems and one point missing, the info reads "Buy" instead of a price. Buying opens
		// the shop and leaves energy and gems unchanged.
		Assert.Equal("Buy", energy.energyBuyInfo.text);
		tap(energy.buyButtonOfBuyEnergy);
		Host.advance(0.7f);
		Assert.True(ui.mainMenu.shop.gameObject.activeInHierarchy);
		Assert.False(energy.energyBuyDialogue.activeInHierarchy);
		Assert.Equal(4, ItemsEconomy.instance.SET_GET_TOTAL_ENERGY_OF_GAME);
		Assert.Equal(2, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
	}

	#endregion

	#region 15 spin wheel

	[Fact]
	public void theWheelOpensOnTheFirstLaunchThenOnceADay()
	{
		firstLaunch();
		Assert.True(SpinWheel.spinWheel.dailySpin.activeInHierarchy);
		// After the wheel's first opening, the last scheduled local notification has a delay of
		// 24.
		Assert.Equal(24, LocalNotifications.scheduled.Last().delay);
		closeSpinWheel();

		relaunch();
		Assert.False(SpinWheel.spinWheel.dailySpin.activeInHierarchy);

		// Moving the stored spin stamp back 24 hours makes the next launch open the wheel again.
		movedBack(GameConstants.dailySpinInMiliSecondsToStore, TimeSpan.FromHours(24));
		relaunch();
		Assert.True(SpinWheel.spinWheel.dailySpin.activeInHierarchy);
	}

	[Fact]
	public void aSpinPaysThePrizeItLandsOn()
	{
		MainMenuUI ui = firstLaunch();
		SpinWheel wheel = SpinWheel.spinWheel;
		ItemsEconomy economy = ItemsEconomy.instance;
		// wallet[slot] reads the counter that wheel slot pays into, and prizes[slot] is the
		// amount. Slots 0 and 6 pay coins, slots 1 and 2 gems, and the rest one boost each.
		Func<int>[] wallet =
		{
			() => economy.SET_GET_TOTAL_COINS_OF_GAME, () => economy.SET_GET_TOTAL_GEMS_OF_GAME, () => economy.SET_GET_TOTAL_GEMS_OF_GAME,
			() => economy.SET_GET_TOTAL_BOOST_DOUBLE_COINS, () => economy.SET_GET_TOTAL_BOOST_NO_BURN, () => economy.SET_GET_TOTAL_BOOST_INSTANT_COOK,
			() => economy.SET_GET_TOTAL_COINS_OF_GAME, () => economy.SET_GET_TOTAL_BOOST_NO_CUSTOMER_ANGRY
		};
		int[] prizes = { 300, 30, 20, 1, 1, 1, 500, 1 };
		HashSet<string> kinds = new HashSet<string>();
		// The loop stops once two different kinds of prize have been seen. The bound of 30 spins
		// keeps it finite, and the assert after the loop fails if fewer kinds appeared.
		for (int spin = 0; spin < 30 && kinds.Count < 2; spin++)
		{
			if (!wheel.dailySpin.activeInHierarchy)
			{
				tap(menuButton(ui, "DailySpinButton"));
			}
			tap(find(wheel.dailySpin, "SpinButton"));
			waitFor(() => wheel.claimRewardDialogue.activeInHierarchy, 12f);
			// The slot is found from the claim dialogue's sprite in wheel.reward. The wheel must
			// rest at slot × 45 degrees to 3 decimals; for example, slot 6 means 270°.
			int slot = wheel.reward.IndexOf(wheel.claimRewardImage.sprite);
			Assert.Equal(slot * 45f, wheel.spin.transform.eulerAngles.z % 360f, 3);
			int before = wallet[slot]();
			tap(find(wheel.claimRewardDialogue, "ClaimButton"));
			Assert.Equal(before + prizes[slot], wallet[slot]());
			kinds.Add(slot == 0 || slot == 6 ? "coins" : slot < 3 ? "gems" : "boost");
			// Claiming shuts the wheel, so the next pass reopens it with DailySpinButton.
			waitFor(() => !wheel.dailySpin.activeInHierarchy);
		}
		Assert.Equal(2, kinds.Count);
		Assert.Equal(economy.SET_GET_TOTAL_COINS_OF_GAME.ToString(), ui.textForCoins.text);
		Assert.Equal(economy.SET_GET_TOTAL_GEMS_OF_GAME.ToString(), ui.textForGems.text);
	}

	#endregion

	#region 16 daily reward

	[Fact]
	public void theDailyRewardIsClaimedOnceADayAndAddsToTheRewardTotal()
	{
		firstLaunch();
		GameObject claim = find(DailyRewards.instance.gameObject, "ClaimButton");
		Assert.Equal("Claim", find(claim, "Label").GetComponent<Text>().text);
		tap(claim);
		// The first claim stores 100; a second claim on the same day changes nothing.
		Assert.Equal(100, PlayerPrefs.GetInt("MY_REWARD_KEY"));

		tap(claim);
		Assert.Equal(100, PlayerPrefs.GetInt("MY_REWARD_KEY"));

		// The last reward date is set to yesterday in yyyy-MM-dd form, so the next claim is
		// allowed and brings the total to 300.
		PlayerPrefs.SetString("DailyRewardsLastRewardDate", DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd"));
		relaunch();
		tap(find(DailyRewards.instance.gameObject, "ClaimButton"));
		Assert.Equal(300, PlayerPrefs.GetInt("MY_REWARD_KEY"));
	}

	#endregion

	#region 19 small screens

	[Fact]
	public void comingUpPagesOpenAndCloseAndTheSceneButtonLoadsItsScene()
	{
		MainMenuUI ui = firstLaunch();
		closeSpinWheel();
		for (int i = 1; i <= 2; i++)
		{
			// ComingUp1 and ComingUp2 each open their page at full scale with its animator off;
			// CloseButton hides the page's parent.
			GameObject teaser = menuButton(ui, "ComingUp" + i);
			ComingUpThings things = teaser.GetComponent<ComingUpThings>();
			tap(teaser);
			Host.advance(0.5f);
			Assert.True(things.pageToOpen.activeInHierarchy);
			Assert.Equal(Vector3.one, things.pageToOpen.transform.localScale);
			Assert.False(things.animatorToOFF.enabled);
			tap(find(things.pageToOpen, "CloseButton"));
			Host.advance(0.5f);
			Assert.False(things.pageToOpen.transform.parent.gameObject.activeSelf);
		}

		tap(menuButton(ui, "SceneButton"));
		// Unity's overloaded == treats a destroyed object as null, so the old menu is gone, while
		// the scene that loaded holds a new MainMenuUI.
		Assert.True(ui == null);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<MainMenuUI>());
	}

	[Fact]
	public void coinsAreCollectedOnceStarsResetAndTheChefPlaysItsEvents()
	{
		firstLaunch();
		closeSpinWheel();
		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		AudioSource sounds = SoundManager._instance.soundAudioSource;
		// Counts only the one-shots whose clip is in the coinsAdd list, so other sounds do not
		// affect the count.
		Func<int> coinSounds = () => sounds.playedOneShots.Count(clip => SoundManager._instance.coinsAdd.Contains(clip));
		int coinSoundsBefore = coinSounds();
		CoinsAnimation coins = find(ui.mainMenuScreen.transform.parent.gameObject, "CoinsReward").GetComponent<CoinsAnimation>();
		coins.giveCoins();
		Assert.True(coins.gameObject.activeInHierarchy);
		Assert.True(coins.coinAnimation.isPlaying);
		// Tapping the coins and then the reward object plays one coin sound, hides the coins and
		// shows the particles.
		tap(coins.coins);
		tap(coins.gameObject);
		Host.frame();
		Assert.False(coins.coins.activeSelf);
		Assert.True(coins.coinsParticles.gameObject.activeSelf);
		Assert.Equal(coinSoundsBefore + 1, coinSounds());

		starFxController stars = starFxController.myStarFxController;
		// The fields are set away from their starting values so Reset's effect can be seen: every
		// effect hidden, delay restored, count 0 and isEnd false.
		stars.currentDelay = 0f;
		stars.currentEa = 2;
		stars.isEnd = true;
		stars.Reset();
		Assert.All(stars.starFX, fx => Assert.False(fx.activeSelf));
		Assert.Equal(stars.delay, stars.currentDelay);
		Assert.Equal(0, stars.currentEa);
		Assert.False(stars.isEnd);

		MISCL chef = UnityEngine.Object.FindObjectOfType<MISCL>();
		// ButtonPopSound plays levelButtonAppear as the latest one-shot.
		// changeConditionOfCustomerToNormal sets the animator's customerState to
		// normalAnimCustomer.
		chef.ButtonPopSound();
		Assert.Same(SoundManager._instance.levelButtonAppear, sounds.playedOneShots.Last());
		chef.changeConditionOfCustomerToNormal();
		Assert.Equal(GameConstants.normalAnimCustomer, chef.GetComponent<Animator>().GetInteger(GameConstants.customerState));
	}

	#endregion
}
