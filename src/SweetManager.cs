/*
 * Acts on every sweet in the Inspector array from one place: it forwards taps to the GameManager,
 * upgrades the sweets, auto-serves them by add-on component and toggles touch.
 */
using UnityEngine;

public class SweetManager : MonoBehaviour
{
	[Header("Managers")]
	public GameManager gameManager;

	[Header("Scripts")]
	public Sweets[] sweets;

	private void Start()
	{
	}

	public void clickOnSweet(GameObject sweet)
	{
		gameManager.clickeOnSweet(sweet);
	}

	public void upgradItems()
    {
		for(int i = 0; i < sweets.Length; i++)
        {
			Debug.Log("Upgradeing");
			sweets[i].upgradeItem();
        }
    }

	/// <summary>
	/// Auto-serves only sweets that carry an AdOn3 component.
	/// </summary>
	public void adAdOn3InPlateAuto()
    {
		for(int i = 0; i < sweets.Length; i++)
        {
			if(sweets[i].GetComponent<AdOn3>() != null)
            {
				sweets[i].autoServe();
            }
        }
    }

	/// <summary>
	/// Selects sweets by their AdOn4 component.
	/// </summary>
	public void adAdOn2InPlateAuto()
	{
		for (int i = 0; i < sweets.Length; i++)
		{
			if (sweets[i].GetComponent<AdOn4>() != null)
			{
				sweets[i].autoServe();
			}
		}
	}

	public void disableTouch()
    {
		for(int i = 0; i < sweets.Length; i++)
        {
			sweets[i].disableTouch();
        }
    }

	public void enableTouch()
    {
		for(int i = 0; i < sweets.Length; i++)
        {
			sweets[i].enableTouch();
        }
    }
}
