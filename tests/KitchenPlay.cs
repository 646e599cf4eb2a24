using System;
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
