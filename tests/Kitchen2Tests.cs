/*
 * Plays kitchen-2 levels and one kitchen-3 level through the static KitchenPlay helpers. It checks
 * each line from cooking to serving, the tutorial hand, two upgrades, and the discarding of
 * toppings that have nowhere to go. The full-level test serves one order at a time. It picks the
 * first waiting customer's first real order, lets serve cook, top and tap it, then waits until
 * that customer's count of the order drops. serve blocks through waitFor, so each order is
 * finished before the next is chosen, and priceOf turns the served names into the expected coins.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static KitchenPlay;

// Job 23: the poori with bhaji, dosa, gol gappy and lassi lines of kitchen 2 (gpNumber 2, levels
// 41-80, scene "GamePlay") and the jalaibi line of kitchen 3 ("GamePlay Little Inida"), each from a
// level chosen on the map: cooked, plated, topped and served.
public class Kitchen2Tests
{
	/// <summary>
	/// This runs before every test, as xUnit builds a new instance for each Fact.
	/// </summary>
	public Kitchen2Tests()
	{
		returningPlayerOnMenu("Kitchen2Tests");
	}

	[Fact]
	public void aLevelOfKitchenTwoServesEveryLineWithItsToppingsAndIsWon()
	{
		GameManager gm = startLevel(60);
		Assert.Equal(2, gm.gpNumber);
		Assert.True(gm.gplays[2].activeSelf);

		List<string> served = new List<string>();
		GameComplete end = gm.gameComplete;
		// Counts only frames with no order to serve. The limit of 30 * 120 allows about two
		// minutes at 30 frames a second.
		int idleFrames = 0;
		while (!end.levelCompleteDialogue.activeInHierarchy && !end.levelFailDialogue.activeInHierarchy && !gm.warningDialogue.activeInHierarchy)
		{
			Customer customer = gm.customerManager.customerOnTableList.FirstOrDefault(c => c.isWaiting && c.orderID.Any(id => id != "Garbage_Customer"));
			if (customer == null)
			{
				Assert.True(++idleFrames < 30 * 120, "the level did not end");
				Host.frame();
				continue;
			}
			string order = customer.orderID.First(id => id != "Garbage_Customer");
			// A customer may ask for the same id more than once, so success means the count drops,
			// not that the id disappears.
			int asked = customer.orderID.Count(id => id == order);
			serve(gm, order);
			waitFor(() => customer.orderID.Count(id => id == order) < asked);
			served.Add(order);
		}
		waitFor(() => end.levelCompleteDialogue.activeInHierarchy || end.levelFailDialogue.activeInHierarchy);

		Assert.True(end.levelCompleteDialogue.activeInHierarchy);
		foreach (string name in new[] { "GolGappy", "Lassi", "Dosa", "DosaSalad", "DosaSauce", "Poori", "Bhaji", "PooriSauce", "PooriSalad" })
		{
			Assert.Contains(served, order => FirstSession.namesOf(order).Contains(name));
		}
		// The coins must equal the summed prices of every served name; plate names are priced at
		// 0.
		Assert.Equal(served.Sum(order => FirstSession.namesOf(order).Sum(name => priceOf(name))), gm.currentCoins);
	}

	[Fact]
	public void theTutorialLevelLeadsTheHandThroughDosaPooriWithBhajiAndGolGappy()
	{
		GameManager gm = startLevel(41);
		Tutorial tutorial = Tutorial.instance;
		GameObject dosa = source<Dosa>(gm), poori = source<Poori>(gm), bhaji = source<Bhaji>(gm);
		IndianDishesHolderManager dishes = gm.indianDishesHolderManager;

		handOn(dosa);
		// Exactly one customer is waiting when the hand first shows.
		Assert.Single(gm.customerManager.customerOnTableList, c => c.isWaiting);
		tap(dosa);
		Assert.False(tutorial.hand.activeSelf);
		handOn(gm.stoveManager.dosaStoves[0].gameObject);
		tap(gm.stoveManager.dosaStoves[0].itemOnStove);
		handOn(gm.plateManager.dosaPlates[0].gameObject);
		tap(gm.plateManager.dosaPlates[0].gameObject);

		handOn(poori);
		tap(poori);
		handOn(gm.stoveManager.pooriStoves[0].gameObject);
		tap(gm.stoveManager.pooriStoves[0].itemOnStove);
		handOn(bhaji);
		tap(bhaji);
		handOn(gm.stoveManager.bhajiStoves[0].gameObject);
		tap(gm.stoveManager.bhajiStoves[0].itemOnStove);
		handOn(gm.plateManager.pooriPlates[0].gameObject);
		tap(gm.plateManager.pooriPlates[0].gameObject);

		handOn(dishes.golGappyMaker.gameObject);
		tap(dishes.golGappyMaker.gameObject);
		handOn(dishes.golGappyHolders[0].gameObject);
	}

	[Fact]
	public void upgradesBoughtOnTheMapMakeTheDosaStoveFasterAndThePooriSaucePayMore()
	{
		// Gives enough coins for both purchases; the remaining coins are not checked here.
		ItemsEconomy.instance.SET_GET_TOTAL_COINS_OF_GAME = 20000;
		Level stone = stoneOnMap(55);
		tap(FirstSession.child(stone.levelManager.gameObject, "UpgradesButton"));
		Host.frame();
		buy("DosaStoveUpgrade");
		buy("PooriSauceUpgrade");
		Assert.Equal(6, ItemsEconomy.instance.TIMER_OF_COOKING_DOSA_STOVE);
		Assert.Equal(9, ItemsEconomy.instance.PRICE_OF_POORI_SAUCE);

		GameManager gm = play(stone);
		// The dosa stove upgrade also unlocks stove index 1.
		Assert.False(gm.stoveManager.dosaStoves[1].isLocked);
		tap(source<Dosa>(gm));
		DosaStove stove = gm.stoveManager.dosaStoves[0];
		// The raw frames take 1.5 s before the timer runs.
		Host.advance(1.5f + 5.5f);
		Assert.False(stove.itemOnStove.GetComponent<Dosa>().isCooked);
		Host.advance(1f);
		Assert.True(stove.itemOnStove.GetComponent<Dosa>().isCooked);

		PooriPlate plate = gm.plateManager.pooriPlates[0];
		cookAndPlate<Poori>(gm);
		cookAndPlate<Bhaji>(gm);
		tap(topping<AdOn2_2>(gm));
		Host.advance(0.5f);
		Assert.Equal("Poori:PooriPlate+Poori+Bhaji+PooriSauce", plate.idOfProduct);
		// The bought sauce price of 9 goes straight into the plate's serving price.
		Assert.Equal(ItemsEconomy.instance.PRICE_OF_POORI + ItemsEconomy.instance.PRICE_OF_BHAJI + 9, plate.PRICE_OF_SERVING_ITEM);
	}

	[Fact]
	public void aToppingTappedWithNoPlateThatCanTakeItIsThrownAwayAndNoPlateChanges()
	{
		GameManager gm = startLevel(52);
		DosaPlate dosaPlate = gm.plateManager.dosaPlates[0];
		PooriPlate pooriPlate = gm.plateManager.pooriPlates[0];

		// No dosa plated yet: salad and sauce have nowhere to go.
		tap(topping<AdOn1_2>(gm));
		tap(topping<AdOn3_2>(gm));
		// A poori without its bhaji takes no sauce.
		cookAndPlate<Poori>(gm);
		tap(topping<AdOn2_2>(gm));
		Host.advance(0.5f);

		Assert.Empty(dosaPlate.orderNames);
		Assert.Equal(0, dosaPlate.parentOfItems.childCount);
		// The poori stays on its plate, and the sauce did not join it.
		Assert.Equal(new[] { "PooriPlate", "Poori" }, pooriPlate.orderNames);
		Assert.Equal(1, pooriPlate.parentOfItems.childCount);
		// Each topping keeps only its unlock particles: the tapped copies are gone.
		Assert.Equal(1, topping<AdOn1_2>(gm).transform.childCount);
		Assert.Equal(1, topping<AdOn3_2>(gm).transform.childCount);
		Assert.Equal(1, topping<AdOn2_2>(gm).transform.childCount);

		// A second dosa sauce on a sauced plate is thrown away too.
		cookAndPlate<Dosa>(gm);
		tap(topping<AdOn3_2>(gm));
		tap(topping<AdOn3_2>(gm));
		Host.advance(0.5f);
		Assert.Equal(new[] { "DosaPlate", "Dosa", "DosaSauce" }, dosaPlate.orderNames);
	}

	[Fact]
	public void aJalaibiGoesIntoASheeraBowlThenOntoItsPlateWithKheerAndGulabJamanInKitchenThree()
	{
		GameManager gm = startLevel(90);
		Assert.Equal(3, gm.gpNumber);
		string order = "Jalaibi:JalaibiPlate+Jalaibi+Kheer+GulabJaman";
		// Waits for a customer who asks for exactly this order, so the plate built below can be
		// served to them.
		waitFor(() => gm.customerManager.customerOnTableList.Any(c => c.isWaiting && c.orderID.Contains(order)));
		Customer customer = gm.customerManager.customerOnTableList.First(c => c.orderID.Contains(order));
		SheeraPlate bowl = gm.plateManager.sheeraPlates[0];
		JalaibiPlate plate = gm.plateManager.jalaibiPlates[0];

		// The cooked jalaibi lands in the sheera bowl first, not on its plate.
		cookAndPlate<Jalaibi>(gm);
		Assert.True(bowl.isMainItemPlaced);
		Assert.False(plate.isMainItemPlaced);
		// Tapping the bowl empties it; the jalaibi plate then takes the two sweets.
		tap(bowl.gameObject);
		Assert.False(bowl.isMainItemPlaced);
		tap(gm.sweetManager.sweets.First(s => s is AdOn1_3).gameObject);
		tap(gm.sweetManager.sweets.First(s => s is AdOn3_3).gameObject);
		Host.advance(0.5f);
		Assert.Equal(order, plate.idOfProduct);
		int price = plate.PRICE_OF_SERVING_ITEM;
		Assert.Equal(ItemsEconomy.instance.PRICE_OF_JALAIBI + ItemsEconomy.instance.PRICE_OF_KHEER + ItemsEconomy.instance.PRICE_OF_GULAB_JAMAN, price);

		tap(plate.gameObject);
		// Serving removes the order at once, and after 0.5 s the customer's reward equals the
		// plate's price.
		Assert.DoesNotContain(order, customer.orderID);
		Host.advance(0.5f);
		Assert.Equal(price, customer.rewardOfItems);
	}

	/// <summary>
	/// Finds the upgrade by its runtime type name, confirms it with OkButton, and runs 0.5 s so the
	/// purchase settles.
	/// </summary>
	void buy(string upgrade)
	{
		UpgradeItemsManager upgrades = UnityEngine.Object.FindObjectOfType<UpgradeItemsManager>();
		tap(upgrades.upgradeItems.First(u => u.GetType().Name == upgrade).gameObject);
		tap(FirstSession.child(upgrades.unlockItemDialogue, "OkButton"));
		Host.advance(0.5f);
	}

	/// <summary>Makes one order as a player would and taps it to serve.</summary>
	void serve(GameManager gm, string order)
	{
		IndianDishesHolderManager dishes = gm.indianDishesHolderManager;
		if (order == ProductsGame.instance.golGappy_ID())
		{
			GolGappyHolder holder = null;
			// A gol gappy can be served only when its Image takes raycasts. The maker is started
			// only if none is ready and it is idle.
			Func<GolGappyHolder> ready = () => dishes.golGappyHolders.FirstOrDefault(h => h.gollGappyOnPlace != null && h.gollGappyOnPlace.GetComponent<Image>().raycastTarget);
			if (ready() == null && !dishes.golGappyMaker.isWorking)
			{
				tap(dishes.golGappyMaker.gameObject);
			}
			// The lambda assigns holder as it tests, so after the wait holder is the ready one.
			waitFor(() => (holder = ready()) != null);
			tap(holder.gollGappyOnPlace);
			return;
		}
		if (order == ProductsGame.instance.glass_Lassi_ID())
		{
			GlassHolder_Lassi holder = null;
			// The test never starts a lassi; it only waits for a glass on a holder that has not
			// been sent yet.
			waitFor(() => (holder = dishes.glassHolder_Lassi.FirstOrDefault(h => h.glassOnPlace != null && !h.glassOnPlace.GetComponent<Glass_Lassi>().isSentToCustomer)) != null);
			tap(holder.glassOnPlace);
			return;
		}
		// Any order starting with "Dosa" uses the dosa plate; all others use the poori plate.
		Plate plate = order.StartsWith("Dosa") ? (Plate)gm.plateManager.dosaPlates[0] : gm.plateManager.pooriPlates[0];
		OnionPlate onions = gm.plateManager.onionPlates[0];
		waitFor(() => plate.gameObject.activeInHierarchy && !plate.isMainItemPlaced);
		string[] names = FirstSession.namesOf(order);
		if (names.Contains("PooriSalad") && !onions.isMainItemPlaced)
		{
			// The onion is cut while the poori fries.
			tap(topping<AdOn4_2>(gm));
		}
		if (names.Contains("Bhaji"))
		{
			// Both fry at once; the poori goes on the plate first.
			tap(source<Poori>(gm));
			tap(source<Bhaji>(gm));
			tap(cooked<Poori>(gm).gameObject);
			tap(cooked<Bhaji>(gm).gameObject);
		}
		else
		{
			cookAndPlate<Dosa>(gm);
		}
		// Cooking already placed the plate and main item, plus the bhaji, so 2 or 3 names are
		// skipped. For example, "Poori:PooriPlate+Poori+Bhaji+PooriSauce" leaves only "PooriSauce"
		// to tap.
		foreach (string name in names.Skip(names.Contains("Bhaji") ? 3 : 2))
		{
			if (name == "PooriSalad")
			{
				// The poori salad is taken from the onion plate once the cut onion is on it.
				waitFor(() => onions.isMainItemPlaced);
				tap(onions.gameObject);
			}
			else
			{
				tap(gm.vegitableManager.vegitables.Concat<TappingItems>(gm.sauceManager.sauces).First(t => t.nameOfItem == name).gameObject);
			}
			// Waiting 0.2 s between toppings lets each land before the next tap.
			Host.advance(0.2f);
		}
		// Serves only once the id matches the order exactly, with toppings in order.
		waitFor(() => plate.idOfProduct == order);
		tap(plate.gameObject);
	}

	/// <summary>
	/// A name missing from this table throws KeyNotFoundException and fails the test.
	/// </summary>
	static int priceOf(string name)
	{
		ItemsEconomy e = ItemsEconomy.instance;
		Dictionary<string, int> prices = new Dictionary<string, int>
		{
			{ "DosaPlate", 0 }, { "PooriPlate", 0 }, { "Dosa", e.PRICE_OF_DOSA }, { "DosaSalad", e.PRICE_OF_DOSA_SALAD },
			{ "DosaSauce", e.PRICE_OF_DOSA_SAUCE }, { "Poori", e.PRICE_OF_POORI }, { "Bhaji", e.PRICE_OF_BHAJI },
			{ "PooriSauce", e.PRICE_OF_POORI_SAUCE }, { "PooriSalad", e.PRICE_OF_POORI_SALAD },
			{ "GolGappy", e.PRICE_OF_GOL_GAPPY }, { "Lassi", e.PRICE_OF_LASSI_GLASS }
		};
		return prices[name];
	}
}
