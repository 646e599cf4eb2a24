/*
 * After a 5-second delay from Start, loads offer data into item_data, a JsonUtility-serializable
 * DialogBase holding OfferItems key/value pairs. On first run, which the PlayerPrefs flag at 0
 * marks, it reads the bundled "Offer" text resource, copies that raw JSON to Offer.json under
 * persistentDataPath and sets the flag. On later runs it parses that file instead. saveData writes
 * the current item_data back to the same file, so later loads see those changes.
 */
using System.IO;
using UnityEngine;

[System.Serializable]
public class DialogBase
{
    public bool isEnabled;
    public int OfferId;
    public string Sku;
    public string offerimglink;
    public OfferItems[] Items;
}

[System.Serializable]
public class OfferItems
{
    public string key;
    public int value;
}

public class OfferManager : MonoBehaviour
{
    public static OfferManager instance;
    public DialogBase item_data;   
    private string dataAsJson;
    private bool isReady;

    void Start()
    {
        // The method is called by its name string, so renaming getLatestData stops this call
        // without a compile error.
        Invoke("getLatestData", 5f);
    }

    public void LoadAndStorDataToDevice()
    {
        TextAsset content = Resources.Load<TextAsset>("Offer");
        if (item_data != null)
        {
            dataAsJson = content.text;
            item_data = JsonUtility.FromJson<DialogBase>(dataAsJson);           
        }
        isReady = true;
    }

    public void writeDataOnNewCreateFile()
    {
        string filePath = Path.Combine(Application.persistentDataPath, "Offer.json");
        File.WriteAllText(filePath, dataAsJson);
    }

    public void getLatestData()
    {      
        if(PlayerPrefs.GetInt(GameConstants.isDataLoadedForOfferItems,0)==0)
        {
            LoadAndStorDataToDevice();
            writeDataOnNewCreateFile();
            // The flag is set only after the file write, so if the write throws, the next launch
            // repeats the first-run path.
            PlayerPrefs.SetInt(GameConstants.isDataLoadedForOfferItems, 1);
        }
        else
        {
            LoadOfferData();
        }    
    }

    public void LoadOfferData()
    {  
        string filename = "Offer" + ".json";
        string filePath = Path.Combine(Application.persistentDataPath, filename);

        if (File.Exists(filePath))
        {
            dataAsJson = File.ReadAllText(filePath);
            item_data = JsonUtility.FromJson<DialogBase>(dataAsJson);
        }
        else
        {
            // When the file is missing, item_data keeps whatever value it already had, and isReady
            // is still set.
            Debug.LogError("Cannot find file!");
        }

        isReady = true;
    }

    public void saveData()
    {
        string offerJson = JsonUtility.ToJson(item_data);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, "Offer.json"), offerJson);
    }    

    // Update is called once per frame

    void Update()
    {

    }

}
