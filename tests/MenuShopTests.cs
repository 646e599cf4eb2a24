using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 11-14, 17 and 18 on the example's "Main Menu" (and the kitchen's level end): upgrades bought
// on the upgrade screen, the shop's real-money packs, offer packs, rewarded videos, the profile
// with its achievements, and Play Games.
public class MenuShopTests
{
	/// <summary>
	/// xUnit builds a new instance for every Fact, so each test gets its own fresh install and an
	/// empty list of asked purchases.
	/// </summary>
	public MenuShopTests()
	{
		Menu.freshInstall("MenuShopTests");
		// Menu.freshInstall does not touch this list, so it is emptied here; the shop test counts
		// the distinct entries it holds.
		InAppPurchases.purchasesAsked.Clear();
	}

	/// <summary>
	/// Opens the upgrade screen from the level map and looks it up by type, so a call made after a
	/// reload returns the new scene's screen, not the old one.
	/// </summary>
	static UpgradeItemsManager upgradeScreen(LevelManager map)
	{
		Menu.tap(Menu.child(map.gameObject, "UpgradesButton"));
		Host.advance(0.3f);
		return UnityEngine.Object.FindObjectOfType<UpgradeItemsManager>();
	}

	/// <summary>
	/// Single throws when the screen holds none or more than one card of that type, so every
	/// upgrade class used here must appear exactly once.
	/// </summary>
	static T item<T>(UpgradeItemsManager upgrades) where T : UpgradeItems
	{
		return upgrades.upgradeItems.OfType<T>().Single();
	}

	/// <summary>Taps the item and the dialogue's OK; returns the price the item showed.</summary>
	static int buy(UpgradeItemsManager upgrades, UpgradeItems item)
	{
		// The price is read before the tap, so the value returned is what this buy cost and not
		// the price the card shows for its next tier.
		int price = item.priceOfUpgrade;
		Menu.tap(item.gameObject);
		Assert.True(upgrades.unlockItemDialogue.activeInHierarchy);
		Menu.tap(Menu.child(upgrades.unlockItemDialogue, "OkButton"));
		// Lets the dialogue finish closing before the caller taps the next card.
		Host.advance(0.5f);
		return price;
	}

	[Fact]
	public void upgradesBoughtOnTheScreenCostTheirPriceAndChangeTheKitchenAlsoAfterARestart()
	{
		MainMenuUI ui = Menu.open();
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 5000;
		LevelManager map = Menu.map(ui);
		UpgradeItemsManager upgrades = upgradeScreen(map);
		ItemsEconomy economy = ItemsEconomy.instance;
		int fishPrice = economy.PRICE_OF_FISH, drinkPrice = economy.PRICE_OF_COLD_DRINK;
		int cooking = economy.TIMER_OF_COOKING_FISH_STOVE, juicer = economy.TIMER_OF_JUICER;

		int coins = 5000;
		// FishUpgrade is listed twice, so it is bought twice. A new fish card has unlockedNumber 1
		// (see the shortfall test), so 1 + 2 buys gives the 3 asserted below, and one FishPlates
		// buy gives 2.
		UpgradeItems[] bought = { item<FishUpgrade>(upgrades), item<FishStoveUpgrade>(upgrades), item<JuicerMachineUpgrade>(upgrades), item<GlassCoinsUpgrade>(upgrades), item<FishPlatesUpgrade>(upgrades), item<FishUpgrade>(upgrades) };
		foreach (UpgradeItems upgrade in bought)
		{
			// Continue closes the screen halfway; the Upgrade button opens it again with its cards.
			if (upgrade is FishPlatesUpgrade)
			{
				// The plates card is bought only after Continue has hidden the screen and the
				// Upgrade button has reopened it, which checks that the reopened screen still
				// sells its cards.
				Menu.tap(Menu.child(upgrades.gameObject, "ContinueButton"));
				Assert.False(upgrades.gameObject.activeInHierarchy);
				upgrades = upgradeScreen(map);
			}
			// The card's own label is parsed and must match priceOfUpgrade; the local count then
			// follows each charge.
			int shown = int.Parse(upgrade.coinsInfoText.text);
			Assert.Equal(shown, buy(upgrades, upgrade));
			coins -= shown;
			Assert.Equal(coins, economy.SET_GET_TOTAL_COINS_OF_GAME);
			// The menu's coin label has to follow the total after every buy, not only after a
			// scene reload.
			Assert.Equal(coins.ToString(), ui.textForCoins.text);
		}
		Assert.Equal(3, item<FishUpgrade>(upgrades).unlockedNumber);
		Assert.Equal(2, item<FishPlatesUpgrade>(upgrades).unlockedNumber);

		// Levels 81 to 90 reached: a price card's dialogue shows the price its buy brings, and OK
		// tapped again while the dialogue closes neither buys again nor opens the shop.
		foreach (int level in new[] { 81, 84, 86, 90 })
		{
			// Uses the same key that Menu.won writes for a reached level, so these cards treat
			// levels 81, 84, 86 and 90 as open.
			PlayerPrefs.SetInt(GameConstants.levelNumber + level, 1);
		}
		economy.SET_GET_TOTAL_COINS_OF_GAME = 100000;
		coins += 100000;
		// The menu is reloaded first so the map and upgrade screen read the newly reached levels
		// from PlayerPrefs.
		upgrades = upgradeScreen(Menu.map(Menu.reload()));
		(UpgradeItems card, System.Func<int> price)[] cards = { (item<NanCoinsUpgrade>(upgrades), () => economy.PRICE_OF_NAN),
			(item<PrathaUpgrade>(upgrades), () => economy.PRICE_OF_PRATHA), (item<SugerCaneJuiceCoinsUpgrade>(upgrades), () => economy.PRICE_OF_JUICE_SUGER_CANE),
			(item<DosaUpgrade>(upgrades), () => economy.PRICE_OF_DOSA), (item<GulabJamanUpgrade>(upgrades), () => economy.PRICE_OF_GULAB_JAMAN),
			(item<KababUpgrade>(upgrades), () => economy.PRICE_OF_KABAB), (item<KheerUpgrade>(upgrades), () => economy.PRICE_OF_KHEER) };
		// Each of the seven cards is bought at two tiers in turn, fourteen buys in all.
		for (int tier = 1; tier <= 2; tier++)
		{
			foreach ((UpgradeItems card, System.Func<int> price) in cards)
			{
				// The charge is taken from priceOfUpgrade before the tap, for the same reason buy
				// reads it first.
				coins -= card.priceOfUpgrade;
				Menu.tap(card.gameObject);
				// The dialogue's second advantage line shows the item price the buy will bring; it
				// is compared with the economy getter after the buy, which is why price is a
				// delegate evaluated late.
				int shown = int.Parse(upgrades.textAdvantageOfDialogue[1].text);
				Menu.tap(Menu.child(upgrades.unlockItemDialogue, "OkButton"));
				// The second OK lands while the dialogue is closing. The coin check below shows it
				// charged nothing, and the shop check after the loop shows it did not fall through
				// to the shop.
				Menu.tap(Menu.child(upgrades.unlockItemDialogue, "OkButton"));
				Host.advance(0.5f);
				Assert.Equal(shown, price());
				Assert.Equal(coins, economy.SET_GET_TOTAL_COINS_OF_GAME);
			}
		}
		Assert.False(upgrades.shop.activeInHierarchy);

		// A restart: the tiers still count, and the kitchen opens the stove, plate and glass bought.
		Menu.restart();
		// Reboots from the saved game; ItemsEconomy.instance is read again instead of using the
		// object from before the restart.
		ui = Menu.open();
		economy = ItemsEconomy.instance;
		Assert.Equal(coins, economy.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal(fishPrice + 4, economy.PRICE_OF_FISH);
		Assert.Equal(drinkPrice + 2, economy.PRICE_OF_COLD_DRINK);
		Assert.Equal(cooking - 1, economy.TIMER_OF_COOKING_FISH_STOVE);
		Assert.Equal(juicer - 1, economy.TIMER_OF_JUICER);
		map = Menu.map(ui);
		Menu.tap(Menu.level(map, 1).gameObject);
		Menu.tap(Menu.child(map.targetScreen, "PlayButton"));
		GameManager gm = Menu.kitchen();
		Host.advance(1f);
		// Index 1 is the second stove, plate and glass, which the bought tiers are expected to
		// open in a newly loaded kitchen.
		Assert.False(gm.stoveManager.fishStove[1].isLocked);
		Assert.False(gm.plateManager.fishPlates[1].isLocked);
		Assert.True(gm.plateManager.fishPlates[1].gameObject.activeInHierarchy);
		Assert.True(gm.glassHolderManager.glasses[1].gameObject.activeSelf);
	}

	[Fact]
	public void theOddUpgradesEachTakeTheirOwnPathAndALockedOneShowsItsLevel()
	{
		MainMenuUI ui = Menu.open();
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 30000;
		UpgradeItemsManager upgrades = upgradeScreen(Menu.map(ui));
		ItemsEconomy economy = ItemsEconomy.instance;
		int iceCream = economy.TIMER_OF_ICE_CREAM, hummusPrice = economy.PRICE_OF_HUMMUS, hummusTimer = economy.TIMER_OF_HUMMUS;
		int bread = economy.PRICE_OF_SHAWARMA_BREAD, fries = economy.PRICE_OF_SHAWARMA_FRIES;

		// Locked until level 124 is reached.
		ShawarmaFriesUpgrade shawarmaFries = item<ShawarmaFriesUpgrade>(upgrades);
		// A card whose level is not reached opens the info dialogue instead of the buy dialogue
		// and leaves the 30000 coins untouched.
		Menu.tap(shawarmaFries.gameObject);
		Assert.True(upgrades.infoDialogue.activeInHierarchy);
		Assert.Equal("Unlock after Level 123", upgrades.infoDialogueText.text);
		Assert.False(upgrades.unlockItemDialogue.activeInHierarchy);
		Assert.Equal(30000, economy.SET_GET_TOTAL_COINS_OF_GAME);

		int coins = 30000;
		CupCakeUpgrade cupCake = item<CupCakeUpgrade>(upgrades);
		// After one buy the cupcake card moves to tier 2 and its label shows the next price.
		coins -= buy(upgrades, cupCake);
		Assert.Equal(2, cupCake.unlockedNumber);
		Assert.Equal("800", cupCake.coinsInfoText.text);
		coins -= buy(upgrades, item<IceCreamMachineUpgrade>(upgrades));
		Assert.Equal(iceCream - 2, economy.TIMER_OF_ICE_CREAM);
		coins -= buy(upgrades, item<HummusCoinsUpgrade>(upgrades));
		Assert.Equal(hummusPrice + 2, economy.PRICE_OF_HUMMUS);
		// Hummus coin buys are also counted under their own PlayerPrefs key, spelled as it stands.
		Assert.Equal(1, PlayerPrefs.GetInt("hummasUpdateCounter"));
		coins -= buy(upgrades, item<HummusMakerUpgrade>(upgrades));
		Assert.Equal(hummusTimer - 1, economy.TIMER_OF_HUMMUS);
		coins -= buy(upgrades, item<shawarmaBreadUpgrade>(upgrades));
		Assert.Equal(bread + 2, economy.PRICE_OF_SHAWARMA_BREAD);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.ShawarmaMeatwithbreadUpgraded + "1"));
		Assert.Equal(coins, economy.SET_GET_TOTAL_COINS_OF_GAME);

		// Level 124 reached: the shawarma fries open, and their tier opens a plate too.
		PlayerPrefs.SetInt(GameConstants.levelNumber + "124", 1);
		upgrades = upgradeScreen(Menu.map(Menu.reload()));
		// The same card that refused before now sells, and its first tier also marks a shawarma
		// plate as unlocked.
		coins -= buy(upgrades, item<ShawarmaFriesUpgrade>(upgrades));
		Assert.Equal(fries + 2, ItemsEconomy.instance.PRICE_OF_SHAWARMA_FRIES);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.unlockShawarmaPlate + "1"));
		Assert.Equal(coins, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
	}

	[Fact]
	public void anUpgradeCostingMoreThanTheCoinsHeldShowsTheShortfallThenTheShop()
	{
		MainMenuUI ui = Menu.open();
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 100;
		UpgradeItemsManager upgrades = upgradeScreen(Menu.map(ui));
		FishUpgrade fish = item<FishUpgrade>(upgrades);

		Menu.tap(fish.gameObject);
		// With 100 coins held, a card priced p shows p - 100 as the shortfall; a card priced 300
		// would show "200".
		Assert.Equal((fish.priceOfUpgrade - 100).ToString(), upgrades.textOfInformation.text);
		Assert.True(upgrades.dialogueInformationPart.activeInHierarchy);
		// With too few coins, OK opens the shop instead of buying, so the coins stay at 100 and
		// the card stays at tier 1.
		Menu.tap(Menu.child(upgrades.unlockItemDialogue, "OkButton"));
		Assert.True(upgrades.shop.activeInHierarchy);
		Assert.Equal(100, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal(1, fish.unlockedNumber);
	}

	[Fact]
	public void everyShopButtonAnswersUnpaidAndOnlyAPaidPurchaseGrantsItsPack()
	{
		// Menu.won also marks the level after each one as reached, so this loop leaves levels 1 to
		// 20 reached.
		for (int n = 1; n < 20; n++)
		{
			Menu.won(n, 0);
		}
		MainMenuUI ui = Menu.open();
		Shop shop = ui.mainMenu.shop;
		ItemsEconomy economy = ItemsEconomy.instance;
		// The shop button lives beside the main menu screen, under its parent, not inside it.
		Menu.tap(Menu.child(ui.mainMenuScreen.transform.parent.gameObject, "ShopButton"));
		foreach (string pack in new[] { "SmallCoinPack", "MediumCoinPack", "LargeCoinPack" })
		{
			Menu.tap(Menu.child(shop.gemsAndCoins[0], pack));
		}
		// The second tab image switches the shop to the gem pack panel, gemsAndCoins[1].
		Menu.tap(shop.coinsAndGemsImages[1].gameObject);
		foreach (string pack in new[] { "SmallGemPack", "MediumGemPack", "LargeGemPack" })
		{
			Menu.tap(Menu.child(shop.gemsAndCoins[1], pack));
		}
		Menu.tap(shop.removeAdsButton);
		foreach (OfferPack offer in ui.offerPackManager.offerPacks)
		{
			Menu.tap(offer.button);
			Menu.tap(Menu.child(offer.gameObject, "BuyButton"));
		}

		// Distinct counts each product id once, so the check ignores a button that asked for the
		// same product twice.
		Assert.Equal(12, InAppPurchases.purchasesAsked.Distinct().Count());
		// Asking for a purchase grants nothing: coins, gems, boosts and the sold and remove-ads
		// flags all stay at zero until a purchase completes.
		Assert.Equal(0, economy.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal(0, economy.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal(0, economy.SET_GET_TOTAL_BOOST_NO_BURN);
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.offerPack3Sell));
		Assert.Equal(0, PlayerPrefs.GetInt(GameConstants.isRemoveAds));
		Assert.True(shop.removeAdsButton.activeSelf);

		// Delivers a completed payment to the shop, as the store would after a purchase went
		// through.
		InAppPurchases.completePurchaseForTest(GameConstants.coinPackOf300, shop);
		InAppPurchases.completePurchaseForTest(GameConstants.gemsPackOf100, shop);
		InAppPurchases.completePurchaseForTest(GameConstants.offerPack3, shop);
		Host.advance(0.5f);
		// The coin total is what the three completed purchases grant together, and the menu label
		// has to match it after half a second.
		Assert.Equal(500, economy.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal("500", ui.textForCoins.text);
		Assert.Equal(100, economy.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal(4, economy.SET_GET_TOTAL_BOOST_NO_BURN);
		Assert.Equal(4, economy.SET_GET_TOTAL_BOOST_DOUBLE_COINS);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.offerPack3Sell));
		// The third offer pack is marked sold, and the manager hides it right away.
		Assert.False(ui.offerPackManager.offerPacks[2].gameObject.activeSelf);
	}

	[Fact]
	public void removeAdsBoughtStopsInterstitialsAndBanners()
	{
		MainMenuUI ui = Menu.open();
		int interstitials = IronSource.Agent.interstitialsShown;
		// On the menu, Escape opens the exit dialogue and shows one interstitial with it.
		Host.pressKey(KeyCode.Escape);
		Host.frame();
		Assert.True(ui.exitDialogue.activeInHierarchy);
		Assert.Equal(interstitials + 1, IronSource.Agent.interstitialsShown);
		Menu.tap(Menu.child(ui.exitDialogue, "PlayOnButton"));
		Host.advance(0.5f);

		InAppPurchases.completePurchaseForTest(GameConstants.removeAds, ui.mainMenu.shop);
		Assert.False(ui.mainMenu.shop.removeAdsButton.activeSelf);
		// After remove ads, Escape still opens the dialogue, but the interstitial count does not
		// move.
		Host.pressKey(KeyCode.Escape);
		Host.frame();
		Assert.True(ui.exitDialogue.activeInHierarchy);
		Assert.Equal(interstitials + 1, IronSource.Agent.interstitialsShown);

		LevelManager map = Menu.map(ui);
		Menu.tap(Menu.level(map, 1).gameObject);
		Menu.tap(Menu.child(map.targetScreen, "PlayButton"));
		// The kitchen shows no banner while it loads, and none after its ad button is tapped
		// either.
		Assert.Empty(GoogleMobileAds.Api.BannerView.shown);
		GameManager gm = Menu.kitchen();
		Menu.tap(gm.adButton.gameObject);
		Assert.Equal(interstitials + 1, IronSource.Agent.interstitialsShown);
		Assert.Empty(GoogleMobileAds.Api.BannerView.shown);
	}

	[Fact]
	public void anOfferPackShowsWhileItsLevelIsReachedAndUnsoldFromTheMenuAndAfterALevel()
	{
		// Winning levels 1 and 2 leaves level 3 reached, which is enough for the first offer pack
		// and not for the second.
		Menu.won(1, 0);
		Menu.won(2, 0);
		MainMenuUI ui = Menu.open();
		OfferPack first = ui.offerPackManager.offerPacks[0];
		Assert.True(first.gameObject.activeInHierarchy);
		Assert.True(first.button.activeSelf);
		Assert.False(ui.offerPackManager.offerPacks[1].gameObject.activeSelf);
		Menu.tap(Menu.child(first.gameObject, "CloseButton"));
		Host.advance(0.5f);
		Assert.False(first.gameObject.activeInHierarchy);

		// Level 3 played: the kitchen offers the pack at the level end.
		bool offeredAfterLevel = false;
		FirstSession session = new FirstSession();
		// The callback runs in the kitchen at the level's end and records whether the kitchen's
		// own offer manager shows the first pack there.
		session.atLevelEnd = gm => offeredAfterLevel = gm.offerPackMAnager.offerPacks[0].gameObject.activeInHierarchy;
		// The restart comes before play so that FirstSession starts from the saved game and plays
		// level 3.
		Menu.restart();
		session.play();
		Assert.Equal(3, session.levelPlayed);
		Assert.True(offeredAfterLevel);

		// Sold: closed, and not offered again.
		ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		Menu.tap(Menu.child(ui.levelSelectionScreen, "HomeButton"));
		first = ui.offerPackManager.offerPacks[0];
		Menu.tap(first.button);
		InAppPurchases.completePurchaseForTest(GameConstants.offerPack1, ui.mainMenu.shop);
		Host.advance(0.5f);
		Assert.False(first.gameObject.activeSelf);
		// Reloading the menu checks that the sale was saved: neither the pack nor its button comes
		// back.
		first = Menu.reload().offerPackManager.offerPacks[0];
		Assert.False(first.gameObject.activeSelf);
		Assert.False(first.button.activeSelf);
	}

	[Fact]
	public void eachRewardedVideoPaysTheScreenThatAskedForItOnce()
	{
		MainMenuUI ui = Menu.open();
		ItemsEconomy economy = ItemsEconomy.instance;
		int videos = IronSource.Agent.rewardedShown;

		Menu.tap(Menu.child(ui.mainMenuScreen, "FreeCoinsButton"));
		// Each rewarded video pays its own screen: 10 coins from the menu, 100 from the shop
		// (making 110), and 5 gems from the map.
		Assert.Equal(10, economy.SET_GET_TOTAL_COINS_OF_GAME);

		Menu.tap(Menu.child(ui.mainMenuScreen.transform.parent.gameObject, "ShopButton"));
		Menu.tap(ui.mainMenu.shop.freeCoinsButton);
		Assert.Equal(110, economy.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal("110", ui.textForCoins.text);

		LevelManager map = Menu.map(ui);
		RewardedGems rewardedGems = Menu.child(map.gameObject, "RewardedGemsButton").GetComponent<RewardedGems>();
		Assert.Equal("+5", rewardedGems._rewardText.text);
		Menu.tap(rewardedGems.gameObject);
		Assert.Equal(5, economy.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal("5", ui.textForGems.text);
		// The rewarded gems button hides after paying, and it does not add coins.
		Assert.False(rewardedGems.gameObject.activeSelf);
		Assert.Equal(110, economy.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal(videos + 3, IronSource.Agent.rewardedShown);

		// At the level end the video doubles the level's coins.
		int before = 0, after = 0, earned = 0;
		string label = null;
		FirstSession session = new FirstSession();
		// At the level end the watch-video button is the parent of its label. Tapping it adds the
		// level's earned coins once more, so the total goes from before to before + earned.
		session.atLevelEnd = gm =>
		{
			GameComplete end = gm.gameComplete;
			label = end.watchVideoText[0].text;
			earned = gm.currentCoins;
			before = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
			Menu.tap(end.watchVideoText[0].transform.parent.gameObject);
			after = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
			Assert.False(end.watchVideoText[0].transform.parent.gameObject.activeSelf);
		};
		Menu.restart();
		session.play();
		Assert.Equal("2x Coins", label);
		Assert.Equal(before + earned, after);
		Assert.Equal(videos + 4, IronSource.Agent.rewardedShown);
	}

	[Fact]
	public void theProfileShowsThePlayedLevelAndAReachedAchievementPaysItsGemsOnce()
	{
		FirstSession session = new FirstSession();
		session.play();
		MainMenuUI ui = UnityEngine.Object.FindObjectOfType<MainMenuUI>();
		int gems = ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME;
		Menu.tap(Menu.child(ui.levelSelectionScreen, "HomeButton"));

		Menu.tap(Menu.child(ui.mainMenuScreen, "AchievementsButton"));
		Host.advance(0.6f);
		SetProfileValues profile = ui.achievementsDialogue.GetComponent<SetProfileValues>();
		// The profile counts customers served across the session that FirstSession just played.
		Assert.Equal(session.ordersServed.Count.ToString(), profile.customer_served.text);
		// Served a customer and got a key: two rewards ready.
		Assert.Equal("2", profile.notificationText.text);

		Menu.tap(Menu.child(ui.achievementsDialogue, "AchievementsTab"));
		Host.advance(0.6f);
		GameObject happyCustomer = profile.achievements[(int)AChievementNames.HAPPY_CUSTOMER_ACHIEVEMENT];
		GameObject incredibleServer = profile.achievements[(int)AChievementNames.INCREDIBLE_SERVER_ACHIEVEMENT];
		// Host.tap returns false when nothing takes the tap, so an achievement that has not been
		// reached has no live collect button.
		Assert.False(Host.tap(Menu.child(incredibleServer, "CollectButton")));
		Menu.tap(Menu.child(happyCustomer, "CollectButton"));
		// A second tap while the gems fly pays nothing more.
		Assert.False(Host.tap(Menu.child(happyCustomer, "CollectButton")));
		Host.advance(1.2f);
		// The reward is the first stage target of the first achievement, the one collected above.
		int reward = achievementManager.instance.data.achievements[0].stage_targets[0].reward;
		Assert.Equal(gems + reward, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.True(Menu.child(happyCustomer, "Done").activeSelf);
		Assert.False(Menu.child(happyCustomer, "CollectButton").activeSelf);
		Assert.Equal("1", profile.notificationText.text);

		// Collected is kept in the achievements file.
		achievementManager.instance.LoadAchievementsData();
		Assert.Equal(1, achievementManager.instance.data.achievements[0].collect_achive);
		Assert.Equal(0, achievementManager.instance.data.achievements[3].collect_achive);

		// The last of the four collects of "serve customers" ends it, and it is no longer counted.
		achievementManager.instance.data.achievements[3].no_collection = 1;
		PlayerPrefs.SetInt(GameConstants.achievementCounter + 3, 3);
		Menu.tap(Menu.child(ui.achievementsDialogue, "CloseButton"));
		Host.advance(0.6f);
		Menu.tap(Menu.child(ui.mainMenuScreen, "AchievementsButton"));
		Host.advance(0.6f);
		Assert.Equal("2", profile.notificationText.text);
		Menu.tap(Menu.child(profile.achievements[3], "CollectButton"));
		Host.advance(1.2f);
		Assert.True(Menu.child(profile.achievements[3], "Done").activeSelf);
		Assert.Equal("1", profile.notificationText.text);

		// Every row is named from the chosen pack: English, then Russian picked in the settings.
		System.Func<int, string> name = row => Menu.child(profile.achievements[row], "Name").GetComponent<Text>().text;
		Assert.Equal("Happy customer", name(0));
		Assert.StartsWith("Serve 1000 customers", name(3));
		Assert.All(Enumerable.Range(0, 13), row => Assert.DoesNotContain("Localized text not found", name(row)));
		Menu.tap(Menu.child(ui.achievementsDialogue, "CloseButton"));
		Host.advance(0.6f);
		Menu.tap(Menu.child(ui.mainMenuScreen, "SettingsButton"));
		Host.advance(0.4f);
		Menu.tap(Menu.child(ui.settingsButtons, "LanguageButton"));
		// Picking Russian in the settings renames the rows the next time the profile opens.
		Menu.tap(Menu.child(ui.Objectsforchqange[3], "Language_russia"));
		Host.advance(0.2f);
		Menu.tap(Menu.child(ui.mainMenuScreen, "AchievementsButton"));
		Host.advance(0.6f);
		Assert.Equal("Довольный клиент", name(0));
		Assert.All(Enumerable.Range(0, 13), row => Assert.DoesNotContain("Localized text not found", name(row)));
	}

	[Fact]
	public void playGamesSignsInShowsBothLeaderboardsSignsOutAndGetsTheLevelScore()
	{
		MainMenuUI ui = Menu.open();
		GameObject dialogue = ui.gamecenterDialogue;
		Menu.tap(Menu.child(ui.mainMenuScreen, "GameCenterButton"));
		Assert.True(dialogue.activeInHierarchy);
		Menu.tap(Menu.child(dialogue, "SignInButton"));
		Host.advance(1f);
		Assert.True(GoogleGameCenter.isSignedIn());
		Assert.False(dialogue.activeInHierarchy);

		Menu.tap(Menu.child(ui.mainMenuScreen, "GameCenterButton"));
		Menu.tap(Menu.child(dialogue, "CoinsLeaderBoardButton"));
		Menu.tap(Menu.child(dialogue, "GemsLeaderBoardButton"));
		Assert.Equal(new[] { GameConstants.coinsLeaderBoard, GameConstants.gemsLeaderBoard }, GoogleGameCenter.leaderboardsShown);
		Menu.tap(Menu.child(dialogue, "SignOutButton"));
		Assert.False(GoogleGameCenter.isSignedIn());

		// Signed in again, a level played: its coins go to the coins leaderboard.
		Host.advance(1f);
		Menu.tap(Menu.child(ui.mainMenuScreen, "GameCenterButton"));
		Menu.tap(Menu.child(dialogue, "SignInButton"));
		// The sign-in has to survive the restart, because the level played afterwards reports its
		// coins as the coins leaderboard score.
		Menu.restart();
		FirstSession session = new FirstSession();
		session.play();
		Assert.Equal(session.coinsEarnedInLevel, GoogleGameCenter.scores[GameConstants.coinsLeaderBoard]);
	}
}
