/*
 * Opens a world when the player holds enough keys. It fills a loading bar for about five seconds,
 * then shows only the chosen world object and hides the others. The loading panel and fill image
 * come from the main menu UI, while keys, gems and sounds come from shared singletons. unlockWorld
 * separately grants a one-time reward, guarded by a saved flag.
 */
using System.Collections;
using UnityEngine;

public class ActiveNewWorld : MonoBehaviour
{
    public MainMenuUI mainMenuUI;
    public GameObject[] worlds; 

    /// <summary>
    /// Having exactly the required number of keys is enough, because the check is greater-or-equal.
    /// With too few keys, the gate's needKeys value is handed to the UI to explain the refusal, and
    /// no loading starts.
    /// </summary>
    public void loadWorld(GameObject worldGate)
    {
        if (ItemsEconomy.instance.GET_KEYS >= worldGate.GetComponent<NewWorld>().needKeys)
        {
            mainMenuUI.loading.SetActive(true);
            StartCoroutine(loadSelectedWorld(worldGate.GetComponent<NewWorld>().worldNumber));
        }
        else
        {
            mainMenuUI.ShowWhyWorldCantOpen(worldGate.GetComponent<NewWorld>().needKeys);
        }
    }

    /// <summary>
    /// Adds 0.1 to the fill every half second until the value reaches 1, so the world switches
    /// after about ten steps, or about five seconds.
    /// </summary>
    IEnumerator loadSelectedWorld(int worldNumber)
    {
        float counter = 0;

        while (counter < 1)
        {
            counter += 0.1f;
            mainMenuUI.fillLoadingImage.fillAmount = counter;
            yield return new WaitForSeconds(0.5f);
        }
        // The position of each object in worlds must match its world number. A number outside the
        // array leaves every world hidden.
        for (int i = 0; i < worlds.Length; i++)
        {
            if (worldNumber == i)
            {
                worlds[i].SetActive(true);
            }
            else
            {
                worlds[i].SetActive(false);
            }
        }
        mainMenuUI.loading.SetActive(false);
        mainMenuUI.fillLoadingImage.fillAmount = 0f;
        SoundManager._instance.sparckleSound();
    }


    public void unlockWorld()
    {
        // The saved flag stays 1 after the first call, so the achievement unlock and the gem
        // assignment happen only once while that value is stored.
        if(PlayerPrefs.GetInt(GameConstants.unlockNewWorld,0) == 0){
            PlayerPrefs.SetInt(GameConstants.unlockNewWorld,1);
            GoogleGameCenter.unlockAchievement(GameConstants.achievmentNewWorldUnlock);
            ItemsEconomy.instance.SET_GET_TOTAL_GEMS_OF_GAME = 5;
        }
    }
}
