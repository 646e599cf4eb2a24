/*
 * Translates one UI Text by treating its authored text as the lookup key. Awake saves that text in
 * Defaltkey, and changeText and OnEnable replace the label with LocalizationManager's value for
 * it, but only after Start has run. Start translates at once if a language is already loaded.
 * updateText first adopts the label's current text as the new key.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedText : MonoBehaviour
{

	public string key;
	private Text text;
    public string Defaltkey;

    private bool isstartrun;
    private void Awake()
    {
        Defaltkey = gameObject.GetComponent<Text>().text;
        gameObject.GetComponent<Text>().resizeTextForBestFit = true;
    }


    private void OnEnable()
    {
        gameObject.GetComponent<Text>().raycastTarget = false;

        if (!isstartrun)
        {
            return;
        }

        // Looking up Defaltkey rather than the current label means re-enabling repeats the same
        // lookup instead of using already translated text as a key.
        gameObject.GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue(Defaltkey);

    }

    // Use this for initialization
    void Start()
	{
        isstartrun = true;
        if (key != null)
		{
			key = gameObject.GetComponent<Text>().text;
		}
        
		if (LocalizationManager.instance.isLoad == true) {
			showText ();
		}



	}

	public void showText()
	{
        Debug.Log("Tutorial Text" + GetComponent<Text>().text);
        key = gameObject.GetComponent<Text>().text;
		gameObject.GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue(key);
	}

    public void changeText()
    {
        if (!isstartrun)
        {
            return;
        }

        gameObject.GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue(Defaltkey);
    }

    public  void updateText()
    {
        key = gameObject.GetComponent<Text>().text;
        Defaltkey = key;
        if (!isstartrun)
        {
            return;
        }

        Debug.Log("Tutorial Text update " + GetComponent<Text>().text+" "+gameObject.name);
        gameObject.GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue(key);
    }
		
}
