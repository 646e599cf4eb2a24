using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kitchen 1 of the scene "GamePlay" (gpNumber 1, levels 21-40): shashlik with its onion salad and
/// BBQ sauce, chinese rice with its sauce and salad, the pie maker and its holders, the soda
/// machines and their glass holders, and the cupcakes.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The names the kitchen-1 items carry (the ingredient ids of ItemsEconomy's orders).
	/// </summary>
	public static class Kitchen1Names
	{
		public const string shashlik = "Shashlik";
		public const string shashlikPlate = "ShashlikPlate";
		public const string onionSalad = "OnionSalad";
		public const string bbqSauce = "BBQSauce";
		public const string chiniesRice = "ChiniesRice";
		public const string chiniesRicePlate = "ChiniesRicePlate";
		public const string riceSauce = "RiceSauce";
		public const string riceSalad = "RiceSalad";
	}

	/// <summary>
	/// The hand's steps on level 21: the source of an order's dish when it shows (the first
	/// customer asks for shashlik), then the cooked shashlik on its stove and the plate it lands on
	/// ("A1_0" from ShashlikStove, then from ShashlikPlate), the same for rice ("B1_0"), and the pie
	/// on its holder ("C1_0_Click").
	/// </summary>
	public static readonly string[] kitchen1TutorialStepIds =
	{
		"Shashlik:ShashlikPlate+Shashlik", "ChiniesRice:ChiniesRicePlate+ChiniesRice", "Pie",
		"A1_0", "A1_0", "B1_0", "B1_0", "C1_0_Click"
	};

	/// <summary>
	/// Kitchen 1 under gm.gplays[1]. The first stove, plate and holder of each line come unlocked;
	/// the others open through upgrades.
	/// </summary>
	public static void buildKitchen1(GameManager gm, Tutorial tutorial, GameObject kitchen, Transform trash)
	{
		kitchenManagers(gm, kitchen);
		StoveManager stoves = gm.stoveManager;
		CookingItemManager cooking = gm.cookingItemManager;
		PlateManager plates = gm.plateManager;
		VegitableManager vegitables = gm.vegitableManager;
		SauceManager sauces = gm.sauceManager;

		// Shashlik: grilled, tapped onto its plate, then onion salad and BBQ sauce.
		Shashlik shashlik = cookingItem<Shashlik>("Shashlik", kitchen, cooking, trash, Kitchen1Names.shashlik, -400f, -500f);
		ShashlikStove[] shashlikStoves = array(3, i => stove<ShashlikStove>("ShashlikStove" + i, kitchen, stoves, i, -400f + 150f * i, -300f));
		stoves.shashlikStove = shashlikStoves;
		ShashlikPlate[] shashlikPlates = array(3, i => plate<ShashlikPlate>("ShashlikPlate" + i, kitchen, plates, trash, i, Kitchen1Names.shashlikPlate, -400f + 150f * i, -100f));
		plates.shashlikPlates = shashlikPlates;
		AdOn1_1 onionSalad = topping<AdOn1_1>("OnionSalad", kitchen, vegitables, Kitchen1Names.onionSalad, -250f, 50f);
		AdOn3_1 bbqSauce = sauce<AdOn3_1>("BBQSauce", kitchen, sauces, Kitchen1Names.bbqSauce, -100f, 50f);

		// Chinese rice: cooked, tapped onto its plate, then its sauce and salad.
		ChiniesRice chiniesRice = cookingItem<ChiniesRice>("ChiniesRice", kitchen, cooking, trash, Kitchen1Names.chiniesRice, 400f, -500f);
		Chinies_Rice_Stove[] riceStoves = array(3, i => stove<Chinies_Rice_Stove>("ChiniesRiceStove" + i, kitchen, stoves, i, 100f + 150f * i, -300f));
		stoves.chinies_Rice_Stove = riceStoves;
		ChiniesRicePlate[] ricePlates = array(3, i => plate<ChiniesRicePlate>("ChiniesRicePlate" + i, kitchen, plates, trash, i, Kitchen1Names.chiniesRicePlate, 100f + 150f * i, -100f));
		plates.chiniesRicePlates = ricePlates;
		AdOn2_1 riceSauce = sauce<AdOn2_1>("RiceSauce", kitchen, sauces, Kitchen1Names.riceSauce, 100f, 50f);
		AdOn4_1 riceSalad = topping<AdOn4_1>("RiceSalad", kitchen, vegitables, Kitchen1Names.riceSalad, 250f, 50f);

		cooking.cookingItems = new CookingItem[] { shashlik, chiniesRice };
		vegitables.vegitables = new Vegitables[] { onionSalad, riceSalad };
		sauces.sauces = new Sauce[] { bbqSauce, riceSauce };

		// Pie maker: a tap bakes, the pies wait on their holders.
		DessertHolderManager desserts = obj<DessertHolderManager>("DessertHolderManager", kitchen);
		gm.dessertHolderManager = desserts;
		desserts.gameManager = gm;
		desserts.trash = trash;
		PieMaker pieMaker = add<PieMaker>(make("PieMaker", kitchen, typeof(Image)));
		gm.pieMaker = pieMaker;
		pieMaker.transform.localPosition = new Vector3(-700f, 0f, 0f);
		pieMaker.gameManager = gm;
		pieMaker.isClickable = true;
		pieMaker.timer = timer(pieMaker.gameObject);
		pieMaker.Glow = off(make("Glow", pieMaker.gameObject, typeof(Image)));
		Pie pie = add<Pie>(off(make("Pie", pieMaker.gameObject, typeof(Image))));
		pie.gameManager = gm;
		pie.pieMaker = pieMaker;
		pie.isClickable = true;
		pie.GetComponent<Image>().raycastTarget = false;
		pieMaker.pie = pie.gameObject;
		desserts.pie = pie;
		desserts.pieHolders = array(3, i =>
		{
			PieHolder holder = obj<PieHolder>("PieHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(-700f, 150f + 120f * i, 0f);
			holder.dessertHolderManager = desserts;
			holder.movePosition = point("PieWay" + i, kitchen, -650f, 150f + 120f * i);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.scaleOfItem = 1f;
			holder.timeToReach = 0.3f;
			return holder;
		});

		// Soda machine: each unlocked nozzle fills a glass, which waits on a holder until served.
		GlassHolderManager glassHolders = obj<GlassHolderManager>("GlassHolderManager", kitchen);
		gm.glassHolderManager = glassHolders;
		glassHolders.gameManager = gm;
		Jicer_Soda_Manager soda = add<Jicer_Soda_Manager>(make("SodaMachine", kitchen, typeof(Image)));
		gm.juicer_Soda_Mangaer = soda;
		soda.transform.localPosition = new Vector3(700f, 0f, 0f);
		soda.gameManager = gm;
		soda.head = image("Head", soda.gameObject);
		Juicer_Soda[] sodaJuicers = array(3, i =>
		{
			Juicer_Soda juicer = obj<Juicer_Soda>("SodaJuicer" + i, soda.gameObject);
			juicer.transform.localPosition = new Vector3(-60f + 60f * i, 0f, 0f);
			juicer.juicer_Soda_Manager = soda;
			juicer.isLocked = i > 0;
			juicer.timer = timer(juicer.gameObject);
			juicer.poringImages = image("Pouring", juicer.gameObject);
			Glass_Soda glass = add<Glass_Soda>(make("SodaGlass", juicer.gameObject, typeof(Image)));
			glass.gameManager = gm;
			glass.juicer = juicer;
			glass.isClickable = true;
			glass.isDrink = true;
			image("Soda", glass.gameObject).fillAmount = 0f;
			juicer.glass = glass.gameObject;
			juicer.gameObject.SetActive(i == 0);
			return juicer;
		});
		soda.juicerSoda = sodaJuicers;
		glassHolders.glass_Sodas = array(3, i => sodaJuicers[i].glass.GetComponent<Glass_Soda>());
		glassHolders.sodaGlassHolders = array(3, i =>
		{
			GlassHolder_Soda holder = obj<GlassHolder_Soda>("SodaGlassHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(600f, 150f + 120f * i, 0f);
			holder.glassHolderManager = glassHolders;
			holder.movePosition = point("SodaWay" + i, kitchen, 650f, 150f + 120f * i);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.timeToReach = 0.3f;
			return holder;
		});

		cupCakes(gm, kitchen);

		// The add-ons a level unlocks, as ItemsEconomy's unlockItemNumbers index them: 4 OnionSalad,
		// 5 RiceSauce, 6 BBQSauce, 7 RiceSalad (0-3 are kitchen 0's, not in this kitchen).
		gm.unlockItemsbyLevel = new GameObject[] { null, null, null, null, onionSalad.gameObject, riceSauce.gameObject, bbqSauce.gameObject, riceSalad.gameObject };

		tutorial.stepIds = kitchen1TutorialStepIds;
		tutorial.stepTargets = new[]
		{
			shashlik.gameObject, chiniesRice.gameObject, pieMaker.gameObject,
			shashlikStoves[0].gameObject, shashlikPlates[0].gameObject, riceStoves[0].gameObject, ricePlates[0].gameObject, desserts.pieHolders[0].gameObject
		};
	}
}
