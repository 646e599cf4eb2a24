/*
 * Builds a small level-selection scene by hand and checks how the map draws and guards its levels.
 * buildLevelMap makes only what LevelManager and Level touch: a sound manager, an ItemsEconomy, a
 * disabled MainMenuUI holding the coin and gem bar, the map screen with one scroll view and its
 * why-can't-open dialogue, and three levels needing 0, 1 and 3 keys. The builder runs inside
 * Host.loadScene, so the fields it fills are only set once the constructor returns. The test then
 * runs a frame, draws the map and taps the level that needs three keys.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Job 8: the level map. LevelManager.playAnimationsOfLevel draws every Level from the player's
// keys; a tap on a level that needs more keys shows why it can't open.
public class LevelMapTests
{
	/// <summary>
	/// Filled by buildLevelMap while the constructor loads the scene; every Level built after it
	/// points back to it.
	/// </summary>
	LevelManager levelManager;
	Level firstLevel, lockedLevel;
	/// <summary>
	/// Three separate sprite objects, so Assert.Same can tell which stone a Level's image shows.
	/// </summary>
	Sprite lockImage = new Sprite(), unlockLevelStone = new Sprite(), completeLevelStone = new Sprite();

	/// <summary>
	/// xUnit builds a new instance for each test, so each test starts from cleared PlayerPrefs, a
	/// player with no keys, and a freshly built map.
	/// </summary>
	public LevelMapTests()
	{
		Host.reset();
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "LevelMapTests");
		Directory.CreateDirectory(Application.persistentDataPath);
		PlayerPrefs.DeleteAll();
		// Registration has to come first: loadScene calls buildLevelMap, which fills levelManager,
		// firstLevel and lockedLevel.
		Host.registerScene("Level Map", buildLevelMap);
		Host.loadScene("Level Map");
	}

	void buildLevelMap()
	{
		GameObject sound = new GameObject("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.soundAudioSource = sound.AddComponent<AudioSource>();
		soundManager.musicAudioSource = sound.AddComponent<AudioSource>();
		soundManager.buttons = new AudioClip[] { new AudioClip() };
		soundManager.popUp = new AudioClip[] { new AudioClip() };
		new GameObject("ItemsEconomy").AddComponent<ItemsEconomy>();

		// The menu's coin and gem bar; its own Start (energy, settings) is not part of the map.
		GameObject menu = new GameObject("EventSystem");
		MainMenuUI mainMenuUI = menu.AddComponent<MainMenuUI>();
		mainMenuUI.enabled = false;
		mainMenuUI.coinsForShowOnBar = child(menu, "Coins").AddComponent<Image>();
		mainMenuUI.coinsForShowOnBar.gameObject.AddComponent<Animation>();
		mainMenuUI.gemsForShowOnBar = child(menu, "Gems").AddComponent<Image>();
		mainMenuUI.gemsForShowOnBar.gameObject.AddComponent<Animation>();
		mainMenuUI.textForCoins = child(menu, "CoinsText").AddComponent<Text>();
		mainMenuUI.textForGems = child(menu, "GemsText").AddComponent<Text>();

		GameObject screen = new GameObject("LevelSelection");
		levelManager = screen.AddComponent<LevelManager>();
		levelManager.mainMenuUI = mainMenuUI;
		// The levels are parented under Content, and the map scrolls by moving it; the test reads
		// Content's position through a level's parent.
		GameObject scrolView = child(screen, "ScrolView 1");
		GameObject content = child(scrolView, "Content");
		levelManager.scrolViews = new GameObject[] { scrolView };

		GameObject backdrop = child(screen, "Dialogues");
		// The backdrop and the dialogue both start off, so the dialogue's activeInHierarchy stays
		// false until the tap turns both on.
		backdrop.SetActive(false);
		levelManager.whyCantOpenDialogue = child(backdrop, "WhyCantOpen");
		levelManager.whyCantOpenDialogue.SetActive(false);
		levelManager.keysNeededText = child(levelManager.whyCantOpenDialogue, "KeysNeeded").AddComponent<Text>();
		levelManager.levelLockedMessage = child(levelManager.whyCantOpenDialogue, "LevelLocked");
		levelManager.worldLockedMessage = child(levelManager.whyCantOpenDialogue, "WorldLocked");

		// Level 1 needs no key and opens for a fresh player; level 3 needs three, which is the
		// number the dialogue must show. Level 1's valueOfScroll of 100 is where Content is
		// scrolled.
		firstLevel = level(content, 1, 0, 100f);
		Level secondLevel = level(content, 2, 1, 250f);
		lockedLevel = level(content, 3, 3, 400f);
		levelManager.levels = new Level[] { firstLevel, secondLevel, lockedLevel };
	}

	Level level(GameObject content, int number, int requiredKeys, float valueOfScroll)
	{
		GameObject go = child(content, "Level " + number);
		Level level = go.AddComponent<Level>();
		level.levelManager = levelManager;
		level.levelNumber = number;
		level.requiredKeys = requiredKeys;
		// slotKeys starts equal to requiredKeys.
		level.slotKeys = requiredKeys;
		level.valueOfScroll = valueOfScroll;
		level.selfImage = go.AddComponent<Image>();
		go.AddComponent<Button>();
		level.lockImage = lockImage;
		level.unlockLevelStone = unlockLevelStone;
		level.completeLevelStone = completeLevelStone;
		level.nextKeyDoor = new GameObject[] { child(go, "KeyDoor") };
		level.nextKeyDoor[0].SetActive(false);
		level.whiteCircle = child(go, "WhiteCircle");
		level.particles = child(go, "Particles");
		level.proPic = child(go, "ProPic");
		level.keyObject = child(go, "Key");
		level.starParent = child(go, "Stars");
		// Three star images that start disabled, so any star the map shows was enabled by its own
		// code.
		for (int i = 0; i < 3; i++)
		{
			child(level.starParent, "Star").AddComponent<Image>().enabled = false;
		}
		level.text = child(go, "Number");
		level.text.AddComponent<Text>();
		level.text.AddComponent<Outline>();
		level.keyStatus = child(go, "KeyStatus").AddComponent<Text>();
		return level;
	}

	static GameObject child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent.transform);
		return go;
	}

	[Fact]
	public void freshPlayerOpensLevelOneAndTappingALockedLevelShowsTheKeysItNeeds()
	{
		// One frame first, so the scene's components have started before the map is drawn.
		Host.frame();
		levelManager.playAnimationsOfLevel();

		Assert.True(firstLevel.isOpen);
		Assert.Same(unlockLevelStone, firstLevel.selfImage.sprite);
		Assert.True(firstLevel.starParent.activeSelf);
		Assert.Equal(1, levelManager.levelNumber);
		// Level 1 is the current level and its valueOfScroll is 100, so Content ends at y = -100.
		Assert.Equal(-100f, firstLevel.transform.parent.localPosition.y);
		Assert.False(lockedLevel.isOpen);
		Assert.Same(lockImage, lockedLevel.selfImage.sprite);
		Assert.False(lockedLevel.starParent.activeSelf);
		Assert.False(levelManager.whyCantOpenDialogue.activeInHierarchy);

		// Host.tap is true when the tap reached something; here it reaches level 3's Button.
		Assert.True(Host.tap(lockedLevel.gameObject));

		Assert.True(levelManager.whyCantOpenDialogue.activeInHierarchy);
		// "3" is level 3's requiredKeys, and the fresh player holds none.
		Assert.Equal("3", levelManager.keysNeededText.text);
		Assert.True(levelManager.levelLockedMessage.activeSelf);
		Assert.False(levelManager.worldLockedMessage.activeSelf);
	}
}
