using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kitchen 2 of the scene "GamePlay" (gpNumber 2, levels 41-80): dosa with its salad and sauce,
/// poori with bhaji, its sauce and the onion salad cut into its own plates, the gol gappy maker and
/// its holders, the lassi churn and its glass holders, and the cupcakes. Also the jalaibi line
/// (stove, sheera bowls, jalaibi plates), which the code puts in kitchen 3, for that kitchen's
/// builder to call.
/// </summary>
public static partial class Scenes
{
	/// <summary>
	/// The names the kitchen-2 and jalaibi items carry (the ingredient ids of ItemsEconomy's
	/// orders); gol gappy and lassi serve with ProductsGame.golGappy_ID and glass_Lassi_ID.
	/// </summary>
	public static class Kitchen2Names
	{
		public const string dosa = "Dosa";
		public const string dosaPlate = "DosaPlate";
		public const string dosaSalad = "DosaSalad";
		public const string dosaSauce = "DosaSauce";
		public const string poori = "Poori";
		public const string bhaji = "Bhaji";
		public const string pooriPlate = "PooriPlate";
		public const string pooriSauce = "PooriSauce";
		public const string pooriSalad = "PooriSalad";
		public const string onionPlate = "OnionPlate";
		public const string golGappy = "GolGappy";
		public const string jalaibi = "Jalaibi";
		public const string jalaibiPlate = "JalaibiPlate";
		public const string sheeraPlate = "SheeraPlate";
	}

	/// <summary>
	/// The hand's steps on level 41: the source of an order's dish when it shows (the first
	/// customer asks for dosa; a lassi points at its glass holder), then the cooked dosa on its
	/// stove and the plate it lands on ("A1_1" from DosaStove, then from DosaPlate); for poori
	/// ("B1_1") the cooked poori, the bhaji once the poori is plated, the cooked bhaji and the
	/// plate; a gol gappy on its holder ("D1_1_Click").
	/// </summary>
	public static readonly string[] kitchen2TutorialStepIds =
	{
		"Dosa:DosaPlate+Dosa", "Poori:PooriPlate+Poori+Bhaji", "GolGappy", "Lassi",
		"A1_1", "A1_1", "B1_1", "B1_1", "B1_1", "B1_1", "D1_1_Click"
	};

	/// <summary>The kitchen-2 objects a player taps, as the builder made them.</summary>
	public class Kitchen2
	{
		public Dosa dosa;
		public DosaStove[] dosaStoves;
		public DosaPlate[] dosaPlates;
		public AdOn1_2 dosaSalad;
		public AdOn3_2 dosaSauce;
		public Poori poori;
		public Bhaji bhaji;
		public PooriStove[] pooriStoves;
		public BhajiStove[] bhajiStoves;
		public PooriPlate[] pooriPlates;
		public AdOn2_2 pooriSauce;
		public AdOn4_2 pooriSalad;
		public OnionPlate[] onionPlates;
		public GolGappyMaker golGappyMaker;
		public GolGappyHolder[] golGappyHolders;
		public Chatti_Lassi chatti;
		public GlassHolder_Lassi[] lassiHolders;
		public CupCakes cupCakes;
	}

	/// <summary>
	/// Kitchen 2 under gm.gplays[2]. The first stove, plate and holder of each line come unlocked;
	/// the others open through upgrades.
	/// </summary>
	public static Kitchen2 buildKitchen2(GameManager gm, Tutorial tutorial, GameObject kitchen, Transform trash)
	{
		Kitchen2 k = new Kitchen2();

		kitchenManagers(gm, kitchen);
		StoveManager stoves = gm.stoveManager;
		CookingItemManager cooking = gm.cookingItemManager;
		PlateManager plates = gm.plateManager;
		VegitableManager vegitables = gm.vegitableManager;
		SauceManager sauces = gm.sauceManager;
		IndianDishesHolderManager dishes = dishesHolderManagers(gm, kitchen, trash);

		// Dosa: spread on its stove, tapped onto its plate, then salad and sauce.
		k.dosa = cookingItem<Dosa>("Dosa", kitchen, cooking, trash, Kitchen2Names.dosa, -400f, -500f);
		k.dosaStoves = array(3, i => stove<DosaStove>("DosaStove" + i, kitchen, stoves, i, -400f + 150f * i, -300f));
		stoves.dosaStoves = k.dosaStoves;
		k.dosaPlates = array(3, i => plate<DosaPlate>("DosaPlate" + i, kitchen, plates, trash, i, Kitchen2Names.dosaPlate, -400f + 150f * i, -100f));
		plates.dosaPlates = k.dosaPlates;
		k.dosaSalad = topping<AdOn1_2>("DosaSalad", kitchen, vegitables, Kitchen2Names.dosaSalad, -250f, 50f);
		k.dosaSauce = sauce<AdOn3_2>("DosaSauce", kitchen, sauces, Kitchen2Names.dosaSauce, -100f, 50f);

		// Poori and bhaji: two stoves' items on one plate, then its sauce and the onion salad.
		k.poori = cookingItem<Poori>("Poori", kitchen, cooking, trash, Kitchen2Names.poori, 150f, -500f);
		k.bhaji = cookingItem<Bhaji>("Bhaji", kitchen, cooking, trash, Kitchen2Names.bhaji, 450f, -500f);
		k.pooriStoves = array(3, i =>
		{
			PooriStove stove = stove<PooriStove>("PooriStove" + i, kitchen, stoves, i, 100f + 100f * i, -300f);
			stove.byDefaultSmoke = off(make("DefaultSmoke", stove.gameObject));
			return stove;
		});
		stoves.pooriStoves = k.pooriStoves;
		k.bhajiStoves = array(3, i => stove<BhajiStove>("BhajiStove" + i, kitchen, stoves, i, 400f + 100f * i, -300f));
		stoves.bhajiStoves = k.bhajiStoves;
		k.pooriPlates = array(3, i => plate<PooriPlate>("PooriPlate" + i, kitchen, plates, trash, i, Kitchen2Names.pooriPlate, 100f + 150f * i, -100f));
		plates.pooriPlates = k.pooriPlates;
		k.pooriSauce = sauce<AdOn2_2>("PooriSauce", kitchen, sauces, Kitchen2Names.pooriSauce, 100f, 50f);
		// OnionPlate.upgradeItems only lifts the lock: every onion plate stands, shown or hidden
		// with the salad (AdOn4_2.onionPlatesForUnlock).
		k.onionPlates = array(3, i =>
		{
			OnionPlate plate = plate<OnionPlate>("OnionPlate" + i, kitchen, plates, trash, i, Kitchen2Names.onionPlate, 250f + 100f * i, 200f);
			plate.transform.parent.gameObject.SetActive(true);
			return plate;
		});
		plates.onionPlates = k.onionPlates;
		k.pooriSalad = topping<AdOn4_2>("PooriSalad", kitchen, vegitables, Kitchen2Names.pooriSalad, 250f, 50f);
		k.pooriSalad.onionPlatesForUnlock = array(3, i => k.onionPlates[i].transform.parent.gameObject);

		cooking.cookingItems = new CookingItem[] { k.dosa, k.poori, k.bhaji };
		vegitables.vegitables = new Vegitables[] { k.dosaSalad, k.pooriSalad };
		sauces.sauces = new Sauce[] { k.pooriSauce, k.dosaSauce };

		// Gol gappy maker: a tap fills a batch, which waits on the holders to be tapped.
		GolGappyMaker maker = add<GolGappyMaker>(make("GolGappyMaker", kitchen, typeof(Image)));
		k.golGappyMaker = maker;
		dishes.golGappyMaker = maker;
		maker.transform.localPosition = new Vector3(-700f, 0f, 0f);
		maker.indianDishesHolderManager = dishes;
		maker.isClickable = true;
		// No level unlocks the maker (ItemsEconomy has no unlock index for it), so it stands.
		maker.byDefaultUnlock = true;
		maker.unlockParticles = off(make("UnlockParticles", maker.gameObject));
		maker.timer = timer(maker.gameObject);
		GolGappy golGappy = add<GolGappy>(off(make("GolGappy", maker.gameObject, typeof(Image))));
		golGappy.GetComponent<Image>().raycastTarget = false;
		golGappy.gameManager = gm;
		golGappy.idOfProduct = Kitchen2Names.golGappy;
		golGappy.isClickable = true;
		maker.golGappy = golGappy.gameObject;
		dishes.golGappy_Script = golGappy;
		k.golGappyHolders = array(3, i =>
		{
			GolGappyHolder holder = obj<GolGappyHolder>("GolGappyHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(-700f, 150f + 120f * i, 0f);
			holder.indianDishesHolderManager = dishes;
			holder.movePosition = point("GolGappyWay" + i, kitchen, -650f, 150f + 120f * i);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.scaleOfItem = 1f;
			holder.timeToReach = 0.3f;
			return holder;
		});
		dishes.golGappyHolders = k.golGappyHolders;

		// Lassi churn: churns whenever it is idle, three glasses a time; each waits on a free holder
		// (the others are thrown away), and a served glass starts the churn again.
		Chatti_Lassi chatti = add<Chatti_Lassi>(make("ChattiLassi", kitchen, typeof(Image)));
		k.chatti = chatti;
		dishes.chatti_Lassi = chatti;
		chatti.transform.localPosition = new Vector3(700f, 0f, 0f);
		chatti.indianDishesHolderManager = dishes;
		chatti.glassToMake = 3;
		chatti.timer = timer(chatti.gameObject);
		chatti.chattiAnimation = off(make("Churning", chatti.gameObject, typeof(Image))).GetComponent<Image>();
		Glass_Lassi glass = add<Glass_Lassi>(off(make("LassiGlass", chatti.gameObject, typeof(Image))));
		glass.indianDishesHolderManager = dishes;
		glass.chatti_Lassi = chatti;
		glass.isDrink = true;
		chatti.glass = glass.gameObject;
		dishes.glass_Lassi = glass;
		k.lassiHolders = array(3, i =>
		{
			GlassHolder_Lassi holder = obj<GlassHolder_Lassi>("LassiHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(650f, 150f + 120f * i, 0f);
			holder.indianDishesHolderManager = dishes;
			holder.movePosition = point("LassiWay" + i, kitchen, 600f, 150f + 120f * i);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.timeToReach = 0.3f;
			return holder;
		});
		dishes.glassHolder_Lassi = k.lassiHolders;

		k.cupCakes = cupCakes(gm, kitchen);

		// The add-ons a level unlocks, at ItemsEconomy's unlockItemNumbers indexes 8 DosaSalad,
		// 9 PooriSauce, 10 DosaSauce, 11 PooriSalad (0-7 are the other kitchens', not in this one).
		gm.unlockItemsbyLevel = new GameObject[12];
		gm.unlockItemsbyLevel[8] = k.dosaSalad.gameObject;
		gm.unlockItemsbyLevel[9] = k.pooriSauce.gameObject;
		gm.unlockItemsbyLevel[10] = k.dosaSauce.gameObject;
		gm.unlockItemsbyLevel[11] = k.pooriSalad.gameObject;

		tutorial.stepIds = kitchen2TutorialStepIds;
		tutorial.stepTargets = new[]
		{
			k.dosa.gameObject, k.poori.gameObject, maker.gameObject, k.lassiHolders[0].gameObject,
			k.dosaStoves[0].gameObject, k.dosaPlates[0].gameObject,
			k.pooriStoves[0].gameObject, k.bhaji.gameObject, k.bhajiStoves[0].gameObject, k.pooriPlates[0].gameObject,
			k.golGappyHolders[0].gameObject
		};
		return k;
	}

	/// <summary>
	/// The jalaibi line for kitchen 3 (its upgrades open at level 81, its stations send the "_2"
	/// tutorial steps): the raw jalaibi, its stoves, the sheera bowls a cooked jalaibi is tapped
	/// into and the plates a bowl is tapped onto, on gm's stove, cooking and plate managers. The
	/// caller lists the returned jalaibi among its cooking items; kheer and gulab jaman, the sweets
	/// that go on jalaibi plates, are the caller's (SweetManager).
	/// </summary>
	public static Jalaibi buildJalaibiLine(GameManager gm, GameObject kitchen, Transform trash)
	{
		Jalaibi jalaibi = cookingItem<Jalaibi>("Jalaibi", kitchen, gm.cookingItemManager, trash, Kitchen2Names.jalaibi, -700f, -500f);
		gm.stoveManager.jalaibiStoves = array(3, i =>
		{
			JalaibiStove stove = stove<JalaibiStove>("JalaibiStove" + i, kitchen, gm.stoveManager, i, -700f + 150f * i, -300f);
			stove.byDefaultSmoke = off(make("DefaultSmoke", stove.gameObject));
			return stove;
		});
		// SheeraPlate.upgradeItems only lifts the lock, so every bowl place stands.
		gm.plateManager.sheeraPlates = array(3, i =>
		{
			SheeraPlate plate = plate<SheeraPlate>("SheeraPlate" + i, kitchen, gm.plateManager, trash, i, Kitchen2Names.sheeraPlate, -700f + 150f * i, -200f);
			plate.transform.parent.gameObject.SetActive(true);
			return plate;
		});
		gm.plateManager.jalaibiPlates = array(3, i => plate<JalaibiPlate>("JalaibiPlate" + i, kitchen, gm.plateManager, trash, i, Kitchen2Names.jalaibiPlate, -700f + 150f * i, -100f));
		return jalaibi;
	}
}
