/*
 * Translates a CurvedText once in Start, using its current text as the lookup key. It then sets
 * the font size to 10 whatever the translated length.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedTextRecommended : MonoBehaviour
{

	public string key;
	private Text text;

	// Use this for initialization
	void Start()
	{
		if (key != null)
		{
			key = gameObject.GetComponent<CurvedText>().text;
		}

		showText();

	}

	public void showText()
	{
		key = gameObject.GetComponent<CurvedText>().text;
		gameObject.GetComponent<CurvedText>().text = LocalizationManager.instance.GetLocalizedValue(key);
		gameObject.GetComponent<CurvedText>().fontSize = 10;
	}

}
