/*
 * Builds a minimal kitchen by hand inside the test host and drives one patty order through it with
 * taps and simulated time. The constructor resets the host, sends persistent files to a temp
 * folder, clears saved preferences and loads a "GamePlay" scene whose builder is buildPattyLine,
 * so every field below is set before a test body runs. That builder creates the singletons, links
 * the managers to GameManager and back, and registers one stove, one plate and one bun with them.
 * Because xUnit makes a new instance for each test, each Fact gets a freshly built scene.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 21: kitchen 0's patty line. A tapped patty cooks on a PattyStove; tapped when cooked it goes
// to a PattyPlate, a tapped bun joins it, and the plate carries the id ProductsGame gives that order.
public class PattyLineTests
{
	GameManager gameManager;
	Patty pattySource;
	PattyStove pattyStove;
	PattyPlate pattyPlate;
	PattyBun pattyBun;

	public PattyLineTests()
	{
		Host.reset();
		// Redirects Application.persistentDataPath to a fixed folder under the system temp path,
		// and creates that folder, so anything the game saves lands there.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "PattyLineTests");
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt(GameConstants.soundStatus, 0);
		Host.registerScene("GamePlay", buildPattyLine);
		// Loading the scene is what runs buildPattyLine; the fields stay unset until this call
		// returns.
		Host.loadScene("GamePlay");
	}

	void buildPattyLine()
	{
		new GameObject("SoundManager").AddComponent<SoundManager>();
		new GameObject("ItemsEconomy").AddComponent<ItemsEconomy>();
		new GameObject("ProductsGame").AddComponent<ProductsGame>();
		Tutorial tutorial = new GameObject("Tutorial").AddComponent<Tutorial>();
		tutorial.hand = child(tutorial.gameObject, "Hand");
		tutorial.stepIds = new string[0];
		tutorial.stepTargets = new GameObject[0];

		// Only the routing of the kitchen's managers is used; the level itself (GameManager.Start) is
		// not started.
		GameObject managers = new GameObject("Managers");
		gameManager = managers.AddComponent<GameManager>();
		gameManager.enabled = false;
		gameManager.levelNumber = 2;
		StoveManager stoveManager = managers.AddComponent<StoveManager>();
		PlateManager plateManager = managers.AddComponent<PlateManager>();
		CookingItemManager cookingItemManager = managers.AddComponent<CookingItemManager>();
		BunManager bunManager = managers.AddComponent<BunManager>();
		// The links run both ways: GameManager holds the stove, plate and cooking-item managers,
		// and each of them holds GameManager in turn.
		gameManager.stoveManager = stoveManager;
		gameManager.plateManager = plateManager;
		gameManager.cookingItemManager = cookingItemManager;
		stoveManager.gameManager = gameManager;
		plateManager.gameManager = gameManager;
		cookingItemManager.gameManager = gameManager;
		bunManager.gameManager = gameManager;

		GameObject kitchen = new GameObject("Kitchen");

		// The raw patty the player taps: root image raw, child 0 the cooked look.
		GameObject patty = child(kitchen, "Patty");
		patty.AddComponent<Image>();
		patty.AddComponent<Animation>();
		child(patty, "Cooked").AddComponent<Image>();
		pattySource = patty.AddComponent<Patty>();
		pattySource.cookingItemManager = cookingItemManager;
		pattySource.isClickable = true;
		pattySource.nameOfItem = "Patty";
		pattySource.imagesTransforamtion = new Sprite[] { new Sprite(), new Sprite(), new Sprite() };
		pattySource.plateCookingItemImage = new Sprite();

		GameObject stove = child(kitchen, "PattyStove");
		pattyStove = stove.AddComponent<PattyStove>();
		pattyStove.stoveManager = stoveManager;
		pattyStove.isFree = true;
		pattyStove.positionOfItem = child(stove, "ItemPosition").transform;
		pattyStove.lockOfStove = child(stove, "Lock");
		pattyStove.timer = child(stove, "Timer");
		pattyStove.timer.AddComponent<Image>();
		child(pattyStove.timer, "Fill").AddComponent<Image>();
		pattyStove.timer.SetActive(false);
		pattyStove.smoke = new GameObject[] { child(stove, "Smoke"), child(stove, "BurntSmoke") };
		pattyStove.counterImages = new Sprite[] { new Sprite(), new Sprite() };
		pattyStove.counterChildImages = new Sprite[] { new Sprite(), new Sprite() };
		pattyStove.scaleOfItem = 1f;
		// This stove is the only entry in the manager's patty stove array, so a tapped patty has
		// nowhere else to go.
		stoveManager.pattyStove = new PattyStove[] { pattyStove };

		GameObject plate = child(kitchen, "PattyPlate");
		plate.AddComponent<Image>();
		pattyPlate = plate.AddComponent<PattyPlate>();
		pattyPlate.plateManager = plateManager;
		pattyPlate.nameOfItem = "PattyPlate";
		pattyPlate.originalPosition = child(kitchen, "PlatePlace").transform;
		pattyPlate.positionOfItems = child(plate, "ItemsPosition").transform;
		pattyPlate.parentOfItems = child(plate, "Items").transform;
		pattyPlate.trash = child(kitchen, "Trash").transform;
		pattyPlate.lockOfPlate = child(plate, "Lock");
		// Likewise the plate manager knows only this one patty plate.
		plateManager.pattyPlates = new PattyPlate[] { pattyPlate };

		GameObject bun = child(kitchen, "PattyBun");
		bun.AddComponent<Image>();
		bun.AddComponent<Animation>();
		pattyBun = bun.AddComponent<PattyBun>();
		pattyBun.bunManager = bunManager;
		pattyBun.parent = kitchen;
		pattyBun.bunImages = new Sprite();
		pattyBun.isClickable = true;
		// The bun is the only entry in the bun manager's list.
		bunManager.buns = new Bun[] { pattyBun };
	}

	/// <summary>
	/// Creates a named object under parent, so a parent's child order follows the order of these
	/// calls; that is why "Cooked" is child 0 of the patty.
	/// </summary>
	static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	[Fact]
	public void aPattyCookedOnItsStoveAndPlatedWithItsBunCarriesThePattyComboId()
	{
		Host.frame();

		Assert.True(Host.tap(pattySource.gameObject));
		// The tap puts a new Patty on the stove and leaves the tapped source in place, which
		// NotSame checks.
		Patty onStove = (Patty)pattyStove.itemOnStove.GetComponent<CookingItem>();
		Assert.NotSame(pattySource, onStove);
		Assert.False(pattyStove.isFree);

		// This stops half a second before the cooking time and the next call ends half a second
		// after it; with a 10-second timer the checks run at 9.5 s and at 10.5 s.
		Host.advance(ItemsEconomy.instance.TIMER_OF_COOKING_PATTY_STOVE - 0.5f);
		Assert.False(onStove.isCooked);
		Host.advance(1f);
		Assert.True(onStove.isCooked);

		Assert.True(Host.tap(onStove.gameObject));
		Assert.True(pattyPlate.isMainItemPlaced);
		Assert.True(pattyStove.isFree);
		// Kept so the test can show that adding the bun changes the plate's id.
		string idWithoutBun = pattyPlate.idOfProduct;

		Assert.True(Host.tap(pattyBun.gameObject));
		Host.advance(0.5f);

		// The expected id comes from ProductsGame for the plate name, the patty name and "V-T", so
		// the test follows any change in how ids are built.
		Assert.Equal(ProductsGame.instance.pattyComboId(new List<string> { "PattyPlate", "Patty", "V-T" }), pattyPlate.idOfProduct);
		Assert.NotEqual(idWithoutBun, pattyPlate.idOfProduct);
		// The serving price is the patty price plus the bun price.
		Assert.Equal(ItemsEconomy.instance.PRICE_OF_PATTY + ItemsEconomy.instance.PRICE_OF_PATTY_BUN, pattyPlate.PRICE_OF_SERVING_ITEM);
		// The plate's item parent should hold exactly two children once the patty and the bun are
		// both on it.
		Assert.Equal(2, pattyPlate.parentOfItems.childCount);
	}
}
