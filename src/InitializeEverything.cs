/*
 * On Start, switches the music to the level-selection track and immediately loads the "Main Menu"
 * scene by name.
 */
using UnityEngine;

public class InitializeEverything : MonoBehaviour
{
    public GameObject assetBundleBg;

    public AssetsLoadingScript assetLoadingScript;

    public static void loadScene()
    {
        Application.LoadLevel("Main Menu");
    }

    void Start()
    {
        SoundManager._instance.changeTrack(SoundManager._instance.levelSelectionMusic);
        loadScene();
    }
}
