using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kitchen 3, the scene "GamePlay Little Inida" that MainMenuUI.loadScene loads for gpNumber 3
/// (levels 81-120): jalaibi with its sheera bowl, kheer and gulab jaman, pratha with kabab, its
/// sauce and salad, the tandoor's nan and the sugar cane juice machine.
/// </summary>
public static partial class Scenes
{
	public const string gamePlayLittleInida = "GamePlay Little Inida";

	/// <summary>
	/// The hand's steps on level 81: the source of each order's first dish when it shows (the
	/// first customer asks for jalaibi), then for jalaibi ("A1_2") the cooked jalaibi on its stove,
	/// the sheera bowl and the jalaibi plate; for pratha ("B1_2") the cooked pratha, the kabab,
	/// the cooked kabab and the pratha plate; a nan on its holder ("D1_2_Click").
	/// </summary>
	public static readonly string[] kitchen3TutorialStepIds =
	{
		"Jalaibi:JalaibiPlate+Jalaibi", "Pratha:PrathaPlate+Pratha+Kabab", "SugerCaneJuice",
		"A1_2", "A1_2", "A1_2", "B1_2", "B1_2", "B1_2", "B1_2", "D1_2_Click"
	};

	/// <summary>
	/// The names the kitchen-3 items carry (the ingredient ids of ItemsEconomy's orders; the
	/// jalaibi line's are in Kitchen2Names); nan and sugar cane juice serve with
	/// ProductsGame.nan_ID and glass_Suger_Can_ID.
	/// </summary>
	public static class Kitchen3Names
	{
		public const string kheer = "Kheer";
		public const string gulabJaman = "GulabJaman";
		public const string pratha = "Pratha";
		public const string prathaPlate = "PrathaPlate";
		public const string kabab = "Kabab";
		public const string prathaSauce = "PrathaSauce";
		public const string prathaSalad = "PrathaSalad";
	}

	/// <summary>
	/// The shared kitchen scene (buildKitchenScene) with kitchen 3's stations under gm.gplays[3].
	/// The first stove, plate and holder of each line come unlocked; the others open through
	/// upgrades.
	/// </summary>
	public static void buildGamePlayLittleInida()
	{
		Tutorial tutorial;
		Transform trash;
		GameManager gm = buildKitchenScene(3, out tutorial, out trash);
		GameObject kitchen = gm.gplays[3];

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

		// Jalaibi: fried on its stove, tapped into a sheera bowl, the bowl tapped onto a plate.
		Jalaibi jalaibi = buildJalaibiLine(gm, kitchen, trash);

		// Pratha with kabab: two stoves' items on one plate.
		Pratha pratha = cookingItem<Pratha>("Pratha", kitchen, cooking, trash, Kitchen3Names.pratha, -100f, -500f);
		Kabab kabab = cookingItem<Kabab>("Kabab", kitchen, cooking, trash, Kitchen3Names.kabab, 250f, -500f);
		stoves.prathaStoves = array(3, i => stove<PrathaStove>("PrathaStove" + i, kitchen, stoves, i, -200f + 120f * i, -300f));
		stoves.kababStoves = array(3, i => stove<KababStove>("KababStove" + i, kitchen, stoves, i, 200f + 120f * i, -300f));
		plates.prathaPlates = array(3, i => plate<PrathaPlate>("PrathaPlate" + i, kitchen, plates, trash, i, Kitchen3Names.prathaPlate, -100f + 150f * i, -100f));
		cooking.cookingItems = new CookingItem[] { jalaibi, pratha, kabab };

		// Toppings: kheer and gulab jaman on jalaibi, sauce and salad on pratha with kabab.
		AdOn1_3 kheer = sweet<AdOn1_3>("Kheer", kitchen, sweets, Kitchen3Names.kheer, -650f, 50f);
		AdOn3_3 gulabJaman = sweet<AdOn3_3>("GulabJaman", kitchen, sweets, Kitchen3Names.gulabJaman, -500f, 50f);
		sweets.sweets = new Sweets[] { kheer, gulabJaman };
		AdOn4_3 prathaSauce = sauce<AdOn4_3>("PrathaSauce", kitchen, sauces, Kitchen3Names.prathaSauce, -50f, 50f);
		prathaSauce.mixer = off(make("Mixer", prathaSauce.gameObject, typeof(Image), typeof(Animation)));
		prathaSauce.mixSauce = image("MixSauce", prathaSauce.gameObject);
		sauces.sauces = new Sauce[] { prathaSauce };
		AdOn2_3 prathaSalad = topping<AdOn2_3>("PrathaSalad", kitchen, vegitables, Kitchen3Names.prathaSalad, 100f, 50f);
		vegitables.vegitables = new Vegitables[] { prathaSalad };

		// Tandoor: a tap bakes nan, which land on the holders to be tapped for serving.
		Tandoor tandoor = add<Tandoor>(make("Tandoor", kitchen, typeof(Image)));
		dishes.tandoor = tandoor;
		tandoor.transform.localPosition = new Vector3(500f, -400f, 0f);
		tandoor.indianDishesHolderManager = dishes;
		tandoor.isClickable = true;
		// No level unlocks the tandoor (ItemsEconomy has no unlock index for it), so it stands.
		tandoor.byDefaultUnlock = true;
		tandoor.unlockParticles = off(make("UnlockParticles", tandoor.gameObject));
		tandoor.nanInTandoor = off(make("NanInTandoor", tandoor.gameObject, typeof(Image)));
		tandoor.timer = timer(tandoor.gameObject);
		Nan nan = add<Nan>(off(make("Nan", tandoor.gameObject, typeof(Image))));
		nan.GetComponent<Image>().raycastTarget = false;
		nan.gameManager = gm;
		nan.tandoor = tandoor;
		nan.isClickable = true;
		tandoor.nan = nan.gameObject;
		dishes.nan = nan;
		dishes.nanHolder = array(3, i =>
		{
			NanHolder holder = obj<NanHolder>("NanHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(450f + 100f * i, -200f, 0f);
			holder.indianDishesHolderManager = dishes;
			holder.movePosition = point("NanWay" + i, kitchen, 450f + 100f * i, -300f);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.scaleOfItem = 1f;
			holder.timeToReach = 0.3f;
			return holder;
		});

		// Sugar cane machine: pours a glass whenever it is idle; glasses wait on their holders.
		SugerCaneMachine machine = add<SugerCaneMachine>(make("SugerCaneMachine", kitchen, typeof(Image)));
		dishes.sugerCaneMachine = machine;
		machine.transform.localPosition = new Vector3(700f, 0f, 0f);
		machine.indianDishesHolderManager = dishes;
		machine.timer = timer(machine.gameObject);
		SugerCan_JuiceGlass glass = add<SugerCan_JuiceGlass>(off(make("SugerCaneGlass", machine.gameObject, typeof(Image))));
		glass.indianDishesHolderManager = dishes;
		glass.sugerCanMachine = machine;
		glass.isDrink = true;
		glass.isClickable = true;
		machine.glass = glass.gameObject;
		dishes.sugerCan_JuiceGlass = glass;
		dishes.holder_SugerCanes = array(3, i =>
		{
			GlassHolder_SugerCane holder = obj<GlassHolder_SugerCane>("SugerCaneHolder" + i, kitchen);
			holder.transform.localPosition = new Vector3(650f, 150f + 120f * i, 0f);
			holder.indianDishesHolderManager = dishes;
			holder.movePosition = point("SugerCaneWay" + i, kitchen, 600f, 150f + 120f * i);
			holder.unlockedNumber = i;
			holder.isLocked = i > 0;
			holder.isFree = i == 0;
			holder.timeToReach = 0.3f;
			return holder;
		});

		cupCakes(gm, kitchen);

		// The add-ons a level unlocks, at ItemsEconomy's unlockItemNumbers indexes 12-15 (the
		// indexes before them belong to the other kitchens).
		gm.unlockItemsbyLevel = new GameObject[16];
		gm.unlockItemsbyLevel[12] = kheer.gameObject;
		gm.unlockItemsbyLevel[13] = prathaSauce.gameObject;
		gm.unlockItemsbyLevel[14] = gulabJaman.gameObject;
		gm.unlockItemsbyLevel[15] = prathaSalad.gameObject;

		tutorial.stepIds = kitchen3TutorialStepIds;
		tutorial.stepTargets = new[]
		{
			jalaibi.gameObject, pratha.gameObject, dishes.holder_SugerCanes[0].gameObject,
			stoves.jalaibiStoves[0].gameObject, plates.sheeraPlates[0].gameObject, plates.jalaibiPlates[0].gameObject,
			stoves.prathaStoves[0].gameObject, kabab.gameObject, stoves.kababStoves[0].gameObject, plates.prathaPlates[0].gameObject,
			dishes.nanHolder[0].gameObject
		};
		tutorial.transform.SetAsLastSibling();
	}

	static T sweet<T>(string name, GameObject kitchen, SweetManager manager, string itemName, float x, float y) where T : Sweets, new()
	{
		GameObject go = make(name, kitchen, typeof(Image));
		go.transform.localPosition = new Vector3(x, y, 0f);
		T item = add<T>(go);
		item.sweetManager = manager;
		item.isClickable = true;
		item.nameOfItem = itemName;
		item.unlockParticles = off(make("UnlockParticles", go));
		return item;
	}
}
