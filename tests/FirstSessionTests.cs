using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// Jobs 1-3, 8, 20, 21, 26 and 30 in one go: the example's first session, played through taps and
// frames on the example's scenes, from a fresh install to the level map after Home; then a second
// session from the saved game.
public class FirstSessionTests
{
	public FirstSessionTests()
	{
		Host.reset();
		// A first launch: the save folder does not exist yet.
		string folder = Path.Combine(Path.GetTempPath(), "FirstSessionTests");
		if (Directory.Exists(folder)) Directory.Delete(folder, true);
		Application.persistentDataPath = folder;
		PlayerPrefs.DeleteAll();
		Consent.firstRunOnly = true;
	}

	[Fact]
	public void firstSessionWinsLevelOnePaysItsOrdersAndOpensLevelTwo()
	{
		FirstSession session = new FirstSession();
		session.play();

		Assert.True(session.askedLanguage);
		Assert.True(session.askedConsent);
		Assert.Equal(1, session.levelPlayed);
		Assert.True(session.levelWon);
		Assert.Equal(ItemsEconomy.instance.totalCustomerOfLevel, session.ordersServed.Count);
		int paid = 0;
		foreach (string order in session.ordersServed)
		{
			foreach (string name in FirstSession.namesOf(order))
			{
				paid += priceOf(name);
			}
		}
		Assert.Equal(paid, session.coinsEarnedInLevel);
		// The wallet gets the level's coins and the combo bonus; the first win adds 2 gems.
		Assert.Equal(session.coinsEarnedInLevel + session.comboCoins, ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME);
		Assert.Equal(2, ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME);
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + GameConstants.subLevels + 1));
		Assert.Equal(1, PlayerPrefs.GetInt(GameConstants.levelNumber + 2));
		Assert.Equal(2, session.levelOpenAfterwards);
	}

	[Fact]
	public void secondSessionStartsFromTheSavedGame()
	{
		new FirstSession().play();
		int coins = ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME;
		Host.reset();
		Consent.firstRunOnly = true;

		FirstSession second = new FirstSession();
		second.play();

		Assert.False(second.askedLanguage);
		Assert.False(second.askedConsent);
		Assert.Equal(2, second.levelPlayed);
		Assert.Equal(coins, second.coinsBeforeLevel);
		Assert.Equal(3, second.levelOpenAfterwards);
	}

	static int priceOf(string name)
	{
		ItemsEconomy economy = ItemsEconomy.instance;
		Dictionary<string, int> prices = new Dictionary<string, int>
		{
			{ "PattyPlate", 0 }, { "FishPlate", 0 },
			{ "Patty", economy.PRICE_OF_PATTY }, { "V-T", economy.PRICE_OF_PATTY_BUN },
			{ "Fish", economy.PRICE_OF_FISH }, { "V-P", economy.PRICE_OF_HOT_DOG },
			{ "Tomato", economy.PRICE_OF_VEGITABLE_TOMATO_SALAD }, { "Lettuce", economy.PRICE_OF_VEGITABLE_LETTUCE_SALAD },
			{ "Ketchup", economy.PRICE_OF_KITCHUP }, { "Sauce", economy.PRICE_OF_SAUCE },
			{ "Juice", economy.PRICE_OF_COLD_DRINK }, { "Cake", economy.PRICE_OF_CAKE }
		};
		return prices[name];
	}
}
