/*
 * Loads one language's key/value pairs from a JSON TextAsset under Resources into a dictionary and
 * answers lookups from it, as a single persisted instance reached through the static instance
 * field. Awake shows or hides MainMenuUI objects depending on whether a language was chosen
 * before. Start reloads the saved language if there is one; otherwise LoadLocalizedText is called
 * with a file name when the player picks a language. After a successful parse, waitForLoadingData
 * reveals the menu objects and makes every captured LocalizedText re-read its text. PlayerPrefs
 * keep the chosen flag and the file name across runs.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System;
using System.Text;
using System.Security.Cryptography;
using LitJson;
using DG.Tweening;
using UnityEngine.Networking;

/// <summary>
/// Shape of one entry in the JSON items array. JsonUtility fills key and value by field name, so
/// renaming either field would leave them unset for existing files.
/// </summary>
[System.Serializable]
public class LocalizationItem
{
	public string key;
	public string value;
}
[System.Serializable]
public class LocalizationData
{
	/// <summary>
	/// Starts as an empty list rather than null before any parse.
	/// </summary>
	public List<LocalizationItem> items = new List<LocalizationItem> ();
}
public class LocalizationManager : MonoBehaviour {



    public GameObject loading;
    public GameObject selectLanguage;

    public static LocalizationManager instance;
	public LocalizationData LData;



	/// <summary>
	/// Rebuilt on each LoadLocalizedText call and null until the first one, so GetLocalizedValue
	/// needs a load to have happened first.
	/// </summary>
	private Dictionary<string,string> localizedText;
	/// <summary>
	/// Set at the end of LoadLocalizedText whether or not the resource was found, so it marks that
	/// a load was attempted.
	/// </summary>
	private bool isReady = false;

	/// <summary>
	/// Set by waitForLoadingData. LocalizedText.Start checks it to decide whether to translate
	/// immediately.
	/// </summary>
	public bool isLoad;

    public MainMenuUI mmu;
	int countNo = 0;

    public GameObject[] objs;
   
    
   
   

	/// <summary>
	/// Filled by FindObjectsOfType, which returns only objects active at that moment, so
	/// waitForLoadingData refreshes only those.
	/// </summary>
	public LocalizedText[] localText;


    private void Awake()
    {
        // The first instance keeps itself. A later duplicate destroys its own object, which Unity
        // does at the end of the frame, so the rest of this Awake still runs for it.
        if (instance == null) {
			instance = this;
		}

		else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad(gameObject);

        localText = FindObjectsOfType<LocalizedText>();
        mmu = FindObjectOfType<MainMenuUI>();


        // With no language chosen yet, objects 0 to 2 are hidden; otherwise object 3 is hidden.
        // waitForLoadingData and chandobject flip these again.
        if (PlayerPrefs.GetInt(GameConstants.isLanguageSelected, 0) == 0)
        {
            mmu.Objectsforchqange[0].SetActive(false);
            mmu.Objectsforchqange[1].SetActive(false);
            mmu.Objectsforchqange[2].SetActive(false);
        }
        else
        {
            mmu.Objectsforchqange[3].SetActive(false);
        }
       
    }


    public void Start()
    {
        

        if (PlayerPrefs.GetInt(GameConstants.isLanguageSelected, 0) == 1)
        {
            CallingWithSavedLanguage();
           
        }

      
    }




    public void CallingWithSavedLanguage()
    {
        Handheld.StartActivityIndicator();
        LoadLocalizedText(PlayerPrefs.GetString(GameConstants.isSeletedLanguage));
        // On a successful load, LoadLocalizedText already calls waitForLoadingData, so this runs
        // it a second time; if the resource is missing, this is the only call.
        waitForLoadingData();
    }





    public void LoadLocalizedText(string fileName)
    {
        string resourceName="";
        Handheld.StartActivityIndicator();
        // The index set here also indexes LocalizedTextRecommend's sprite array, so both orders
        // must match. A name not listed leaves selectedLanguage unchanged and resourceName empty.
        if (fileName== "localizedText_en.json")
        {
            GameConstants.selectedLanguage = 0;
            resourceName = "localizedText_en";
        }

        else if (fileName =="localizedText_japanes.json")
        {
            GameConstants.selectedLanguage = 1;
            resourceName = "localizedText_japanes";
        }

        else if (fileName == "localizedText_korean.json")
        {
            resourceName = "localizedText_korean";
            GameConstants.selectedLanguage = 2;
        }

        else if (fileName == "localizedText_indonesia.json")
        {
            resourceName = "localizedText_indonesia";
            GameConstants.selectedLanguage = 3;
           
        }

        else if (fileName == "localizedText_thai.json")
        {
            resourceName = "localizedText_thai";
            GameConstants.selectedLanguage = 4;
        }

        else if (fileName == "localizedText_turkish.json")
        {
            resourceName = "localizedText_turkish";
            GameConstants.selectedLanguage = 5;
        }

        else  if (fileName == "localizedText_russia.json")
        {
            resourceName = "localizedText_russia";
            GameConstants.selectedLanguage = 6;
        }

        // The chosen flag is set before the resource is checked, so a missing resource still marks
        // a language as chosen on later runs.
        PlayerPrefs.SetInt(GameConstants.isLanguageSelected, 1);
          // A fresh dictionary drops the previous language's entries.
          localizedText = new Dictionary<string, string>();
            string filePath = Path.Combine (Application.streamingAssetsPath, fileName);
        Debug.Log("MA::File Path...................................." + filePath);
        filePath = Application.persistentDataPath + "/" + fileName;
        Debug.Log("MA::File Path persistentDataPath...................................." + filePath);
        // Resources.Load takes the asset name without its extension, which is why resourceName
        // drops ".json".
        TextAsset textFile = Resources.Load<TextAsset>(resourceName);
        Debug.Log("MA::Read Text Asset at PAth...................................." + (textFile != null ? textFile.text : ""));
        if (textFile != null)
        {
            Debug.Log("MA::File Path persistentDataPath Exists...................................." + filePath);
            Debug.Log("MA::File Path Exists...................................." + filePath);

            string dataAsJson = textFile.text;
				// JsonUtility expects an object with an items array, e.g.
				// {"items":[{"key":"Yes","value":"Yes"}]}.
				LData = JsonUtility.FromJson<LocalizationData> (dataAsJson);
				for (int i = 0; i < LData.items.Count; i++) {
					// Dictionary.Add throws on a repeated key. The exception stops the load before
					// the file name is saved and before isReady is set, so each key may appear
					// only once per file.
					localizedText.Add (LData.items [i].key, LData.items [i].value);
				}
			 
				// This reads items[0], so the file needs at least one entry.
				Debug.Log ("for complete" + LData.items [0].key);
				// The file name is saved only after the parse succeeds, and Start reloads it on
				// the next launch.
				PlayerPrefs.SetString (GameConstants.isSeletedLanguage, fileName);
				waitForLoadingData ();

               
        }
        else {
			Debug.LogError ("Cannot find file!");
		}

		isReady = true;
    }




    /// <summary>
    /// Re-captures the LocalizedText and MainMenuUI references, then shows object 3 and hides 0 to
    /// 2, the reverse of waitForLoadingData.
    /// </summary>
    public void chandobject()
    {
        localText = FindObjectsOfType<LocalizedText>();
        mmu = FindObjectOfType<MainMenuUI>();
        mmu.Objectsforchqange[0].SetActive(false);
        mmu.Objectsforchqange[1].SetActive(false);
        mmu.Objectsforchqange[2].SetActive(false);
        mmu.Objectsforchqange[3].SetActive(true);
    }



    //English =0
    //Indonesia = 3
    //Japanese =1
   // Korean =2
   // Russia =6
    //Thailand = 4
    //Turkish = 5





    public void waitForLoadingData()
    {
        
            
        // Reveals objects 0 and 1. Object 2 is shown only when ConsentValue is not 2 and
        // Consent.firstRunOnly is true. Object 3 is hidden, and each captured LocalizedText
        // refreshes itself, though changeText returns early for any whose Start has not run.
        isLoad = true;
        mmu = FindObjectOfType<MainMenuUI>();
        mmu.Objectsforchqange[0].SetActive(true);
        mmu.Objectsforchqange[1].SetActive(true);
        if (PlayerPrefs.GetInt("ConsentValue", 0) != 2 && Consent.firstRunOnly == true)
        {
            mmu.Objectsforchqange[2].SetActive(true);
        }
        mmu.Objectsforchqange[3].SetActive(false);



        for (int i = 0; i < localText.Length; i++)
        {
            localText[i].changeText();
        }
        
    }



    



    private string missingTextString = "Localized text not found";

	/// <summary>
	/// An absent key yields the fixed text, e.g. GetLocalizedValue("Nope") returns "Localized text
	/// not found".
	/// </summary>
	public string GetLocalizedValue(string key)
	{
		string result = missingTextString;
		if (localizedText.ContainsKey(key))
		{
			result = localizedText[key];
		}

		return result;
	}

	public bool GetIsReady()
	{
		return isReady;
	}

}
