/*
 * Plays game music and sound effects through two AudioSources assigned in the Inspector. One holds
 * a swappable music clip, and the other plays effects only through PlayOneShot, so effects can
 * overlap. The first SoundManager to wake is kept in the static _instance and carried across scene
 * loads, and other code reaches it through that field. Music is gated by the musicStatus
 * PlayerPref and every effect by soundStatus; both are read at call time and count as on when
 * never saved. Array-backed effects pick a random clip on each call, while a few use a fixed
 * index, so those arrays need a minimum length.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// Clip fields are grouped by Header into sources, music and effects, and every clip is assigned in
/// the Inspector; nothing here loads audio at runtime.
/// </summary>
public class SoundManager : MonoBehaviour {
    [Header("Managers")]
    public static SoundManager _instance;
    [Header("Audio Sources")]
    public AudioSource soundAudioSource;
    /// <summary>
    /// Holds one clip at a time: changeTrack replaces it, playMusic starts it and stopMusic halts
    /// it.
    /// </summary>
    public AudioSource musicAudioSource;
    [Header("Tracks")]
    public AudioClip[] gamePlayMusic;
    public AudioClip mainMenuMusic;
    public AudioClip levelSelectionMusic;
    [Header("Game Complete Sounds")]
    public AudioClip[] levelComplete;
    public AudioClip[] levelFail;
    [Header("Pop Ups")]
    public AudioClip[] popUp;
    public AudioClip[] popDown;
    [Header("UI Sounds")]
    public AudioClip[] buttons;
    /// <summary>
    /// Needs at least three clips, because coinsCollectRewardSound plays index 2 directly.
    /// </summary>
    public AudioClip[] coinsAdd;
    public AudioClip coinsCount;
    public AudioClip coinsThrough;
    public AudioClip[] coinsSubtract;
    public AudioClip[] clock;
    public AudioClip[] customerEnter;
    public AudioClip[] customerLeave;
    public AudioClip[] sparckles;
    [Header("Game Play Sounds")]
    public AudioClip orderGoing;
    public AudioClip orderServe;
    public AudioClip cakeOrPiePlace;
    public AudioClip comboActive;
    public AudioClip powerUpActive;
    public AudioClip levelButtonAppear;
    public AudioClip upgradeItem;
    public AudioClip placePlate;
    public AudioClip[] itemCook;
    public AudioClip itemRecieve;
    public AudioClip itemBurnt;
    public AudioClip[] trash;
    public AudioClip itemPick;
    public AudioClip boiling;
    public AudioClip fryingComplete;
    public AudioClip frying;
    public AudioClip[] itemPlaced;
    public AudioClip itemTap;
    public AudioClip[] itemUnlock;
    public AudioClip wrongPick;
    public AudioClip pouring;
    public AudioClip ovenDoorOpen;
    public AudioClip ovenDoorClose;
    public AudioClip oven;
    public AudioClip saucePouring;
    public AudioClip itemThrow;
    public AudioClip golGappyMaking;
    public AudioClip typing;
    public AudioClip dosaMaking;
    public AudioClip iceCream;
    public AudioClip grilling;
    public AudioClip grinder;
    public AudioClip chopping;
    public AudioClip spining;
    public AudioClip spinStoped;
    [Header("Voice Overs")]
    public AudioClip[] maleWaiting;
    public AudioClip[] maleHappy;
    public AudioClip[] maleAngry;
    public AudioClip[] femaleWaiting;
    public AudioClip[] femaleHappy;
    public AudioClip[] femaleAngry;
    /// <summary>
    /// Keeps only the first SoundManager that wakes; any later one is destroyed, so one set of
    /// AudioSources serves the whole game.
    /// </summary>
    void Awake() {
        if (_instance == null) {
            _instance = this;
        } else {
            Destroy(gameObject);
        }
        // Marks the object to survive scene changes. On a duplicate, Destroy is deferred to the
        // end of the frame, so this line still runs for it before it is removed.
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// A stored musicStatus of 1, or no stored value at all because of the default of 1, lets the
    /// current clip play; any other value leaves the source silent.
    /// </summary>
    public void playMusic() {
        if (PlayerPrefs.GetInt(GameConstants.musicStatus, 1) == 1) {
            musicAudioSource.Play();
        }
    }
    /// <summary>
    /// The clip is assigned even when music is switched off, so a later playMusic call plays this
    /// track. The track must be non-null because its name is read.
    /// </summary>
    public void changeTrack(AudioClip track) {
        musicAudioSource.clip = track;
        playMusic();
        // Volume depends only on the clip's name. A clip named exactly "musicAudioSource" plays at
        // 0.7, and any other clip plays at 1. Volume is set after Play and applies to the sound
        // already playing.
        if (track.name == "musicAudioSource") {
            musicAudioSource.volume = 0.7f;
        } else {
            musicAudioSource.volume = 1f;
        }
    }

    /// <summary>
    /// Stops regardless of musicStatus and keeps the clip assigned, so a following playMusic starts
    /// the same track again from its beginning.
    /// </summary>
    public void stopMusic() {
        musicAudioSource.Stop();
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound. With three clips the index is 0, 1
    /// or 2. An empty array gives Range(0, 0), which returns 0, and indexing then throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void levelCompleteSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, levelComplete.Length);
            soundAudioSource.PlayOneShot(levelComplete[randomIndex], volume);
        }
    }
    /// <summary>
    /// Always plays the second levelComplete clip instead of a random one, so the reward sound is
    /// the same on every call.
    /// </summary>
    public void collectReward(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(levelComplete[1], volume);
        }
    }
    public void levelFailSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, levelFail.Length);
            soundAudioSource.PlayOneShot(levelFail[randomIndex], volume);
        }
    }
    /// <summary>
    /// Uses the first popUp clip every time, unlike popUpSound, which picks among all of them.
    /// </summary>
    public void loadOrderSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(popUp[0], volume);
        }
    }
    /// <summary>
    /// The volume argument is passed to PlayOneShot as a scale on the source's own volume, so 0.5
    /// plays at half of whatever soundAudioSource is set to.
    /// </summary>
    public void popUpSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, popUp.Length);
            soundAudioSource.PlayOneShot(popUp[randomIndex], volume);
        }
    }
    public void popDownSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, popDown.Length);
            soundAudioSource.PlayOneShot(popDown[randomIndex], volume);
        }
    }        
    public void buttonSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, buttons.Length);
            soundAudioSource.PlayOneShot(buttons[randomIndex], volume);
        }
    }
    /// <summary>
    /// Playback is delayed through a coroutine owned by this component, so the sound depends on
    /// this object staying active until the next frame.
    /// </summary>
    public void coinsAddSound(float volume = 1f) {
        StartCoroutine(playCoinsAddedSound(volume));
    }
    IEnumerator playCoinsAddedSound(float volume) {
        // Waits one frame before reading soundStatus, so a change to that setting made during the
        // calling frame is already applied when the sound is chosen.
        yield return null;
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, coinsAdd.Length);
            soundAudioSource.PlayOneShot(coinsAdd[randomIndex], volume);
        }
    }
    /// <summary>
    /// Always plays the third coinsAdd clip, while coinsAddSound picks any clip from the same
    /// array.
    /// </summary>
    public void coinsCollectRewardSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(coinsAdd[2], volume);
        }
    }
    public void coinsSubtractSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, coinsSubtract.Length);
            soundAudioSource.PlayOneShot(coinsSubtract[randomIndex], volume);
        }
    }
    /// <summary>
    /// Each call plays one clip, so a ticking effect needs a call for every tick; overlapping calls
    /// stack instead of replacing each other.
    /// </summary>
    public void clockSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, clock.Length);
            soundAudioSource.PlayOneShot(clock[randomIndex], volume);
        }
    }
    public void customerEnterSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, customerEnter.Length);
            soundAudioSource.PlayOneShot(customerEnter[randomIndex], volume);
        }
    }   
    /// <summary>
    /// Shares the same pattern as customerEnterSound: check soundStatus, draw a random index over
    /// the whole array, then play one shot.
    /// </summary>
    public void customerLeaveSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, customerLeave.Length);
            soundAudioSource.PlayOneShot(customerLeave[randomIndex], volume);
        }
    }

    public void sparckleSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, sparckles.Length);
            soundAudioSource.PlayOneShot(sparckles[randomIndex], volume);
        }
    }
    /// <summary>
    /// coinsCount is a single clip, so this method has no random pick and sounds identical on every
    /// call.
    /// </summary>
    public void coinsCountSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(coinsCount, volume);
        }
    }
    /// <summary>
    /// The six voice-over methods differ only in which array they read. Each array is sampled
    /// independently, so the same line can repeat on consecutive calls.
    /// </summary>
    public void maleWaitingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, maleWaiting.Length);
            soundAudioSource.PlayOneShot(maleWaiting[randomIndex], volume);
        }
    }
    public void maleHappySound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, maleHappy.Length);
            soundAudioSource.PlayOneShot(maleHappy[randomIndex], volume);
        }
    }
    public void maleAngrySound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, maleAngry.Length);
            soundAudioSource.PlayOneShot(maleAngry[randomIndex], volume);
        }
    }

    public void femaleWaitingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, femaleWaiting.Length);
            soundAudioSource.PlayOneShot(femaleWaiting[randomIndex], volume);
        }
    }
    public void femaleHappySound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, femaleHappy.Length);
            soundAudioSource.PlayOneShot(femaleHappy[randomIndex], volume);
        }
    }
    public void femaleAngrySound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, femaleAngry.Length);
            soundAudioSource.PlayOneShot(femaleAngry[randomIndex], volume);
        }
    }

    /// <summary>
    /// The default volume of 1 lets callers omit the argument. The methods without a default
    /// require an explicit volume.
    /// </summary>
    public void itemCookSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, itemCook.Length);
            soundAudioSource.PlayOneShot(itemCook[randomIndex], volume);
        }
    }
    /// <summary>
    /// Single-clip effects from here down play one fixed field. If soundStatus holds anything other
    /// than 1, the call returns without playing anything.
    /// </summary>
    public void cakeOrPiePlaceSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(cakeOrPiePlace, volume);
        }
    }
    public void upgradeItemSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(upgradeItem, volume);
        }
    }
    /// <summary>
    /// A long sizzle or loop clip is still played once per call; calling again before it ends
    /// layers a second copy over the first.
    /// </summary>
    public void grillingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(grilling, volume);
        }
    }
    public void powerUpActiveSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(powerUpActive, volume);
        }
    }
    public void orderGoingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(orderGoing, volume);
        }
    }
    public void orderServeSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(orderServe, volume);
        }
    }
    public void comboActiveSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(comboActive, volume);
        }
    }
    public void itemBurntSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(itemBurnt, volume);
        }
    }
    public void itemPickSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(itemPick, volume);
        }
    }
    public void levelButtonAppearSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(levelButtonAppear, volume);
        }
    }
    public void iceCreamSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(iceCream, volume);
        }
    }
    /// <summary>
    /// Picks at random from itemUnlock, so the unlock effect can vary between calls.
    /// </summary>
    public void itemUnlockSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, itemUnlock.Length);
            soundAudioSource.PlayOneShot(itemUnlock[randomIndex], volume);
        }
    }
    public void itemTapSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(itemTap, volume);
        }
    }
    /// <summary>
    /// The trash clip is drawn at random from its array, and an empty array throws just as in
    /// levelCompleteSound.
    /// </summary>
    public void trashSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, trash.Length);
            soundAudioSource.PlayOneShot(trash[randomIndex], volume);
        }
    }
    public void wrongPickSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(wrongPick, volume);
        }
    }
    /// <summary>
    /// Pouring, boiling, frying and similar process sounds are one-shots, and nothing in this class
    /// stops one early once it has started.
    /// </summary>
    public void pouringSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(pouring, volume);
        }
    }
    public void ovenDoorOpenSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(ovenDoorOpen, volume);
        }
    }
    /// <summary>
    /// Has no default volume, unlike ovenDoorOpenSound, so callers must pass one even though the
    /// two are used as a pair of door sounds.
    /// </summary>
    public void ovenDoorCloseSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(ovenDoorClose, volume);
        }
    }
    public void ovenSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(oven, volume);
        }
    }

    public void grinderSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(grinder, volume);
        }
    }
    public void choppingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(chopping, volume);
        }
    }
    public void saucePouringSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(saucePouring, volume);
        }
    }
    public void itemThrowSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(itemThrow, volume);
        }
    }
    /// <summary>
    /// itemPlaced is sampled at random; with a single clip the index is always 0.
    /// </summary>
    public void itemPlacedSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            int randomIndex = Random.Range(0, itemPlaced.Length);
            soundAudioSource.PlayOneShot(itemPlaced[randomIndex], volume);
        }
    }
    public void golGappyMakingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(golGappyMaking, volume);
        }
    }
    /// <summary>
    /// Takes an optional volume like fryingCompleteSound, so both frying calls can be made without
    /// arguments.
    /// </summary>
    public void fryingSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(frying, volume);
        }
    }
    public void boilingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(boiling, volume);
        }
    }
    /// <summary>
    /// Uses the coinsThrough clip, separate from the coinsAdd and coinsSubtract arrays, and always
    /// plays the same one.
    /// </summary>
    public void coinsThroughSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(coinsThrough, volume);
        }
    }
    public void typingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(typing, volume);
        }
    }
    public void dosaMakingSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(dosaMaking, volume);
        }
    }
    public void placePlateSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(placePlate, volume);
        }
    }
    public void fryingCompleteSound(float volume = 1f) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(fryingComplete, volume);
        }
    }
    public void itemRecieveSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(itemRecieve, volume);
        }
    }
    /// <summary>
    /// Each spin start and stop is a separate one-shot. The stop sound does not cut off a spinning
    /// clip that is still playing, so the two can overlap.
    /// </summary>
    public void spiningSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(spining, volume);
        }
    }
    public void spinStopedSound(float volume) {
        if (PlayerPrefs.GetInt(GameConstants.soundStatus, 1) == 1) {
            soundAudioSource.PlayOneShot(spinStoped, volume);
        }
    }
}
