/*
 * Builds each scene's object tree in code. registerAll hands Host one builder per scene name, and
 * each builder creates GameObjects through make, obj and add, which run serializedDefaults on
 * every component so that its fields start as a loaded scene would leave them. The builder's own
 * assignments come after and replace those defaults. Boot makes the cross-scene objects. Main Menu
 * builds the menu, top bar, shop, energy, spin wheel and offer packs, then the level map and the
 * other partial builders. Kitchen scenes share buildKitchenScene and then put gpNumber's stations
 * under gm.gplays[gpNumber], where index 0 of each station line starts free and the rest start
 * locked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes the game loads, built in code: each builder creates the objects that scene's scripts
/// look up and wires their fields as the Unity scene file would. Art and sounds are blank
/// placeholders. Tests build their scenes with the same builders.
/// </summary>
public static partial class Scenes
{
	public const string boot = "Boot";
	public const string mainMenu = "Main Menu";
	public const string gamePlay = "GamePlay";

	/// <summary>
	/// How many placeholder sprites or clips a Sprite[] / AudioClip[] field gets when the builder
	/// does not size it itself (the scripts index such arrays by tier 0-2, kitchen 0-4, language
	/// 0-6 or spin slot 0-7).
	/// </summary>
	public const int placeholderCount = 8;

	public static void registerAll()
	{
		// Host.registerScene receives a builder delegate, so no scene object is created here; only
		// the calls that Host makes later build anything.
		Host.registerScene(boot, buildBoot);
		Host.registerScene(mainMenu, buildMainMenu);
		// The lambda reads ItemsEconomy.instance.gpNumber only when Host invokes it, so the
		// kitchen layout follows the gpNumber current at load time rather than at registration;
		// for example, gpNumber 1 at load gives buildGamePlay(1).
		Host.registerScene(gamePlay, () => buildGamePlay(ItemsEconomy.instance.gpNumber));
		Host.registerScene(gamePlayLittleInida, buildGamePlayLittleInida);
		Host.registerScene(gamePlayDubai, buildGamePlayDubai);
	}

	/// <summary>
	/// The names the kitchen items carry (TappingItems.nameOfItem, Plate.nameOfItem): they are the
	/// ingredient ids of the orders, which ProductsGame turns into product ids.
	/// </summary>
	public static class ProductNames
	{
		public const string patty = "Patty";
		public const string pattyPlate = "PattyPlate";
		public const string fish = "Fish";
		public const string fishPlate = "FishPlate";
		public const string tomato = "Tomato";
		public const string lettuce = "Lettuce";
		public const string ketchup = "Ketchup";
		public const string sauce = "Sauce";
	}

	#region boot

	/// <summary>
	/// The first scene: the objects kept across scenes and InitializeEverything, which starts the
	/// music and loads "Main Menu".
	/// </summary>
	public static void buildBoot()
	{
		// Sound effects and music get separate AudioSource child objects, so the two can be set or
		// muted apart.
		SoundManager sound = obj<SoundManager>("SoundManager");
		sound.soundAudioSource = obj<AudioSource>("SoundAudioSource", sound.gameObject);
		sound.musicAudioSource = obj<AudioSource>("MusicAudioSource", sound.gameObject);

		// These three get bare objects: the builder assigns none of their fields, so they keep the
		// values serializedDefaults and their own initializers give them.
		obj<ItemsEconomy>("ItemsEconomy");
		obj<ProductsGame>("ProductsGame");
		obj<achievementManager>("achievementManager");

		// Each id string is assigned after add, so it replaces the "" that serializedDefaults puts
		// in string fields.
		AdmobMediationManager ads = obj<AdmobMediationManager>("AdmobMediationManager");
		ads.AppID = "ca-app-pub-0000000000000000~0000000000";
		ads.BannerID = "ca-app-pub-0000000000000000/0000000001";
		ads.BigBannerID = "ca-app-pub-0000000000000000/0000000002";
		ads.ironSourceKey = "00000000";
		ads.RemoteAdDelay = true;

		// The loading script and an inactive AssetBundleBg image are children of
		// InitializeEverything's own object.
		InitializeEverything init = obj<InitializeEverything>("InitializeEverything");
		init.assetLoadingScript = obj<AssetsLoadingScript>("AssetsLoadingScript");
		init.assetBundleBg = off(make("AssetBundleBg", init.gameObject, typeof(Image)));
	}

	#endregion

	#region main menu

	/// <summary>Languages in LocalizationManager's order (GameConstants.selectedLanguage 0-6).</summary>
	public static readonly string[] languageFiles =
	{
		"localizedText_en.json", "localizedText_japanes.json", "localizedText_korean.json", "localizedText_indonesia.json",
		"localizedText_thai.json", "localizedText_turkish.json", "localizedText_russia.json"
	};

	/// <summary>
	/// "Main Menu": the menu, the language and consent questions, the top bar, the level map with
	/// its target screen, boosts and upgrades, the shop, energy, spin wheel and offer packs.
	/// </summary>
	public static void buildMainMenu()
	{
		// MainMenuUI sits on the EventSystem object.
		MainMenuUI ui = obj<MainMenuUI>("EventSystem");
		// The (Transform)null cast picks the Transform overload of make; a bare null could match
		// either overload. With a null parent the Canvas sits at the root.
		GameObject canvas = make("Canvas", (Transform)null);
		Tutorial tutorial = obj<Tutorial>("Tutorial", canvas);
		tutorial.hand = off(make("Hand", tutorial.gameObject, typeof(Image)));

		MainMenu menu = obj<MainMenu>("MainMenu", canvas);
		// AddComponent followed by a direct serializedDefaults call performs the same two steps as
		// add<T>, here on a LevelSelection object that starts hidden.
		LevelManager levelManager = off(make("LevelSelection", canvas)).AddComponent<LevelManager>();
		// Without this call LevelManager's string, array and list fields would stay null;
		// assignments later in buildLevelMap and buildWorlds replace the defaults.
		serializedDefaults(levelManager);
		GameObject topBar = make("TopBar", canvas);
		Consent consent = obj<Consent>("ConsentDialogue", canvas);
		GameObject languages = make("SelectLanguage", canvas, typeof(Image));
		// The menu buttons sit under the MainMenu object, so they show and hide with it.
		GameObject menuButtons = make("MenuButtons", menu.gameObject);

		ui.mainMenu = menu;
		ui.mainMenuScreen = menu.gameObject;
		ui.levelSelectionScreen = levelManager.gameObject;
		ui.Objectsforchqange = new[] { menuButtons, topBar, consent.gameObject, languages };
		ui.consentDialogue = consent.gameObject;
		menu.maineMenuUI = ui;
		menu.levelSelection = levelManager.gameObject;

		// Loading screen shown while the kitchen loads.
		ui.loading = off(make("Loading", canvas, typeof(Image)));
		// The fill bar is a child of the loading screen, so it is hidden while ui.loading is off.
		ui.fillLoadingImage = image("LoadingBar", ui.loading);

		// Top bar: coins, gems, energy.
		ui.coinsForShowOnBar = animatedImage("Coins", topBar);
		ui.textForCoins = text("CoinsText", ui.coinsForShowOnBar.gameObject, "0");
		ui.gemsForShowOnBar = animatedImage("Gems", topBar);
		ui.textForGems = text("GemsText", ui.gemsForShowOnBar.gameObject, "0");
		EnergyHandler energy = obj<EnergyHandler>("EnergyHandler", canvas);
		ui.energyHandler = energy;
		energy.mainMenuUI = ui;
		energy.energyBuyAndAdd = 5;
		energy.energyRefillTimer = 10;
		energy.gemsPerEnergy = 5;
		energy.energyForShowOnBar = animatedImage("Energy", topBar);
		// Energy count and refill timer each get their own panel under the energy image, and both
		// start with text that MainMenuUI or EnergyHandler replaces.
		energy.textForEnergy = textInPanel("EnergyText", energy.energyForShowOnBar.gameObject, "0");
		energy.textForEnergyTimer = textInPanel("EnergyTimerText", energy.energyForShowOnBar.gameObject, "0:0");
		// The buy-energy button sits on the energy icon in the top bar and opens the energy
		// dialogue built further down.
		button("BuyEnergyButton", energy.energyForShowOnBar.gameObject, ui.clickOnBuyEnergyDialogue);
		ui.gameVersion = text("GameVersion", menu.gameObject);

		// Language question: one button per pack.
		for (int i = 0; i < languageFiles.Length; i++)
		{
			// The file name is copied into a loop-local so that each lambda captures its own
			// value. Capturing i instead would read it at tap time, when it has reached 7 and is
			// past the end of languageFiles.
			string file = languageFiles[i];
			// The button name comes from the file name: "localizedText_en.json" gives
			// "Language_en".
			button("Language_" + file.Replace("localizedText_", "").Replace(".json", ""), languages, () => ui.SetLanguge(file));
		}
		// LocalizationManager is a root object that shares the menu's loading screen and the
		// language question built above.
		LocalizationManager localization = obj<LocalizationManager>("LocalizationManager");
		localization.loading = ui.loading;
		localization.selectLanguage = languages;

		// Consent dialogue; its buttons show once the policy text is in.
		consent.enableRemoteValues = true;
		consent.privacyLink = "https://example.com/privacy-policy";
		consent.Heading = text("Heading", consent.gameObject);
		consent.mText = text("PolicyText", consent.gameObject);
		// off returns its argument, so each consent button is hidden and stored in one expression.
		consent.AcceptButton = off(button("AcceptButton", consent.gameObject, consent.ConsentAccepted));
		consent.DeclineButton = off(button("DeclineButton", consent.gameObject, consent.ConsentDeclined));
		consent.PrivacyPolicyButton = off(button("PrivacyPolicyButton", consent.gameObject, consent.PrivacyPolicy));

		// Shop.
		GameObject shopDialogue = dialogue("Shop", canvas);
		Shop shop = add<Shop>(shopDialogue);
		menu.shop = shop;
		shop.levelManager = levelManager;
		shop.removeAdsButton = button("RemoveAdsButton", shopDialogue, shop.clickOnRemoveAdsButton);
		shop.loadingInappText = text("LoadingInappText", shop.removeAdsButton, "Loading...");
		// Index 0 holds the coin packs, shown, and index 1 the gem packs, hidden;
		// clickOnEnableMode(0) and clickOnEnableMode(1) on the two tab images use the same
		// indexes.
		shop.gemsAndCoins = new[] { make("CoinPacks", shopDialogue), off(make("GemPacks", shopDialogue)) };
		shop.coinsAndGemsImages = new[] { image("CoinsTab", shopDialogue), image("GemsTab", shopDialogue) };
		// The tab images get their Button after creation, and each listener passes its fixed tab
		// index.
		shop.coinsAndGemsImages[0].gameObject.AddComponent<Button>().onClick.AddListener(() => shop.clickOnEnableMode(0));
		shop.coinsAndGemsImages[1].gameObject.AddComponent<Button>().onClick.AddListener(() => shop.clickOnEnableMode(1));
		// The three coin-pack buttons go under gemsAndCoins[0] and the three gem-pack buttons
		// under gemsAndCoins[1], so switching tabs shows one set at a time.
		button("SmallCoinPack", shop.gemsAndCoins[0], shop.clickonBuySmallPackButton);
		button("MediumCoinPack", shop.gemsAndCoins[0], shop.clickonBuyMediumPackButton);
		button("LargeCoinPack", shop.gemsAndCoins[0], shop.clickonBuyLargePackButton);
		button("SmallGemPack", shop.gemsAndCoins[1], shop.clickonBuySmallPackGemsButton);
		button("MediumGemPack", shop.gemsAndCoins[1], shop.clickonBuyMediumPackGemsButton);
		button("LargeGemPack", shop.gemsAndCoins[1], shop.clickonBuyLargePackGemsButton);
		shop.freeCoinsButton = button("FreeCoinsButton", shopDialogue, shop.clickOnGetFreeCoins);
		// The close lambda passes the shop dialogue itself to clickOnCrossOfDialogues.
		button("CloseButton", shopDialogue, () => ui.clickOnCrossOfDialogues(shopDialogue));
		label(button("ShopButton", topBar, () => ui.clickOnAboutUsOrShop(shopDialogue)), "Shop");

		// Energy dialogue.
		energy.shopDialogue = shopDialogue;
		// It shares the shop's backdrop: with too few gems the shop opens in it (EnergyHandler.closeEnergyDialogue).
		energy.energyBuyDialogue = off(make("EnergyDialogue", shopDialogue.transform.parent.gameObject, typeof(Image)));
		// The buy info text is a child of the buy button and carries LocalizedTextAssets.
		energy.buyButtonOfBuyEnergy = button("BuyButton", energy.energyBuyDialogue, ui.clickOnBuyEnergyButton);
		energy.energyBuyInfo = text("BuyInfo", energy.buyButtonOfBuyEnergy);
		add<LocalizedTextAssets>(energy.energyBuyInfo.gameObject);
		energy.textForEnergyRefillTimer = text("RefillTimer", energy.energyBuyDialogue);
		energy.fullEnergyText = text("FullEnergyText", energy.energyBuyDialogue, "Energy is full");
		button("CloseButton", energy.energyBuyDialogue, () => ui.closeEnergyDialogue(0));

		// Menu buttons, settings and the dialogues they open.
		label(button("PlayButton", menuButtons, menu.clickOnPlayButton), "Play");
		// The settings toggles and the dialogues they open follow; the three buttons above go
		// straight to MainMenuUI handlers.
		button("FreeCoinsButton", menuButtons, ui.clickOnGetFreeCoins);
		button("AchievementsButton", menuButtons, ui.clickOnShowAchievments);
		button("GameCenterButton", menuButtons, ui.clinkOnGameCenter);
		label(button("SettingsButton", menuButtons, ui.clickOnSettingsButton), "Settings");
		ui.settingsButtons = make("SettingsButtons", menuButtons);
		// Sound and music are stored as the Image of their button, and each has an On child,
		// shown, and an Off child, hidden, at indexes 0 and 1.
		ui.sound = button("SoundButton", ui.settingsButtons, ui.clickOnToggleSound).GetComponent<Image>();
		ui.soundOnOf = new[] { make("On", ui.sound.gameObject), off(make("Off", ui.sound.gameObject)) };
		ui.music = button("MusicButton", ui.settingsButtons, ui.clickOnToggleMusic).GetComponent<Image>();
		ui.musicOnOf = new[] { make("On", ui.music.gameObject), off(make("Off", ui.music.gameObject)) };
		label(button("PrivacyButton", ui.settingsButtons, ui.clickOnPrivacyButton), "Privacy_Policy");
		button("LanguageButton", ui.settingsButtons, ui.btnChangeLanguage);
		label(button("MoreAppsButton", ui.settingsButtons, ui.clickOnMoreApp), "More_Games");
		// Every direct child of SettingsButtons is hidden: Sound, Music, Privacy, Language and
		// MoreApps, five in all, because labels and On/Off objects sit one level lower.
		for (int i = 0; i < ui.settingsButtons.transform.childCount; i++)
		{
			off(ui.settingsButtons.transform.GetChild(i).gameObject);
		}
		// This line must come after the five settings buttons exist because it counts them. It
		// makes one point per button at y = -120 * (i + 1), that is -120, -240, -360, -480 and
		// -600.
		ui.buttonsPosition = array(ui.settingsButtons.transform.childCount, i => point("SettingsPosition" + i, menuButtons, 0f, -120f * (i + 1)).gameObject);
		ui.settingDialogue = dialogue("SettingDialogue", canvas);
		ui.exitDialogue = dialogue("ExitDialogue", canvas);
		button("PlayOnButton", ui.exitDialogue, ui.clickOnPlayOn);
		button("QuitButton", ui.exitDialogue, ui.clickOnQuitButton);
		ui.gamecenterDialogue = dialogue("GameCenterDialogue", canvas);
		button("SignInButton", ui.gamecenterDialogue, ui.signInGameCenter);
		button("SignOutButton", ui.gamecenterDialogue, ui.signOutGameCenter);
		button("CoinsLeaderBoardButton", ui.gamecenterDialogue, ui.clickOnShowLeaderBoadCoins);
		button("GemsLeaderBoardButton", ui.gamecenterDialogue, ui.clickOnShowLeaderBoadGems);
		// The close button becomes child 0 and AchievementsPanel child 1 of this dialogue;
		// buildProfile reads GetChild(1), so these two lines must stay in this order.
		ui.achievementsDialogue = off(make("AchievementsDialogue", canvas, typeof(Image)));
		button("CloseButton", ui.achievementsDialogue, ui.clickOnHideAchievments);
		off(make("AchievementsPanel", ui.achievementsDialogue, typeof(Image)));

		// Daily spin wheel (its own object stays active so SpinWheel.spinWheel is set in Awake).
		SpinWheel spin = obj<SpinWheel>("SpinWheel", canvas);
		spin.mainMenuUI = ui;
		// The wheel gets a single linear curve running from (0, 0) to (1, 1).
		spin.animationCurves = new List<AnimationCurve> { new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, 1f)) };
		spin.dailySpin = off(make("DailySpin", spin.gameObject, typeof(Image)));
		GameObject wheel = make("Wheel", spin.dailySpin, typeof(Image));
		spin.spin = make("Spin", wheel, typeof(Image));
		label(button("SpinButton", wheel, spin.clickOnSpinbutton), "Spin");
		button("CrossButton", wheel, spin.clickOnCrossButton);
		// The claim-reward dialogue is a hidden child of DailySpin, so it can show only while the
		// daily spin is open.
		spin.claimRewardDialogue = off(make("ClaimRewardDialogue", spin.dailySpin, typeof(Image)));
		spin.claimRewardImage = image("RewardImage", spin.claimRewardDialogue);
		label(button("ClaimButton", spin.claimRewardDialogue, spin.giveReward), "Claim");
		label(button("DailySpinButton", menuButtons, spin.clickOnDailySpinButton), "Daily_Bonus");

		// Offer packs.
		OfferPackManager offers = obj<OfferPackManager>("OfferPackManager", canvas);
		ui.offerPackManager = offers;
		// Passing menuButtons gives every offer pack a real menu button; kitchen scenes pass null
		// instead.
		offers.offerPacks = offerPacks(canvas, offers, menuButtons, shop);

		// The three calls depend on what is built above. buildMenuShopScreens needs
		// ui.achievementsDialogue and the AchievementsButton that FirstSession.child looks up, and
		// buildMenuScreens needs menuButtons.
		buildLevelMap(levelManager, ui, shopDialogue, canvas);
		buildMenuShopScreens(ui, levelManager, canvas);
		buildMenuScreens(ui, canvas, menuButtons);
	}

	/// <summary>
	/// Five offer packs (GameConstants.offerPack1Sell..5Sell), each offered from a level on, in its
	/// own backdrop with its buy button (Shop.clickOnPacks); on the menu each has a button that opens it.
	/// </summary>
	public static OfferPack[] offerPacks(GameObject canvas, OfferPackManager manager, GameObject buttons, Shop shop)
	{
		// Pack i is offered from fromLevel[i]: pack 1 from level 3, pack 2 from 6, pack 3 from 10,
		// pack 4 from 15 and pack 5 from 20.
		int[] fromLevel = { 3, 6, 10, 15, 20 };
		return array(5, i =>
		{
			// OfferPack sits on the inner dialogue object, whose parent is its backdrop.
			OfferPack pack = add<OfferPack>(dialogue("OfferPack" + (i + 1), canvas));
			pack.offerPackManager = manager;
			pack.offerPackNumber = i + 1;
			pack.availabeOnLevel = fromLevel[i];
			pack.offerId = "offerPack" + (i + 1);
			button("CloseButton", pack.gameObject, pack.clickOnCrossButton);
			// The lambda reads pack.offerPackNumber at tap time; it is set above to i + 1, so the
			// third pack buys pack 3.
			button("BuyButton", pack.gameObject, () => shop.clickOnPacks(pack.offerPackNumber));
			// In kitchen scenes buttons is null, so the pack gets a plain object inside its own
			// dialogue with no Button; either way pack.button is set and starts hidden.
			if (buttons != null)
			{
				pack.button = off(button("OfferPack" + (i + 1) + "Button", buttons, pack.showOfferPack));
			}
			else
			{
				pack.button = off(make("OfferPack" + (i + 1) + "Button", pack.gameObject));
			}
			return pack;
		});
	}

	/// <summary>
	/// The level-selection screen: the map of levels, the target screen with its boosts and play
	/// button, the refusal dialogues and the upgrade screen.
	/// </summary>
	static void buildLevelMap(LevelManager levelManager, MainMenuUI ui, GameObject shopDialogue, GameObject canvas)
	{
		GameObject screen = levelManager.gameObject;
		levelManager.mainMenuUI = ui;
		// The home button is the screen's first child, made before the world scroll views.
		button("HomeButton", screen, ui.clickOnHomeButton);

		// The worlds and every Level are built before the target screen, boosts and dialogues that
		// the levels lead to.
		buildWorlds(ui, levelManager);

		// Target screen with the pre-level boosts.
		GameObject target = off(make("TargetScreen", screen, typeof(Image)));
		levelManager.targetScreen = target;
		levelManager.levelText = text("LevelText", target);
		// targetIcons are in the order coins, dishes, thumbs-up, and timeOrCustomersIcons in the
		// order time, customers; LevelManager picks among them by index.
		levelManager.targetIcons = new[] { make("CoinsTarget", target, typeof(Image)), make("DishesTarget", target, typeof(Image)), make("ThumbsUpTarget", target, typeof(Image)) };
		levelManager.targetText = text("TargetText", target);
		levelManager.timeOrCustomersIcons = new[] { make("TimeIcon", target, typeof(Image)), make("CustomersIcon", target, typeof(Image)) };
		levelManager.timeOrCustomersText = text("TimeOrCustomersText", target);
		label(button("PlayButton", target, levelManager.clickOnPlayButton), "Play");
		button("CloseButton", target, levelManager.hideTargetScreen);
		// Two hidden objective screens, each with a play button that calls the same
		// clickOnPlayButton as the target screen's button.
		levelManager.objectiveScreens = array(2, i =>
		{
			GameObject objective = off(make("ObjectiveScreen" + (i + 1), screen, typeof(Image)));
			button("PlayButton", objective, levelManager.clickOnPlayButton);
			return objective;
		});
		BoostsManager boosts = obj<BoostsManager>("Boosts", target);
		boosts.levelManager = levelManager;
		boosts.shop = shopDialogue;
		// The boosts are numbered 1 to 4; each statement is a language key and each unlock string
		// is plain text.
		boosts.boosts = new Boosts[]
		{
			boost<StoveBoost>("NoBurnBoost", boosts, 1, "This_Power_up_will_Not_let_anything_Burn", "Unlocks at Level 10"),
			boost<StoveInstantBoost>("InstantCookBoost", boosts, 2, "This_Power_up_will_use_for_instant_cooking", "Unlocks at Level 12"),
			boost<CustomerBoost>("NoAngryCustomerBoost", boosts, 3, "This_Power_up_will_not_let_any_customer_get_angry", "Unlocks at Level 14"),
			boost<DoubleCoinsBoost>("DoubleCoinsBoost", boosts, 4, "This_Power_up_will_give_you_double_coins", "Unlocks at Level 15")
		};
		boosts.bootsDialogue = dialogue("BoostDialogue", canvas);
		boosts.dialogueInformationPart = off(make("InformationPart", boosts.bootsDialogue));
		boosts.moreCoinsRequiredObject = off(make("MoreGemsRequired", boosts.bootsDialogue));
		// The three action buttons all call clickOnOkButton and start hidden; BoostsManager
		// decides which of them shows.
		boosts.buyGemsButton = off(button("BuyGemsButton", boosts.bootsDialogue, boosts.clickOnOkButton));
		boosts.buyBoostButton = off(button("BuyBoostButton", boosts.bootsDialogue, boosts.clickOnOkButton));
		boosts.getFreeButton = off(button("GetFreeButton", boosts.bootsDialogue, boosts.clickOnOkButton));
		button("CloseButton", boosts.bootsDialogue, () => boosts.clickOnCrossButtn(boosts.bootsDialogue));
		boosts.textForStatment = localizedText("Statement", boosts.bootsDialogue, "");
		boosts.textOfInformation = text("MoreGemsText", boosts.moreCoinsRequiredObject);
		// off returns the GameObject, so GetComponent<Text> gets the price Text back after hiding
		// it.
		boosts.priceText = off(text("PriceText", boosts.buyBoostButton).gameObject).GetComponent<Text>();
		boosts.dialogueInformation = dialogue("BoostInformation", canvas);
		boosts.informationOfunlockItem = localizedText("UnlockInformation", boosts.dialogueInformation, "");
		button("CloseButton", boosts.dialogueInformation, () => boosts.clickOnCrossButtn(boosts.dialogueInformation));

		// Refusals.
		levelManager.noJobDialogue = dialogue("NoJobDialogue", canvas);
		button("CloseButton", levelManager.noJobDialogue, () => ui.clickOnCrossOfDialogues(levelManager.noJobDialogue));
		levelManager.energyLowMsg = dialogue("EnergyLowDialogue", canvas);
		button("CloseButton", levelManager.energyLowMsg, () => ui.clickOnCrossOfDialogues(levelManager.energyLowMsg));
		levelManager.whyCantOpenDialogue = dialogue("WhyCantOpenDialogue", canvas);
		// The keys text and the level-locked and world-locked messages share one dialogue, and
		// LevelManager shows whichever applies.
		levelManager.keysNeededText = text("KeysNeeded", levelManager.whyCantOpenDialogue);
		levelManager.levelLockedMessage = make("LevelLocked", levelManager.whyCantOpenDialogue);
		levelManager.worldLockedMessage = make("WorldLocked", levelManager.whyCantOpenDialogue);
		button("CloseButton", levelManager.whyCantOpenDialogue, () => ui.clickOnCrossOfDialogues(levelManager.whyCantOpenDialogue));

		// The upgrade screen is built last, once the map and shop dialogue it refers to exist.
		buildUpgradeScreen(levelManager, screen, shopDialogue, canvas);
	}

	/// <summary>
	/// One level stone: lock, stars, key, number; tapping it runs Level.selectLevel (wired by
	/// Level.Start).
	/// </summary>
	static Level level(int number, GameObject content, LevelManager levelManager)
	{
		// Image and Button are added through make, so both components get serializedDefaults.
		GameObject go = make("Level_" + number, content, typeof(Image), typeof(Button));
		Level level = add<Level>(go);
		level.levelManager = levelManager;
		level.levelNumber = number;
		// The scroll value matches the stone's height. Level 7 gets 1750 at x -150 (odd), and
		// level 8 gets 2000 at x 150 (even), which makes the stones zigzag up the map.
		level.valueOfScroll = number * 250f;
		level.selfImage = go.GetComponent<Image>();
		// Only the levels reached take taps: Level.playAnimations enables their button.
		go.GetComponent<Button>().enabled = false;
		go.transform.localPosition = new Vector3(number % 2 == 0 ? 150f : -150f, number * 250f, 0f);
		level.whiteCircle = off(make("WhiteCircle", go, typeof(Image)));
		level.particles = off(make("Particles", go));
		level.proPic = off(make("ProPic", go, typeof(Image)));
		level.starParent = off(make("Stars", go));
		// Three disabled star images go under a Stars parent that is itself hidden.
		for (int i = 0; i < 3; i++)
		{
			image("Star" + (i + 1), level.starParent).enabled = false;
		}
		// The level number is a bare Text with an Outline, stored as a GameObject.
		level.text = make("Number", go, typeof(Text), typeof(Outline));
		level.keyObject = off(make("Key", go, typeof(Image), typeof(Animation)));
		// Index 0 is a point at the content's origin and index 1 sits 60 above the stone; the key
		// moves between these two.
		level.keyMovePosition = new[] { point("KeyTarget", content, 0f, 0f), point("KeyRest", go, 0f, 60f) };
		return level;
	}

	static T boost<T>(string name, BoostsManager manager, int number, string statement, string unlockRequirement) where T : Boosts, new()
	{
		// Each boost is an Image under BoostsManager's object, tinted half-transparent black, with
		// hidden Active and Idle children.
		GameObject go = make(name, manager.gameObject, typeof(Image));
		T boost = add<T>(go);
		boost.boostsManager = manager;
		boost.boostNumber = number;
		boost.textForStatemt = statement;
		boost.unlockReqString = unlockRequirement;
		go.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0.5f);
		off(make("Active", go, typeof(Image)));
		off(make("Idle", go, typeof(Image)));
		// The count text starts as "+".
		boost.textForNumberOfBoosts = text("Count", go, "+");
		// The Button is added straight through AddComponent, after the Image, and taps run the
		// boost's own clickOnBoost.
		go.AddComponent<Button>().onClick.AddListener(boost.clickOnBoost);
		return boost;
	}

	/// <summary>
	/// The upgrade screen: one item for each *Upgrade class of the game, in its window; a tap asks
	/// the manager, whose dialogue buys it or leads to the shop.
	/// </summary>
	static void buildUpgradeScreen(LevelManager levelManager, GameObject screen, GameObject shopDialogue, GameObject canvas)
	{
		// The upgrade screen is created and hidden at once; only the Upgrades button turns it on.
		UpgradeItemsManager upgrades = obj<UpgradeItemsManager>("UpgradeScreen", canvas);
		off(upgrades.gameObject);
		upgrades.levelManager = levelManager;
		upgrades.shop = shopDialogue;
		// allRackWindows is assigned a few lines below, but the lambda reads it only when tapped,
		// by which time it holds Rack1.
		label(button("UpgradesButton", screen, () => { upgrades.gameObject.SetActive(true); upgrades.clickOnChangeRack(upgrades.allRackWindows[0]); }), "Upgrade");
		label(button("ContinueButton", upgrades.gameObject, upgrades.clickOnContineuButton), "Continue");
		GameObject window = make("Rack1", upgrades.gameObject);
		upgrades.upgradeWindows = new[] { window };
		upgrades.allRackWindows = new[] { window };
		// Both window arrays hold the same single Rack1 object, and one arrow sits beside it.
		upgrades.arrows = new[] { make("Arrow", upgrades.gameObject, typeof(Image), typeof(Animator)) };
		List<UpgradeItems> items = new List<UpgradeItems>();
		// Every concrete class deriving from UpgradeItems in the game's assembly becomes one item
		// in Rack1. The window's order is whatever GetTypes returns, so no item order should be
		// relied on.
		foreach (Type type in typeof(UpgradeItems).Assembly.GetTypes())
		{
			if (type.IsSubclassOf(typeof(UpgradeItems)) && !type.IsAbstract)
			{
				GameObject go = make(type.Name, window, typeof(Image), typeof(Button));
				// The type is known only at run time, so the component goes through the reflective
				// addComponent, which also applies serializedDefaults.
				UpgradeItems item = (UpgradeItems)addComponent(go, type);
				item.upgradeItemsManager = upgrades;
				item.priceInfo = make("PriceInfo", go, typeof(Image));
				item.coinsInfoText = text("Price", item.priceInfo);
				item.finishUpgradeImage = off(make("Finished", go, typeof(Image))).GetComponent<Image>();
				off(make("Recommended", go, typeof(Image)));
				// Each item's own clickOnUpgrade is wired to its Button.
				go.GetComponent<Button>().onClick.AddListener(item.clickOnUpgrade);
				items.Add(item);
			}
		}
		upgrades.upgradeItems = items.ToArray();
		// A machine's item shows its new glass on the coin card of the same line.
		foreach (UpgradeItems item in items)
		{
			foreach (FieldInfo field in item.GetType().GetFields())
			{
				if (field.FieldType.IsSubclassOf(typeof(UpgradeItems)))
				{
					// Find matches on exact type, so an item whose type derives from the field's
					// type does not match.
					field.SetValue(item, items.Find(other => other.GetType() == field.FieldType));
				}
			}
		}

		// OK and close both go to the manager; the three information parts start hidden, and each
		// holds two images and two texts at indexes 0 and 1.
		upgrades.unlockItemDialogue = dialogue("UpgradeDialogue", canvas);
		button("OkButton", upgrades.unlockItemDialogue, upgrades.clickOnOkButton);
		button("CloseButton", upgrades.unlockItemDialogue, upgrades.clickOnCrossButtn);
		upgrades.dialogueInformationPart = off(make("MoreCoinsPart", upgrades.unlockItemDialogue));
		upgrades.textOfInformation = text("MoreCoins", upgrades.dialogueInformationPart);
		upgrades.coinImageForShop = off(make("CoinForShop", upgrades.unlockItemDialogue, typeof(Image))).GetComponent<Image>();
		upgrades.quatityInformationPart = off(make("QuantityPart", upgrades.unlockItemDialogue));
		upgrades.quantityImageOfDialogue = array(2, i => image("Quantity" + i, upgrades.quatityInformationPart));
		upgrades.textQuantityOfDialogue = array(2, i => text("QuantityText" + i, upgrades.quatityInformationPart));
		upgrades.advantageInformationPart = off(make("AdvantagePart", upgrades.unlockItemDialogue));
		upgrades.advatageImageOfDialogue = array(2, i => image("Advantage" + i, upgrades.advantageInformationPart));
		upgrades.textAdvantageOfDialogue = array(2, i => text("AdvantageText" + i, upgrades.advantageInformationPart));
		upgrades.infoDialogue = dialogue("UpgradeInfoDialogue", canvas);
		upgrades.infoDialogueText = text("Info", upgrades.infoDialogue);
		// Closing the info dialogue hides its backdrop, which hides the dialogue inside it along
		// with it.
		button("CloseButton", upgrades.infoDialogue, () => off(upgrades.infoDialogue.transform.parent.gameObject));
	}

	#endregion

	#region game play

	/// <summary>
	/// The kitchen scene "GamePlay" with kitchen gpNumber's layout (0, 1 or 2): GameManager and its
	/// managers, the HUD, customers, the stations, the level-end screens, boosts and the tutorial
	/// hand.
	/// </summary>
	public static void buildGamePlay(int gpNumber)
	{
		Tutorial tutorial;
		Transform trash;
		// The shared scene parts come first; the switch then fills gm.gplays[gpNumber] with that
		// kitchen's stations.
		GameManager gm = buildKitchenScene(gpNumber, out tutorial, out trash);
		switch (gpNumber)
		{
			case 1:
				buildKitchen1(gm, tutorial, gm.gplays[gpNumber], trash);
				break;
			case 2:
				buildKitchen2(gm, tutorial, gm.gplays[gpNumber], trash);
				break;
			// The default case covers 0 and every value other than 1 and 2, building kitchen 0's
			// layout under gm.gplays[gpNumber].
			default:
				Kitchen k = buildKitchen0(gm, gm.gplays[gpNumber], trash);
				tutorial.stepIds = tutorialStepIds;
				// stepTargets line up with tutorialStepIds by index: the patty, the first patty
				// stove, the first fish stove and the first cake holder.
				tutorial.stepTargets = new[] { k.patty.gameObject, k.pattyStoves[0].gameObject, k.fishStoves[0].gameObject, k.cakeHolders[0].gameObject };
				break;
		}
		// Moving the tutorial to the last child puts the hand above every object the builders
		// added after it.
		tutorial.transform.SetAsLastSibling();
	}

	/// <summary>
	/// What every kitchen scene shares: GameManager, the tutorial hand, the bin, one background and
	/// one (inactive) kitchen object per gpNumber up to this one, the HUD, customers, level-end
	/// screens and offer packs. The kitchen's stations go under gm.gplays[gpNumber].
	/// </summary>
	public static GameManager buildKitchenScene(int gpNumber, out Tutorial tutorial, out Transform trash)
	{
		GameObject canvas = make("Canvas", (Transform)null);
		GameManager gm = obj<GameManager>("GameManager");
		tutorial = obj<Tutorial>("Tutorial", canvas);
		tutorial.hand = off(make("Hand", tutorial.gameObject, typeof(Image)));
		// The bin is a visible image, and its Transform is shared as the trash target of items,
		// plates and dessert holders.
		trash = make("Trash", canvas, typeof(Image)).transform;
		trash.localPosition = new Vector3(-500f, -800f, 0f);

		// One disabled background and one inactive kitchen object are made for each index
		// 0..gpNumber; gpNumber 4 gives five of each.
		gm.bg = array(gpNumber + 1, i => image("Background" + i, canvas));
		foreach (Image bg in gm.bg)
		{
			bg.enabled = false;
		}
		gm.gplays = array(gpNumber + 1, i => off(make("Kitchen" + i, canvas)));

		buildHud(gm, canvas);
		buildCustomers(gm, canvas);
		buildLevelEnd(gm, canvas);

		OfferPackManager offers = obj<OfferPackManager>("OfferPackManager", canvas);
		gm.offerPackMAnager = offers;
		// This line needs gm.shopDialogue, which buildHud sets, so it must follow buildHud.
		// Passing null buttons gives each pack an inner placeholder object instead of a menu
		// button.
		offers.offerPacks = offerPacks(canvas, offers, null, gm.shopDialogue.GetComponent<Shop>());
		return gm;
	}

	/// <summary>
	/// The hand's steps on the first level: the patty when the first order (a patty burger) shows,
	/// the stove when the patty is cooked ("A1"), the fish stove when a fish is ("B1"), the cake
	/// holder when a cake lands ("c1_Click").
	/// </summary>
	public static readonly string[] tutorialStepIds = { "Patty:PattyPlate+Patty+V-T", "A1", "B1", "c1_Click" };

	/// <summary>The kitchen-0 objects a player taps, as the builder made them.</summary>
	public class Kitchen
	{
		public Patty patty;
		public Fish fish;
		public PattyBun pattyBun;
		public SausagesBun sausageBun;
		public PattyStove[] pattyStoves;
		public FishStove[] fishStoves;
		public PattyPlate[] pattyPlates;
		public FishPlate[] fishPlates;
		public Vegitables[] vegitables;
		public Sauce[] sauces;
		public Glass[] glasses;
		public CakeMaker cakeMaker;
		public CakeHolder[] cakeHolders;
		public CupCakes cupCakes;
	}

	/// <summary>Coins, gems, target bar, clock or customer count, combo, pause and energy dialogues.</summary>
	static void buildHud(GameManager gm, GameObject canvas)
	{
		GameObject hud = make("GamePlayUI", canvas);
		gm.gamePlayUI = hud;
		gm.coinsForShowOnBar = animatedImage("Coins", hud);
		gm.textForCoins = text("CoinsText", gm.coinsForShowOnBar.gameObject, "0");
		gm.gemsForShowOnBar = animatedImage("Gems", hud);
		gm.textForGems = text("GemsText", gm.gemsForShowOnBar.gameObject, "0");
		GameObject adButton = button("AdButton", hud, gm.clickOnAdsButton);
		// The ad button's Animation component is what gets stored on gm, not the button object.
		gm.adButton = add<Animation>(adButton);
		gm.bonusLevelHeader = off(make("BonusLevelHeader", hud, typeof(Image)));
		gm.angryCustomerUI = make("AngryCustomers", hud);
		gm.trashUI = make("TrashIcons", hud);
		// Three angry-customer icons and three trash icons, one per loop pass.
		for (int i = 0; i < 3; i++)
		{
			image("AngryCustomer" + i, gm.angryCustomerUI);
			image("Trash" + i, gm.trashUI);
		}

		UiMAnager ui = obj<UiMAnager>("UiManager", canvas);
		gm.uiManager = ui;
		ui.gameManager = gm;
		// The kitchen has its own loading screen and fill bar, held by UiMAnager.
		ui.loading = off(make("Loading", canvas, typeof(Image)));
		ui.fillLoadingImage = image("LoadingBar", ui.loading);

		TargetedScript target = obj<TargetedScript>("Target", hud);
		ui.targetedScript = target;
		target.uiManager = ui;
		target.targetedIcon = image("TargetIcon", target.gameObject);
		target.fillBar = image("FillBar", target.gameObject);
		target.targetCurrentText = text("Current", target.gameObject, "0");
		// Current starts at "0", while the total is left for TargetedScript to fill; the bonus
		// counter starts hidden.
		target.targetTotalText = text("Total", target.gameObject);
		target.bonus_TargetCurrentText = off(text("BonusCurrent", target.gameObject).gameObject).GetComponent<Text>();
		target.sideTargetImage = image("SideTarget", target.gameObject);

		TimerOrCustomer clock = obj<TimerOrCustomer>("TimerOrCustomer", hud);
		ui.timerOrCustomer = clock;
		clock.uiManager = ui;
		clock.customerOfTimer = image("Icon", clock.gameObject);
		clock.textOfTask = text("Count", clock.gameObject);
		// timeToAdd of 40 matches the "Want 40 Seconds More?" text of the warning dialogue below.
		clock.timeToAdd = 40;

		Combo combo = obj<Combo>("Combo", hud);
		ui.combo = combo;
		combo.uiManager = ui;
		// Combo waits 3 seconds; its four counter images, Combo1 to Combo4, start disabled.
		combo.comboTimer = 3f;
		combo.animateCircle = image("Circle", combo.gameObject);
		combo.comboCounterImages = array(4, i => image("Combo" + (i + 1), combo.gameObject));
		foreach (Image comboImage in combo.comboCounterImages)
		{
			comboImage.enabled = false;
		}

		button("PauseButton", hud, ui.clickOnPauseButton);
		ui.pauseDialogue = dialogue("PauseDialogue", canvas);
		// The continue button passes the pause dialogue to clickOnContineuButton, and the energy
		// dialogue's No button passes its own dialogue to the same handler.
		button("ContinueButton", ui.pauseDialogue, () => ui.clickOnContineuButton(ui.pauseDialogue));
		label(button("ExitButton", ui.pauseDialogue, ui.clickOnExitButton), "Exit");
		// It shares the pause dialogue's backdrop: Exit swaps one dialogue for the other (UiMAnager.clickOnExitButton).
		ui.energyDialogue = off(make("EnergyDialogue", ui.pauseDialogue.transform.parent.gameObject, typeof(Image)));
		label(button("YesButton", ui.energyDialogue, ui.clickOnYesEnergyButton), "Yes");
		button("NoButton", ui.energyDialogue, () => ui.clickOnContineuButton(ui.energyDialogue));

		// Extension offer at the end of a level, rate dialogue and the shop.
		gm.warningDialogue = dialogue("WarningDialogue", canvas);
		// Heading and text are language keys, so LocalizedText relabels them.
		gm.warningHeading = localizedText("Heading", gm.warningDialogue, "Out of Time!");
		gm.warningdialogueText = localizedText("Text", gm.warningDialogue, "Want 40 Seconds More?");
		gm.imageOfAlertDialogue = image("Icon", gm.warningDialogue);
		GameObject buy = button("BuyButton", gm.warningDialogue, gm.clickOnBuyButtonOfWarningDialogue);
		gm.priceOfWarningDialogue = text("Price", buy);
		button("NoButton", gm.warningDialogue, gm.clickOnNoButtonOdWarningDialogue);
		gm.rateDialogue = dialogue("RateDialogue", canvas);
		button("LikeButton", gm.rateDialogue, gm.clickOnLikeButton);
		button("DontLikeButton", gm.rateDialogue, gm.clickOnDontLikeButton);
		button("NotNowButton", gm.rateDialogue, gm.clickOnNotNow);
		gm.shopDialogue = dialogue("Shop", canvas);
		Shop shop = add<Shop>(gm.shopDialogue);
		shop.gameManager = gm;
		// The kitchen shop holds only remove-ads, free coins and the small gem pack, and its close
		// button goes to GameManager.
		shop.removeAdsButton = button("RemoveAdsButton", gm.shopDialogue, shop.clickOnRemoveAdsButton);
		shop.loadingInappText = text("LoadingInappText", shop.removeAdsButton, "Loading...");
		shop.freeCoinsButton = button("FreeCoinsButton", gm.shopDialogue, shop.clickOnGetFreeCoins);
		button("SmallGemPack", gm.shopDialogue, shop.clickonBuySmallPackGemsButton);
		button("CloseButton", gm.shopDialogue, gm.clickOnCrossButtonOfShop);

		// Boosts bought before the level, and the auto-serve boost.
		PowerUp powerUp = obj<PowerUp>("PowerUps", hud);
		gm.powerUps = powerUp;
		powerUp.gameManager = gm;
		// Four slots 100 apart at x 0, 100, 200 and 300, each with a false entry in positionStatus
		// and a hidden power-up image.
		powerUp.positions = array(4, i => point("Slot" + i, powerUp.gameObject, 100f * i, 0f));
		powerUp.positionStatus = new bool[4];
		powerUp.powerUpImages = array(4, i => off(make("PowerUp" + i, powerUp.gameObject, typeof(Image))).GetComponent<Image>());
		powerUp.informationDialogue = dialogue("PowerUpInformation", canvas);
		powerUp.boostDialogue = dialogue("PowerUpDialogue", canvas);
		// The auto-serve boost is a HUD image priced at 30, with hidden Active, Idle, particle and
		// highlight children.
		AutoServeCustomerBoost autoServe = add<AutoServeCustomerBoost>(make("AutoServeBoost", hud, typeof(Image)));
		powerUp.autoServe = autoServe;
		autoServe.powerUp = powerUp;
		autoServe.priceOfPowerUp = 30;
		off(make("Active", autoServe.gameObject, typeof(Image)));
		off(make("Idle", autoServe.gameObject, typeof(Image)));
		autoServe.textForNumberOfBoosts = text("Count", autoServe.gameObject, "+");
		autoServe.Particles = off(make("Particles", autoServe.gameObject));
		autoServe.HighlightBG = off(make("Highlight", autoServe.gameObject, typeof(Image)));
		// Both the hidden free button and the boost's own Button call clickOnPowerUp.
		autoServe.buyFreeButton = off(button("FreeButton", autoServe.gameObject, autoServe.clickOnPowerUp));
		autoServe.gameObject.AddComponent<Button>().onClick.AddListener(autoServe.clickOnPowerUp);
		autoServe.shopDialogue = gm.shopDialogue;
		autoServe.infoDialogue = dialogue("AutoServeInfo", canvas);
		autoServe.infoText = text("Info", autoServe.infoDialogue);
		autoServe.buyDialogue = dialogue("AutoServeDialogue", canvas);
		autoServe.buyInfoText = localizedText("Info", autoServe.buyDialogue, "Auto Serve Cooked items!");
		autoServe.dialogueInformationPart = off(make("InformationPart", autoServe.buyDialogue));
		autoServe.moreCoinsRequiredObject = off(make("MoreGemsRequired", autoServe.buyDialogue));
		autoServe.textOfInformation = text("MoreGems", autoServe.moreCoinsRequiredObject);
		// Both buy buttons and an OK button call clickOnOkButton; the price text sits on the
		// buy-boost button.
		autoServe.buyGemsButton = off(button("BuyGemsButton", autoServe.buyDialogue, autoServe.clickOnOkButton));
		autoServe.buyBoostButton = off(button("BuyBoostButton", autoServe.buyDialogue, autoServe.clickOnOkButton));
		button("OkButton", autoServe.buyDialogue, autoServe.clickOnOkButton);
		button("CloseButton", autoServe.buyDialogue, () => autoServe.clickOnCrossButtonOfDialogue(autoServe.buyDialogue));
		autoServe.priceText = text("Price", autoServe.buyBoostButton);
	}

	/// <summary>
	/// Four places at the counter and four customers waiting off screen (a sent customer needs a
	/// free place, and a wave sends four).
	/// </summary>
	static void buildCustomers(GameManager gm, GameObject canvas)
	{
		CustomerManager manager = obj<CustomerManager>("CustomerManager", canvas);
		gm.customerManager = manager;
		manager.gameManager = gm;
		manager.customerStayPosition = array(4, i =>
		{
			CustomerStayPosition place = obj<CustomerStayPosition>("CustomerStayPosition" + i, manager.gameObject);
			// The four places sit at y 500 and x = -450 + 300i, that is -450, -150, 150 and 450.
			place.transform.localPosition = new Vector3(-450f + 300f * i, 500f, 0f);
			place.customerManager = manager;
			place.timeToReachPosition = 1.5f;
			place.timeToOutPosition = 1.5f;
			return place;
		});
		// Door at x 700 and street at x -700, both at the counter's height of 500.
		Transform door = point("Door", manager.gameObject, 700f, 500f);
		Transform street = point("Street", manager.gameObject, -700f, 500f);
		manager.customer = array(4, i =>
		{
			Customer customer = obj<Customer>("Customer" + i, manager.gameObject);
			off(customer.gameObject);
			// Customers start inactive at the door.
			customer.transform.localPosition = door.localPosition;
			customer.customerManager = manager;
			// Customers 0 and 2 are men.
			customer.isMan = i % 2 == 0;
			customer.body = make("Body", customer.gameObject, typeof(Animator));
			image("Legs", customer.body);
			image("Face", customer.body);
			customer.orderBox = off(make("OrderBox", customer.gameObject, typeof(Image)));
			// Each customer gets three hidden orders inside a hidden order box, and each order has
			// five hidden ingredient slots carrying IngridientName.
			customer.orders = array(3, o =>
			{
				GameObject order = off(make("Order" + o, customer.orderBox, typeof(Image)));
				for (int j = 0; j < 5; j++)
				{
					off(make("Ingredient" + j, order, typeof(Image), typeof(IngridientName)));
				}
				return order;
			});
			customer.coinsParticles = off(make("CoinsParticles", customer.gameObject));
			// The patience bar is the image inside a hidden panel; the panel is what hides it.
			customer.patienceBar = image("PatienceBar", off(make("PatienceBarPanel", customer.gameObject, typeof(Image))));
			customer.targetedImage = image("TargetedImage", customer.gameObject);
			customer.coinsText = text("CoinsText", customer.gameObject);
			customer.coinsText.enabled = false;
			// All four customers share the same two Transforms: index 0 is the street and index 1
			// the door.
			customer.positionsOfCustomer = new[] { street, door };
			// The three target path points sit 0, 80 and 160 above the customer.
			customer.positionsOfMoveTargetImages = array(3, p => point("TargetPath" + p, customer.gameObject, 0f, 80f * p));
			customer.textPositions = new[] { point("TextUp", customer.gameObject, 0f, 120f), point("TextRest", customer.gameObject, 0f, 0f) };
			return customer;
		});
	}

	/// <summary>The level complete, level failed and bonus-level-over screens.</summary>
	static void buildLevelEnd(GameManager gm, GameObject canvas)
	{
		GameComplete end = obj<GameComplete>("GameComplete", canvas);
		gm.gameComplete = end;
		end.gameManager = gm;

		end.levelCompleteDialogue = dialogue("LevelCompleteDialogue", canvas);
		GameObject win = end.levelCompleteDialogue;
		end.congradulationText = image("Congratulations", win);
		localizedText("Label", end.congradulationText.gameObject, "Congratulations");
		// The four reward slots are 0 coins, 1 gems, 2 keys and 3 combo; each text goes into its
		// slot.
		end.combinationOfReward = array(4, i => make("Reward" + i, win));
		end.totalCoinsText = text("Coins", end.combinationOfReward[0]);
		end.gemsText = text("Gems", end.combinationOfReward[1]);
		end.keyText = text("Keys", end.combinationOfReward[2]);
		end.comboText = text("Combo", end.combinationOfReward[3]);
		// Home, Next and Retry start hidden; GameComplete shows them through nextButtons.
		end.nextButtons = new[]
		{
			off(label(button("HomeButton", win, end.clickOnHome), "Home")),
			off(label(button("NextButton", win, end.clickOnNext), "Next")),
			off(label(button("ReplayButton", win, end.clickOnReplay), "Retry"))
		};
		// Three star particle systems under the win dialogue, each turned off after it is made.
		end.starsParticles = array(3, i => obj<ParticleSystem>("Stars" + i, win));
		foreach (ParticleSystem stars in end.starsParticles)
		{
			off(stars.gameObject);
		}

		end.levelFailDialogue = dialogue("LevelFailDialogue", canvas);
		GameObject fail = end.levelFailDialogue;
		end.targetImageOnLevelFail = image("Target", fail);
		end.targetTextForLevelFail = new[] { text("Reached", fail), text("Target", fail) };
		end.sideTarget = image("SideTarget", fail);
		// The fail dialogue's side target starts disabled.
		end.sideTarget.enabled = false;
		label(button("ReplayButton", fail, end.clickOnReplay), "Retry");
		label(button("HomeButton", fail, end.clickOnHome), "Map");
		button("SkipLevelButton", fail, end.calickOnSkipLevelWatchVedio);
		// Both arrays are in the order win, fail; the two watch buttons both call clickOnWatch,
		// and only their Text children are kept.
		end.levelText = new[] { text("Level", win), text("Level", fail) };
		end.watchVideoText = new[] { text("Text", button("WatchButton", win, end.clickOnWatch)), text("Text", button("WatchButton", fail, end.clickOnWatch)) };

		end.levelOverDialogue = dialogue("LevelOverDialogue", canvas);
		// The bonus-level-over screen shows coins and gems and has only a home button.
		end.targetCoinsTextForLevelover = text("Coins", end.levelOverDialogue);
		end.targetGemsTextForLevelover = text("Gems", end.levelOverDialogue);
		button("HomeButton", end.levelOverDialogue, end.clickOnHome);
	}

	#endregion

	#region kitchen 0

	/// <summary>
	/// Kitchen 0: the patty line (stoves, plates, bun, tomato and ketchup), fish with the sausage
	/// bun and its toppings, the jug juicer with its glasses, the cake maker with its holders and the
	/// cupcakes. The first stove, plate, glass and cake holder of each line come unlocked; the
	/// others open through upgrades.
	/// </summary>
	public static Kitchen buildKitchen0(GameManager gm, GameObject kitchen, Transform trash)
	{
		Kitchen k = new Kitchen();

		// The shared managers come first because the station helpers below take them as arguments.
		kitchenManagers(gm, kitchen);
		StoveManager stoves = gm.stoveManager;
		CookingItemManager cooking = gm.cookingItemManager;
		PlateManager plates = gm.plateManager;
		VegitableManager vegitables = gm.vegitableManager;
		SauceManager sauces = gm.sauceManager;
		// Only kitchen 0 has buns, so its BunManager is made here rather than in kitchenManagers.
		BunManager buns = obj<BunManager>("BunManager", kitchen);
		buns.gameManager = gm;

		// Patty line.
		k.patty = cookingItem<Patty>("Patty", kitchen, cooking, trash, ProductNames.patty, -400f, -500f);
		// Patty stoves and plates share x -400, -250 and -100, with each stove at y -300 above its
		// plate at y -100.
		k.pattyStoves = array(3, i => stove<PattyStove>("PattyStove" + i, kitchen, stoves, i, -400f + 150f * i, -300f));
		stoves.pattyStove = k.pattyStoves;
		k.pattyPlates = array(3, i => plate<PattyPlate>("PattyPlate" + i, kitchen, plates, trash, i, ProductNames.pattyPlate, -400f + 150f * i, -100f));
		plates.pattyPlates = k.pattyPlates;
		k.pattyBun = bun<PattyBun>("PattyBun", kitchen, buns, -550f, -100f);

		// Fish line.
		k.fish = cookingItem<Fish>("Fish", kitchen, cooking, trash, ProductNames.fish, 400f, -500f);
		k.fishStoves = array(3, i =>
		{
			// Fish stoves and plates sit at x 100, 250 and 400.
			FishStove stove = stove<FishStove>("FishStove" + i, kitchen, stoves, i, 100f + 150f * i, -300f);
			stove.byDelfaultStove = make("Stove", stove.gameObject, typeof(Image));
			// The default Stove picture shows only on stove 0.
			stove.byDelfaultStove.SetActive(i == 0);
			return stove;
		});
		stoves.fishStove = k.fishStoves;
		k.fishPlates = array(3, i =>
		{
			FishPlate plate = plate<FishPlate>("FishPlate" + i, kitchen, plates, trash, i, ProductNames.fishPlate, 100f + 150f * i, -100f);
			// defaultPlate is put on the slot, the plate's parent, so it stays when the plate
			// itself moves.
			plate.defaultPlate = image("DefaultPlate", plate.transform.parent.gameObject);
			// The plate's own picture, first child: the last fish tier turns it into the long plate.
			image("PlateImage", plate.gameObject).transform.SetAsFirstSibling();
			return plate;
		});
		plates.fishPlates = k.fishPlates;
		k.sausageBun = bun<SausagesBun>("SausageBun", kitchen, buns, 550f, -100f);
		// Order is patty bun, then sausage bun.
		buns.buns = new Bun[] { k.pattyBun, k.sausageBun };

		// Cooking items are patty, then fish.
		cooking.cookingItems = new CookingItem[] { k.patty, k.fish };

		// Toppings: tomato and ketchup on patty plates, salad and sauce on fish plates.
		k.vegitables = new Vegitables[]
		{
			topping<AdOn1>("Tomato", kitchen, vegitables, ProductNames.tomato, -250f, 50f),
			topping<AdOn2>("Lettuce", kitchen, vegitables, ProductNames.lettuce, 250f, 50f)
		};
		vegitables.vegitables = k.vegitables;
		k.sauces = new Sauce[]
		{
			sauce<AdOn3>("Ketchup", kitchen, sauces, ProductNames.ketchup, -100f, 50f),
			sauce<AdOn4>("Sauce", kitchen, sauces, ProductNames.sauce, 100f, 50f)
		};
		sauces.sauces = k.sauces;

		// Jug juicer and its glasses.
		GlassHolderManager glassHolders = obj<GlassHolderManager>("GlassHolderManager", kitchen);
		gm.glassHolderManager = glassHolders;
		glassHolders.gameManager = gm;
		Juicer juicer = obj<Juicer>("Juicer", kitchen);
		gm.juicer = juicer;
		juicer.gameManager = gm;
		juicer.transform.localPosition = new Vector3(700f, 0f, 0f);
		juicer.jugPosition = point("JugPlace", juicer.gameObject, 0f, 0f);
		juicer.jug = make("Jug", juicer.gameObject, typeof(Image));
		// Glasses sit at x 600 and y 150, 270 and 390; only glass 0 is active and unlocked, and
		// each Juice fill starts empty.
		k.glasses = array(3, i =>
		{
			Glass glass = obj<Glass>("Glass" + i, kitchen);
			glass.gameObject.AddComponent<Image>();
			glass.transform.localPosition = new Vector3(600f, 150f + 120f * i, 0f);
			glass.gameManager = gm;
			glass.isClickable = true;
			glass.isDrink = true;
			glass.unlockNumber = i;
			glass.isLocked = i > 0;
			// Each glass's home point sits under the kitchen at the glass's own position, so the
			// point stays put when the glass moves.
			glass.originalPosition = point("GlassPlace" + i, kitchen, 600f, 150f + 120f * i);
			image("Juice", glass.gameObject).fillAmount = 0f;
			glass.gameObject.SetActive(i == 0);
			return glass;
		});
		glassHolders.glasses = k.glasses;

		// Cake maker, the cake it cuts and the holders cakes wait on.
		DessertHolderManager desserts = obj<DessertHolderManager>("DessertHolderManager", kitchen);
		gm.dessertHolderManager = desserts;
		desserts.gameManager = gm;
		desserts.trash = trash;
		CakeMaker cakeMaker = obj<CakeMaker>("CakeMaker", kitchen);
		k.cakeMaker = cakeMaker;
		gm.cakeMaker = cakeMaker;
		cakeMaker.gameObject.AddComponent<Image>();
		cakeMaker.transform.localPosition = new Vector3(-700f, 0f, 0f);
		cakeMaker.gameManager = gm;
		cakeMaker.isClickable = true;
		// The cake maker's timer is hidden with an empty fill until a cake is being made.
		cakeMaker.timer = timer(cakeMaker.gameObject);
		Cake cake = obj<Cake>("Cake", cakeMaker.gameObject);
		cake.gameObject.AddComponent<Image>();
		cake.gameManager = gm;
		cake.cakeMaker = cakeMaker;
		cake.isClickable = true;
		// The single hidden cake is the one CakeMaker shows, and DessertHolderManager refers to
		// the same object.
		off(cake.gameObject);
		cakeMaker.cakes = cake.gameObject;
		desserts.cake = cake;
		// Cake holders sit at x -700 and y 150, 270 and 390, and each move point is 50 to the
		// right; only holder 0 is free and unlocked.
		k.cakeHolders = array(3, i =>
		{
			CakeHolder holder = obj<CakeHolder>("CakeHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(-700f, 150f + 120f * i, 0f);
			holder.cakeHolderManager = desserts;
			holder.movePosition = point("CakeWay" + i, kitchen, -650f, 150f + 120f * i);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.scaleOfItem = 1f;
			holder.timeToReach = 0.3f;
			return holder;
		});
		desserts.cakeHolders = k.cakeHolders;

		k.cupCakes = cupCakes(gm, kitchen);

		// The add-ons a level unlocks, as ItemsEconomy's unlockItemNumbers index them: 0 Tomato,
		// 1 Lettuce, 2 Ketchup, 3 Sauce (the indexes after these belong to the other kitchens).
		gm.unlockItemsbyLevel = new GameObject[] { k.vegitables[0].gameObject, k.vegitables[1].gameObject, k.sauces[0].gameObject, k.sauces[1].gameObject };
		return k;
	}

	/// <summary>The managers every kitchen's stations report to, wired to GameManager both ways.</summary>
	public static void kitchenManagers(GameManager gm, GameObject kitchen)
	{
		// Each manager is a child of the kitchen, and both references are set so GameManager and
		// manager can reach each other.
		gm.stoveManager = obj<StoveManager>("StoveManager", kitchen);
		gm.stoveManager.gameManager = gm;
		gm.cookingItemManager = obj<CookingItemManager>("CookingItemManager", kitchen);
		gm.cookingItemManager.gameManager = gm;
		gm.plateManager = obj<PlateManager>("PlateManager", kitchen);
		gm.plateManager.gameManager = gm;
		gm.vegitableManager = obj<VegitableManager>("VegitableManager", kitchen);
		gm.vegitableManager.gameManager = gm;
		gm.sauceManager = obj<SauceManager>("SauceManager", kitchen);
		gm.sauceManager.gameManager = gm;
	}

	/// <summary>
	/// The holders' managers of kitchens 2-4: the dishes holders, and the jug glass and dessert holders, which
	/// GameManager asks all the same though these kitchens have no jug glasses, cakes or pies.
	/// </summary>
	public static IndianDishesHolderManager dishesHolderManagers(GameManager gm, GameObject kitchen, Transform trash)
	{
		// All three managers are made even though only IndianDishesHolderManager is returned; the
		// other two reach GameManager through its fields.
		gm.indianDishesHolderManager = obj<IndianDishesHolderManager>("IndianDishesHolderManager", kitchen);
		gm.indianDishesHolderManager.gameManager = gm;
		gm.glassHolderManager = obj<GlassHolderManager>("GlassHolderManager", kitchen);
		gm.glassHolderManager.gameManager = gm;
		gm.dessertHolderManager = obj<DessertHolderManager>("DessertHolderManager", kitchen);
		gm.dessertHolderManager.gameManager = gm;
		gm.dessertHolderManager.trash = trash;
		return gm.indianDishesHolderManager;
	}

	/// <summary>The cupcakes every kitchen holds, which calm the least patient customer.</summary>
	public static CupCakes cupCakes(GameManager gm, GameObject kitchen)
	{
		// The cupcakes start unlocked and tappable, with a count text, and their dialogue sits
		// under the kitchen rather than the canvas.
		CupCakes cupCakes = obj<CupCakes>("CupCakes", kitchen);
		gm.cupCakes = cupCakes;
		cupCakes.gameObject.AddComponent<Image>();
		cupCakes.gameManager = gm;
		cupCakes.parent = kitchen.transform;
		cupCakes.isClickable = true;
		cupCakes.byDefaultUnlock = true;
		cupCakes.cupcakeText = text("Count", cupCakes.gameObject);
		cupCakes.dialogue = dialogue("CupCakeDialogue", kitchen);
		return cupCakes;
	}

	static GameObject timer(GameObject parent)
	{
		// The timer starts hidden with its fill at 0.
		GameObject timer = off(make("Timer", parent, typeof(Image)));
		image("Fill", timer).fillAmount = 0f;
		return timer;
	}

	static T cookingItem<T>(string name, GameObject kitchen, CookingItemManager manager, Transform trash, string itemName, float x, float y) where T : CookingItem, new()
	{
		// An Animation is added alongside the Image and positioned at (x, y) in kitchen space.
		GameObject go = make(name, kitchen, typeof(Image), typeof(Animation));
		go.transform.localPosition = new Vector3(x, y, 0f);
		T item = add<T>(go);
		item.cookingItemManager = manager;
		item.trashObject = trash.gameObject;
		item.isClickable = true;
		item.nameOfItem = itemName;
		// nameOfItem and idOfItem get the same ingredient id.
		item.idOfItem = itemName;
		Image cooked = image("Cooked", go);
		// The Cooked image starts fully transparent (alpha 0).
		cooked.color = new Color(1f, 1f, 1f, 0f);
		item.unlockParticles = off(make("UnlockParticles", go));
		return item;
	}

	static T stove<T>(string name, GameObject kitchen, StoveManager manager, int number, float x, float y) where T : Stove, new()
	{
		GameObject go = make(name, kitchen, typeof(Image));
		go.transform.localPosition = new Vector3(x, y, 0f);
		T stove = add<T>(go);
		stove.stoveManager = manager;
		// The stove index decides its starting state: index 0 is free and unlocked with its lock
		// hidden, and indexes 1 and 2 are locked with their lock shown.
		stove.unlockedNumber = number;
		stove.isLocked = number > 0;
		stove.isFree = number == 0;
		stove.scaleOfItem = 1f;
		// Items sit 10 above the stove's centre.
		stove.positionOfItem = point("ItemPlace", go, 0f, 10f);
		stove.lockOfStove = make("Lock", go, typeof(Image));
		stove.lockOfStove.SetActive(number > 0);
		// smoke[0] is the cooking smoke and smoke[1] the burn smoke; both start hidden.
		stove.smoke = new[] { off(make("Smoke", go)), off(make("BurnSmoke", go)) };
		stove.timer = timer(go);
		return stove;
	}

	/// <summary>A plate inside its slot (upgrades switch the slot on); the items go under "Items".</summary>
	static T plate<T>(string name, GameObject kitchen, PlateManager manager, Transform trash, int number, string mainItem, float x, float y) where T : Plate, new()
	{
		// The slot carries the position; its plate sits at the slot's origin. Only slot 0 starts
		// active, so a later plate and its lock stay unseen until something activates the slot, as
		// kitchen 4 does for its fries plates.
		GameObject slot = make(name + "Slot", kitchen);
		slot.transform.localPosition = new Vector3(x, y, 0f);
		slot.SetActive(number == 0);
		GameObject go = make(name, slot, typeof(Image));
		go.transform.localPosition = Vector3.zero;
		T plate = add<T>(go);
		plate.plateManager = manager;
		plate.unlockedNumber = number;
		plate.isLocked = number > 0;
		plate.isClickable = true;
		plate.nameOfItem = mainItem;
		plate.trash = trash;
		// originalPosition is on the slot, while ItemsPlace and Items are under the plate, so
		// placed items move with the plate and the home point stays.
		plate.originalPosition = point("PlatePlace", slot, 0f, 0f);
		plate.positionOfItems = point("ItemsPlace", go, 0f, 10f);
		plate.parentOfItems = make("Items", go).transform;
		plate.lockOfPlate = make("Lock", slot, typeof(Image));
		// The lock is on the slot, shown for indexes above 0.
		plate.lockOfPlate.SetActive(number > 0);
		return plate;
	}

	static T bun<T>(string name, GameObject kitchen, BunManager manager, float x, float y) where T : Bun, new()
	{
		GameObject go = make(name, kitchen, typeof(Image), typeof(Animation));
		go.transform.localPosition = new Vector3(x, y, 0f);
		T bun = add<T>(go);
		bun.bunManager = manager;
		// Buns keep the kitchen object as their parent.
		bun.parent = kitchen;
		bun.isClickable = true;
		return bun;
	}

	static T topping<T>(string name, GameObject kitchen, VegitableManager manager, string itemName, float x, float y) where T : Vegitables, new()
	{
		// Toppings and sauces are built the same way and differ only in the manager field they
		// set.
		GameObject go = make(name, kitchen, typeof(Image));
		go.transform.localPosition = new Vector3(x, y, 0f);
		T item = add<T>(go);
		item.vegitableManager = manager;
		item.isClickable = true;
		item.nameOfItem = itemName;
		item.unlockParticles = off(make("UnlockParticles", go));
		return item;
	}

	static T sauce<T>(string name, GameObject kitchen, SauceManager manager, string itemName, float x, float y) where T : Sauce, new()
	{
		GameObject go = make(name, kitchen, typeof(Image));
		go.transform.localPosition = new Vector3(x, y, 0f);
		T item = add<T>(go);
		item.sauceManager = manager;
		item.isClickable = true;
		item.nameOfItem = itemName;
		item.unlockParticles = off(make("UnlockParticles", go));
		return item;
	}

	#endregion

	#region helpers

	/// <summary>
	/// A new object under parent (or at the root) with the given components, each filled in as Unity
	/// fills a component read from a scene (see serializedDefaults).
	/// </summary>
	public static GameObject make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			// With no parent the object stays at the root.
			go.transform.SetParent(parent);
		}
		foreach (Type type in components)
		{
			// Each component goes through addComponent, so every one gets serializedDefaults.
			addComponent(go, type);
		}
		return go;
	}

	public static GameObject make(string name, GameObject parent, params Type[] components)
	{
		// A null GameObject maps to a null Transform, so this overload also allows root objects.
		return make(name, parent == null ? null : parent.transform, components);
	}

	public static T add<T>(GameObject go) where T : Component, new()
	{
		// Defaults run right after AddComponent, before any builder assignment, so later
		// assignments win.
		T component = go.AddComponent<T>();
		serializedDefaults(component);
		return component;
	}

	/// <summary>A new object named name under parent, carrying T; returns the T.</summary>
	public static T obj<T>(string name, GameObject parent = null) where T : Component, new()
	{
		// parent defaults to null, which puts the object at the root.
		return add<T>(make(name, parent));
	}

	static Component addComponent(GameObject go, Type type)
	{
		// Type.EmptyTypes picks the parameterless AddComponent<T>(), which is then closed over the
		// run-time type.
		MethodInfo addMethod = typeof(GameObject).GetMethod("AddComponent", Type.EmptyTypes).MakeGenericMethod(type);
		Component component = (Component)addMethod.Invoke(go, null);
		serializedDefaults(component);
		return component;
	}

	public static GameObject off(GameObject go)
	{
		// off returns the same object, so it can wrap make or button inline.
		go.SetActive(false);
		return go;
	}

	public static Image image(string name, GameObject parent)
	{
		return obj<Image>(name, parent);
	}

	/// <summary>An image that plays an Animation when the bar shows a new value.</summary>
	public static Image animatedImage(string name, GameObject parent)
	{
		Image img = image(name, parent);
		// The Animation sits on the image's own object.
		add<Animation>(img.gameObject);
		return img;
	}

	public static Text text(string name, GameObject parent, string value = "")
	{
		Text t = obj<Text>(name, parent);
		// The value, "" by default, replaces what the Text held.
		t.text = value;
		return t;
	}

	/// <summary>A Text whose label goes through the localization packs.</summary>
	public static Text localizedText(string name, GameObject parent, string key)
	{
		// The key is put into the text before LocalizedText is added.
		Text t = text(name, parent, key);
		add<LocalizedText>(t.gameObject);
		return t;
	}

	/// <summary>A button's caption, relabelled from the chosen language pack.</summary>
	public static GameObject label(GameObject button, string key)
	{
		// The label is a child named Label; returning the button lets calls nest, as in
		// off(label(button(...), ...)).
		localizedText("Label", button, key);
		return button;
	}

	/// <summary>A text that sits inside its own panel (the scripts switch text.transform.parent).</summary>
	public static Text textInPanel(string name, GameObject parent, string value = "")
	{
		// The panel is named after the text with "Panel" appended: EnergyText lives in
		// EnergyTextPanel.
		return text(name, make(name + "Panel", parent), value);
	}

	/// <summary>A tappable button: an Image for the raycast and a Button wired to onClick.</summary>
	public static GameObject button(string name, GameObject parent, UnityAction onClick)
	{
		GameObject go = make(name, parent, typeof(Image), typeof(Button));
		// A null onClick leaves the button without a listener; callers such as the ComingUp and
		// SceneButton wiring add theirs afterwards.
		if (onClick != null)
		{
			go.GetComponent<Button>().onClick.AddListener(onClick);
		}
		return go;
	}

	/// <summary>A dialogue inside its own backdrop (the scripts switch dialogue.transform.parent).</summary>
	public static GameObject dialogue(string name, GameObject parent)
	{
		// Both backdrop and dialogue start hidden, so showing the dialogue needs both turned on,
		// and hiding the backdrop alone hides both.
		GameObject backdrop = off(make(name + "Backdrop", parent, typeof(Image)));
		return off(make(name, backdrop, typeof(Image)));
	}

	public static Transform point(string name, GameObject parent, float x, float y)
	{
		Transform t = make(name, parent).transform;
		t.localPosition = new Vector3(x, y, 0f);
		return t;
	}

	/// <summary>
	/// Inside this method, make is the delegate parameter, not the static make. Items are built in
	/// index order 0..count-1, so children made by the delegate follow that order; a count of 0
	/// gives an empty array.
	/// </summary>
	public static T[] array<T>(int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
		{
			items[i] = make(i);
		}
		return items;
	}

	/// <summary>
	/// What Unity gives a component read from a scene before any script runs: serialized strings
	/// are "", arrays and lists exist, [Serializable] plain classes are built; here art and sound
	/// fields also get blank placeholders. Only fields still null are filled, so what a builder
	/// sets afterwards wins.
	/// </summary>
	public static void serializedDefaults(object target)
	{
		// The loop walks from the run-time type up through base types while they have no
		// namespace, so the game's own classes are filled. It stops at the first namespaced type,
		// such as a UnityEngine base class, whose fields stay untouched.
		for (Type type = target.GetType(); type != null && type.Namespace == null; type = type.BaseType)
		{
			// DeclaredOnly visits each field once, at the level that declares it, including
			// private ones.
			foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				// This mirrors the serialization rule: readonly fields, [NonSerialized] fields,
				// and private fields without [SerializeField] are skipped.
				if (field.IsInitOnly || field.IsNotSerialized || (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null))
				{
					continue;
				}
				// A non-null value, from a field initializer or an earlier assignment, is kept.
				// Value-type fields box to non-null, so ints, floats and bools are never changed
				// here.
				if (field.GetValue(target) != null)
				{
					continue;
				}
				object value = defaultValue(field.FieldType);
				// A null default, as for GameObject or Image references, leaves the field null.
				if (value != null)
				{
					field.SetValue(target, value);
				}
			}
		}
	}

	static object defaultValue(Type type)
	{
		// Strings default to "" rather than null.
		if (type == typeof(string))
		{
			return "";
		}
		if (type == typeof(Sprite) || type == typeof(AudioClip))
		{
			// A single Sprite or AudioClip field gets a fresh instance.
			return Activator.CreateInstance(type);
		}
		if (type.IsArray)
		{
			Type element = type.GetElementType();
			// Only Sprite and AudioClip arrays are sized, to placeholderCount (8); any other array
			// is empty, so a GameObject[] field becomes new GameObject[0].
			int count = element == typeof(Sprite) || element == typeof(AudioClip) ? placeholderCount : 0;
			Array items = Array.CreateInstance(element, count);
			for (int i = 0; i < count; i++)
			{
				items.SetValue(Activator.CreateInstance(element), i);
			}
			return items;
		}
		if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
		{
			// A List<Sprite> or List<AudioClip> gets eight new elements; any other List<T> stays
			// empty.
			IList items = (IList)Activator.CreateInstance(type);
			Type element = type.GetGenericArguments()[0];
			if (element == typeof(Sprite) || element == typeof(AudioClip))
			{
				for (int i = 0; i < placeholderCount; i++)
				{
					items.Add(Activator.CreateInstance(element));
				}
			}
			return items;
		}
		// Plain [Serializable] classes with no namespace and a public parameterless constructor
		// are built and then filled recursively through serializedDefaults; UnityEngine.Object
		// types never qualify.
		if (type.IsClass && !type.IsAbstract && type.Namespace == null && type.IsSerializable && !typeof(UnityEngine.Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
		{
			object value = Activator.CreateInstance(type);
			serializedDefaults(value);
			return value;
		}
		// Every other type yields null, so the field keeps its null.
		return null;
	}

	#endregion
}
