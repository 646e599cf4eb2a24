/*
 * Keeps one achievement manager alive across scenes that holds player statistics and achievements
 * as a Player_Data object. On first run, marked by a PlayerPrefs flag, it reads the bundled
 * CookingAchievements text asset, copies it to CookingAchievements.json under the persistent data
 * path and sets the flag. On later runs it parses that file instead. Other code changes data in
 * memory and calls saveData to write it back to the same file. getLatestData repeats the load that
 * Awake does.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using System;
using Random = UnityEngine.Random;

public class achievementManager : MonoBehaviour
{

    /// <summary>
    /// Set by the first instance to wake; later duplicates destroy their own GameObject.
    /// </summary>
    public static achievementManager instance;
    public Text tempText;
    Dictionary<string, string> achievementInfo;
    public Player_Data data;
    bool isReady = false;
    String dataAsJson;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

        // Zero, the default when the key is absent, means the bundled data has not yet been copied
        // to the device.
        if (PlayerPrefs.GetInt(GameConstants.isDataLoadedForPlayerAchievements, 0) == 0)
        {
            LoadAndStorDataToDevice();
            // Runs after the load because it writes whatever dataAsJson holds at that moment.
            writeDataOnNewCreateFile();
            PlayerPrefs.SetInt(GameConstants.isDataLoadedForPlayerAchievements, 1);
        }
        else
        {
            LoadAchievementsData();
        }


    }


    // Start is called before the first frame update
    void Start()
    {

    }
    public void getLatestData()
    {
        if (PlayerPrefs.GetInt(GameConstants.isDataLoadedForPlayerAchievements, 0) == 0)
        {
            LoadAndStorDataToDevice();
            writeDataOnNewCreateFile();
            PlayerPrefs.SetInt(GameConstants.isDataLoadedForPlayerAchievements, 1);
        }
        else
        {
            LoadAchievementsData();
        }
    }
    public void LoadAndStorDataToDevice()
    {
        // Read the json from the bundled resource into a string
        string dataPath = "CookingAchievements";
        achievementInfo = new Dictionary<string, string>();

        var jsonTextFile = Resources.Load<TextAsset>(dataPath);

        if (data != null)
        {
            dataAsJson = jsonTextFile.text;
            // Pass the json to JsonUtility, and tell it to create a Player_Data object from it
            data = JsonUtility.FromJson<Player_Data>(dataAsJson);
        }

        isReady = true;
    }

    /// <summary>
    /// Overwrites any existing file with the raw bundled JSON text, not with the current data
    /// object.
    /// </summary>
    public void writeDataOnNewCreateFile()
    {

        File.WriteAllText(Path.Combine(Application.persistentDataPath, "CookingAchievements.json"), dataAsJson);

    }

    public void LoadAchievementsData()
    {
        string fileName = "CookingAchievements.json";

        string filePath = Path.Combine(Application.persistentDataPath, fileName);

        achievementInfo = new Dictionary<string, string>();
        // File.ReadAllText throws if the file is missing, for example when the flag is set but the
        // file was deleted.
        if (filePath != null)
        {
            // Read the json from the file into a string

            dataAsJson = File.ReadAllText(filePath);

            // Pass the json to JsonUtility, and tell it to create a Player_Data object from it
            data = JsonUtility.FromJson<Player_Data>(dataAsJson);

            achievementInfo.Clear();

        }

        isReady = true;
    }

    /// <summary>
    /// Replaces the whole file with the current data, so in-memory changes are kept only after this
    /// call.
    /// </summary>
    public void saveData()
    {
        string jsonData = JsonUtility.ToJson(data);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "CookingAchievements.json"), jsonData);
    }





}

/// <summary>
/// JsonUtility maps JSON keys onto these public fields by name.
/// </summary>
[Serializable]
public class Player_Data
{

    public Player_Stat statistics;
    public List<Achievement> achievements = new List<Achievement>();


}
[Serializable]
public class Player_Stat
{
    public int customer_served;
    public int coins_earned;
    public int gems_earned;
    public int levels_tried;
    public int levels_failed;
    public int angry_customers;
    public int boosts_used;
    public int items_burned;
    public int items_trashed;
    public int customer_likes;

}

[Serializable]
public class Achievement
{
    public string id;
    public string started_at;
    public int status;
    public int stage;
    public float bar_filling;
    public int collect_achive;
    public int no_collection;
    public Stage_targets[]stage_targets;
    public string rank;
    

}

[Serializable]
public class Stage_targets
{
    public int target;
    public int reward;

}
