/*
 * Translates a UI Text only when showText or updateText is called, each using the label's current
 * text as the key. A second call therefore looks up the already translated text.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedTextAssets : MonoBehaviour
{

	public string key;
	private Text text;

    // Use this for initialization
    void Start()
	{
		if (key != null)
		{
			key = gameObject.GetComponent<Text>().text;
		}



	}

	public void showText()
	{
		key = gameObject.GetComponent<Text>().text;
		gameObject.GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue(key);
	}
	public void updateText()
	{
		key = gameObject.GetComponent<Text>().text;
		gameObject.GetComponent<Text>().text = LocalizationManager.instance.GetLocalizedValue(key);
	}

}
