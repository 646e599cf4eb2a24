using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kitchen 4, the scene "GamePlay Dubai" that MainMenuUI.loadScene loads for gpNumber 4 (levels
/// 121 on): shawarma (bread and meat on their stoves, its sauce, fries from the box or cut into
/// the fries plates), mandi (rice and meat, its salad and sauce), the hummus maker and its
/// holders, the Turkish tea machine (the coffee machine TurkishTeaUpgrade upgrades) and its cups.
/// </summary>
public static partial class Scenes
{
	public const string gamePlayDubai = "GamePlay Dubai";

	/// <summary>The names the kitchen-4 items carry (the ingredient ids of ItemsEconomy's orders).</summary>
	public static class Kitchen4Names
	{
		public const string shawarmaBread = "ShawarmaBread";
		public const string shawarmaMeat = "ShawarmaMeat";
		public const string shawarmaPlate = "ShawarmaPlate";
		public const string shawarmaSauce = "ShawarmaSauce";
		public const string shawarmaFries = "ShawarmaFries";
		public const string mandiRice = "MandiRice";
		public const string mandiMeat = "MandiMeat";
		public const string mandiPlate = "MandiPlate";
		public const string mandiSalad = "MandiSalad";
		public const string mandiSauce = "MandiSauce";
	}

	/// <summary>
	/// The hand's steps on level 121: the source of each order's dish when it shows (the first
	/// customer asks for shawarma), then for shawarma ("A1_3") the cooked bread on its stove, the
	/// meat once the bread is on the plate, the cooked meat and the plate; the same for mandi
	/// ("B1_3"); a hummus on its holder ("D1_2_Click").
	/// </summary>
	public static readonly string[] kitchen4TutorialStepIds =
	{
		"Shawarma:ShawarmaBread+ShawarmaMeat", "Mandi:MandiRice+MandiMeat", "Hummus", "Coffee",
		"A1_3", "A1_3", "A1_3", "A1_3", "B1_3", "B1_3", "B1_3", "B1_3", "D1_2_Click"
	};

	/// <summary>The kitchen-4 objects a player taps, as the builder made them.</summary>
	public class Kitchen4
	{
		public ShawarmaBread shawarmaBread;
		public ShawarmaMeat shawarmaMeat;
		public ShawarmaStove[] shawarmaStoves;
		public ShawarmaMachineStove[] shawarmaMachineStoves;
		public ShawarmaPlate[] shawarmaPlates;
		public AdOn1_4 shawarmaSauce;
		public AdOn3_4 friesBox;
		public AdOn4_5 friesCutter;
		public FriesPlate[] friesPlates;
		public MandiRice mandiRice;
		public MandiMeat mandiMeat;
		public RiceCookerStove[] riceCookers;
		public MandiMeatStove[] mandiMeatStoves;
		public MandiPlate[] mandiPlates;
		public AdOn2_4 mandiSalad;
		public AdOn4_4 mandiSauce;
		public HummusMaking hummusMaker;
		public HummusHolder[] hummusHolders;
		public CoffeeMachine teaMachine;
		public CoffeeHolder[] teaHolders;
		public CupCakes cupCakes;
	}

	public static void buildGamePlayDubai()
	{
		Tutorial tutorial;
		Transform trash;
		GameManager gm = buildKitchenScene(4, out tutorial, out trash);
		Kitchen4 k = buildKitchen4(gm, gm.gplays[4], trash);
		tutorial.stepIds = kitchen4TutorialStepIds;
		tutorial.stepTargets = new[]
		{
			k.shawarmaBread.gameObject, k.mandiRice.gameObject, k.hummusMaker.gameObject, k.teaHolders[0].gameObject,
			k.shawarmaStoves[0].gameObject, k.shawarmaMeat.gameObject, k.shawarmaMachineStoves[0].gameObject, k.shawarmaPlates[0].gameObject,
			k.riceCookers[0].gameObject, k.mandiMeat.gameObject, k.mandiMeatStoves[0].gameObject, k.mandiPlates[0].gameObject,
			k.hummusHolders[0].gameObject
		};
		tutorial.transform.SetAsLastSibling();
	}

	/// <summary>
	/// Kitchen 4 under gm.gplays[4]. The first stove, plate and holder of each line come unlocked;
	/// the others open through upgrades.
	/// </summary>
	public static Kitchen4 buildKitchen4(GameManager gm, GameObject kitchen, Transform trash)
	{
		Kitchen4 k = new Kitchen4();

		kitchenManagers(gm, kitchen);
		StoveManager stoves = gm.stoveManager;
		CookingItemManager cooking = gm.cookingItemManager;
		PlateManager plates = gm.plateManager;
		VegitableManager vegitables = gm.vegitableManager;
		SauceManager sauces = gm.sauceManager;
		SweetManager sweets = obj<SweetManager>("SweetManager", kitchen);
		gm.sweetManager = sweets;
		sweets.gameManager = gm;
		IndianDishesHolderManager dishes = dishesHolderManagers(gm, kitchen, trash);

		// Shawarma: bread on its stove, meat on the machine, both tapped onto one plate.
		k.shawarmaBread = cookingItem<ShawarmaBread>("ShawarmaBread", kitchen, cooking, trash, Kitchen4Names.shawarmaBread, -700f, -500f);
		k.shawarmaBread.gameObject.tag = "shawarmaBread";
		k.shawarmaMeat = cookingItem<ShawarmaMeat>("ShawarmaMeat", kitchen, cooking, trash, Kitchen4Names.shawarmaMeat, -400f, -500f);
		k.shawarmaMeat.gameObject.tag = "shawarmaMeat";
		k.shawarmaStoves = array(3, i =>
		{
			ShawarmaStove stove = stove<ShawarmaStove>("ShawarmaStove" + i, kitchen, stoves, i, -800f + 100f * i, -300f);
			stove.byDefaultSmoke = off(make("DefaultSmoke", stove.gameObject));
			// The last burnt frame is index 9.
			stove.cookToBurnAnimation = array(10, f => new Sprite());
			return stove;
		});
		stoves.shawarmaStoves = k.shawarmaStoves;
		k.shawarmaMachineStoves = array(3, i =>
		{
			ShawarmaMachineStove stove = stove<ShawarmaMachineStove>("ShawarmaMachineStove" + i, kitchen, stoves, i, -500f + 100f * i, -300f);
			// The meat cone, hidden when its meat goes onto a plate.
			image("Cone", stove.gameObject).transform.SetAsFirstSibling();
			stove.byDefaultSmoke = off(make("DefaultSmoke", stove.gameObject));
			return stove;
		});
		stoves.shawarmaMachineStoves = k.shawarmaMachineStoves;
		k.shawarmaPlates = array(3, i => plate<ShawarmaPlate>("ShawarmaPlate" + i, kitchen, plates, trash, i, Kitchen4Names.shawarmaPlate, -700f + 150f * i, -100f));
		plates.shawarmaPlates = k.shawarmaPlates;
		k.shawarmaSauce = sweet<AdOn1_4>("ShawarmaSauce", kitchen, sweets, Kitchen4Names.shawarmaSauce, -750f, 50f);
		// The box and the cutter are both "ShawarmaFries": one unlock (ItemsEconomy's index 17)
		// shows both.
		k.friesBox = sweet<AdOn3_4>("ShawarmaFries", kitchen, sweets, Kitchen4Names.shawarmaFries, -600f, 50f);
		k.friesBox.gameObject.tag = "adon3_4";
		k.friesCutter = topping<AdOn4_5>("ShawarmaFries", kitchen, vegitables, Kitchen4Names.shawarmaFries, -450f, 50f);
		image("CuttingBoard", k.friesCutter.gameObject);
		// Fries plates stand in the open: the cutter shows or hides them, upgrades take their locks off.
		k.friesPlates = array(3, i =>
		{
			FriesPlate plate = plate<FriesPlate>("FriesPlate" + i, kitchen, plates, trash, i, Kitchen4Names.shawarmaFries, -450f + 80f * i, 150f);
			plate.transform.parent.gameObject.SetActive(true);
			return plate;
		});
		plates.friesPlates = k.friesPlates;
		k.friesCutter.onionPlatesForUnlock = k.friesPlates.Select(p => p.transform.parent.gameObject).ToArray();

		// Mandi: rice in the cooker, meat on its stove, both tapped onto one plate.
		k.mandiRice = cookingItem<MandiRice>("MandiRice", kitchen, cooking, trash, Kitchen4Names.mandiRice, 100f, -500f);
		k.mandiRice.gameObject.tag = "mandiRice";
		k.mandiMeat = cookingItem<MandiMeat>("MandiMeat", kitchen, cooking, trash, Kitchen4Names.mandiMeat, 400f, -500f);
		k.mandiMeat.gameObject.tag = "mandiMeat";
		k.riceCookers = array(3, i =>
		{
			RiceCookerStove stove = stove<RiceCookerStove>("RiceCooker" + i, kitchen, stoves, i, 0f + 100f * i, -300f);
			stove.cover = image("Cover", stove.gameObject).gameObject;
			return stove;
		});
		stoves.riceCookerStove = k.riceCookers;
		k.mandiMeatStoves = array(3, i => stove<MandiMeatStove>("MandiMeatStove" + i, kitchen, stoves, i, 300f + 100f * i, -300f));
		stoves.mandiMeatStove = k.mandiMeatStoves;
		k.mandiPlates = array(3, i => plate<MandiPlate>("MandiPlate" + i, kitchen, plates, trash, i, Kitchen4Names.mandiPlate, 100f + 150f * i, -100f));
		plates.mandiPlates = k.mandiPlates;
		k.mandiSalad = topping<AdOn2_4>("MandiSalad", kitchen, vegitables, Kitchen4Names.mandiSalad, 150f, 50f);
		k.mandiSauce = sauce<AdOn4_4>("MandiSauce", kitchen, sauces, Kitchen4Names.mandiSauce, 300f, 50f);

		cooking.cookingItems = new CookingItem[] { k.shawarmaBread, k.shawarmaMeat, k.mandiRice, k.mandiMeat };
		vegitables.vegitables = new Vegitables[] { k.friesCutter, k.mandiSalad };
		sauces.sauces = new Sauce[] { k.mandiSauce };
		sweets.sweets = new Sweets[] { k.shawarmaSauce, k.friesBox };

		// Hummus maker: a tap makes hummus, which waits on the holders to be tapped for serving.
		HummusMaking maker = add<HummusMaking>(make("HummusMaker", kitchen, typeof(Image)));
		k.hummusMaker = maker;
		gm.hummuseMaker = maker;
		dishes.hummus = maker;
		maker.transform.localPosition = new Vector3(700f, -400f, 0f);
		maker.indianDishesHolderManager = dishes;
		maker.isClickable = true;
		maker.timer = timer(maker.gameObject);
		Hummus hummus = add<Hummus>(off(make("Hummus", maker.gameObject, typeof(Image))));
		hummus.gameManager = gm;
		hummus.hummusMaking = maker;
		hummus.isClickable = true;
		maker.hummus = hummus.gameObject;
		dishes.hummusInts = hummus;
		k.hummusHolders = array(3, i =>
		{
			HummusHolder holder = obj<HummusHolder>("HummusHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(600f + 100f * i, -200f, 0f);
			holder.indianDishesHolderManager = dishes;
			holder.movePosition = point("HummusWay" + i, kitchen, 600f + 100f * i, -300f);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.scaleOfItem = 1f;
			holder.timeToReach = 0.3f;
			return holder;
		});
		dishes.hummusHolder = k.hummusHolders;
		// The holders the maker's upgrades add (upgradeHummusMakingCount) open half a second in.
		UnlockHummasHolder unlockHolders = obj<UnlockHummasHolder>("UnlockHummusHolders", kitchen);
		unlockHolders.hummerHolderOnTable = k.hummusHolders.Select(h => h.gameObject).ToArray();

		// Turkish tea: the coffee machine brews on its own from the start; the cups wait on holders.
		k.teaMachine = coffeeMachine(dishes, kitchen, new Vector3(400f, 300f, 0f));
		k.teaHolders = array(3, i =>
		{
			CoffeeHolder holder = obj<CoffeeHolder>("TeaHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(300f + 120f * i, 450f, 0f);
			holder.indianDishesHolderManager = dishes;
			holder.movePosition = point("TeaWay" + i, kitchen, 300f + 120f * i, 400f);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.timeToReach = 0.3f;
			return holder;
		});
		dishes.holder_Coffee = k.teaHolders;

		k.cupCakes = cupCakes(gm, kitchen);

		// The add-ons a level unlocks, at ItemsEconomy's unlockItemNumbers indexes 16-19 (the
		// indexes before them belong to the other kitchens).
		gm.unlockItemsbyLevel = new GameObject[20];
		gm.unlockItemsbyLevel[16] = k.shawarmaSauce.gameObject;
		gm.unlockItemsbyLevel[17] = k.friesCutter.gameObject;
		gm.unlockItemsbyLevel[18] = k.mandiSalad.gameObject;
		gm.unlockItemsbyLevel[19] = k.mandiSauce.gameObject;
		return k;
	}

	/// <summary>The coffee machine with the cup it pours (a template, copied for each cup).</summary>
	static CoffeeMachine coffeeMachine(IndianDishesHolderManager dishes, GameObject kitchen, Vector3 position)
	{
		CoffeeMachine machine = add<CoffeeMachine>(make("CoffeeMachine", kitchen, typeof(Image)));
		dishes.sugerCoffeeMachine = machine;
		machine.transform.localPosition = position;
		machine.indianDishesHolderManager = dishes;
		machine.timer = timer(machine.gameObject);
		CoffeeCup cup = add<CoffeeCup>(off(make("CoffeeCup", machine.gameObject, typeof(Image))));
		cup.indianDishesHolderManager = dishes;
		cup.coffeeMachine = machine;
		cup.isClickable = true;
		cup.isDrink = true;
		machine.CoffeeCup = cup.gameObject;
		dishes.coffeeCup = cup;
		return machine;
	}
}
