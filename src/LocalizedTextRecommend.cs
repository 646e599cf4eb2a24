/*
 * Picks this Image's sprite by GameConstants.selectedLanguage, so recommended needs one sprite per
 * language index, in the loader's order.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizedTextRecommend : MonoBehaviour
{

	
    public Sprite[] recommended;
	private Text text;

    // Use this for initialization
    void Start()
	{
		
            gameObject.GetComponent<Image>().sprite = recommended[GameConstants.selectedLanguage];
       

    }

	

}
