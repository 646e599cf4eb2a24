/*
 * Routes a tapped raw food item to the first free, unlocked stove of the matching kind, and
 * switches power-up and upgrade state on every stove at once. placeItemOnStove checks the item's
 * food component in a fixed order and hands the item to that stove's getItem. When no stove takes
 * the item, it destroys the item. The power-up methods only set flags on the stoves; the cooking,
 * and how isAutoOn and isInstantCook are read, is handled by the stove components. Burn reports
 * from stoves are passed on unchanged to the GameManager.
 */
using System;
using System.Collections;
using UnityEngine;

public class StoveManager : MonoBehaviour
{
	[Header("Managers")]
	public GameManager gameManager;

	/// <summary>
	/// Each array is filled in the Inspector and searched in index order. An empty array means that
	/// food kind can never be placed, so every tapped item of that kind is destroyed.
	/// </summary>
	[Header("Scripts")]
	public PattyStove[] pattyStove;

	public FishStove[] fishStove;

	public ShashlikStove[] shashlikStove;

	public Chinies_Rice_Stove[] chinies_Rice_Stove;

	public BhajiStove[] bhajiStoves;

	public PooriStove[] pooriStoves;

	public DosaStove[] dosaStoves;

	public PrathaStove[] prathaStoves;

	public KababStove[] kababStoves;

	public JalaibiStove[] jalaibiStoves;

	/// <summary>
	/// Receives items carrying ShawarmaBread.
	/// </summary>
	public ShawarmaStove[] shawarmaStoves;

	/// <summary>
	/// Receives items carrying ShawarmaMeat.
	/// </summary>
	public ShawarmaMachineStove[] shawarmaMachineStoves;

	/// <summary>
	/// Receives items carrying MandiRice; these stoves also have a cover that is animated on
	/// placement.
	/// </summary>
	public RiceCookerStove[] riceCookerStove;

	public MandiMeatStove[] mandiMeatStove;

	/// <summary>
	/// Because of the else-if chain, only the first matching component counts, so an item carrying
	/// both Fish and Patty can only go to fish stoves. Within a kind, the lowest index that is free
	/// and not locked wins. A cooked or burnt item is never placed and falls through to the Destroy
	/// at the end. So does an item whose stoves are all busy or locked, and an item that matches
	/// none of the fourteen kinds.
	/// </summary>
	public void placeItemOnStove(GameObject item)
    {
        Debug.Log("placeedItem stove Called");
		if (item.GetComponent<Fish>() != null)
		{
			for (int i = 0; i < fishStove.Length; i++)
			{
				// Example: with fishStove[0] busy and fishStove[1] free and unlocked, a raw fish
				// goes to index 1, and the return skips the Destroy below.
				if (fishStove[i].isFree && !fishStove[i].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					// The tap sound plays only on a successful placement, so a rejected item is
					// destroyed without sound.
					SoundManager._instance.itemTapSound(1f);
					fishStove[i].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Patty>() != null)
		{
			for (int j = 0; j < pattyStove.Length; j++)
			{
				if (pattyStove[j].isFree && !pattyStove[j].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					pattyStove[j].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<ChiniesRice>() != null)
		{
			for (int k = 0; k < chinies_Rice_Stove.Length; k++)
			{
				if (chinies_Rice_Stove[k].isFree && !chinies_Rice_Stove[k].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					chinies_Rice_Stove[k].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Shashlik>() != null)
		{
			for (int l = 0; l < shashlikStove.Length; l++)
			{
				if (shashlikStove[l].isFree && !shashlikStove[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					shashlikStove[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Bhaji>() != null)
		{
			for (int l = 0; l < bhajiStoves.Length; l++)
			{
				if (bhajiStoves[l].isFree && !bhajiStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					bhajiStoves[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Poori>() != null)
		{
			for (int l = 0; l < pooriStoves.Length; l++)
			{
				if (pooriStoves[l].isFree && !pooriStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					pooriStoves[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Dosa>() != null)
		{
			for (int l = 0; l < dosaStoves.Length; l++)
			{
				if (dosaStoves[l].isFree && !dosaStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					dosaStoves[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Pratha>() != null)
		{
			for (int l = 0; l < prathaStoves.Length; l++)
			{
				if (prathaStoves[l].isFree && !prathaStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					prathaStoves[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Kabab>() != null)
		{
			for (int l = 0; l < kababStoves.Length; l++)
			{
				if (kababStoves[l].isFree && !kababStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					kababStoves[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<MandiRice>() != null)
		{
			for (int l = 0; l < riceCookerStove.Length; l++)
			{
				if (riceCookerStove[l].isFree && !riceCookerStove[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					// The cover tilts to -20 degrees on Z as the rice goes in, and resetCover sets
					// it back flat half a second later.
					riceCookerStove[l].cover.transform.localEulerAngles = new Vector3(0f, 0f, -20f);
					StartCoroutine(resetCover(riceCookerStove[l].cover));
					SoundManager._instance.itemTapSound(1f);
					riceCookerStove[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<MandiMeat>() != null)
		{
            Debug.Log("placeedItem MandiMeatStove Called");
            for (int l = 0; l < mandiMeatStove.Length; l++)
			{
				if (mandiMeatStove[l].isFree && !mandiMeatStove[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					mandiMeatStove[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<Jalaibi>() != null)
		{
			for (int l = 0; l < jalaibiStoves.Length; l++)
			{
				if (jalaibiStoves[l].isFree && !jalaibiStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					jalaibiStoves[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<ShawarmaBread>() != null)
		{
			for (int l = 0; l < shawarmaStoves.Length; l++)
			{
				if (shawarmaStoves[l].isFree && !shawarmaStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					shawarmaStoves[l].getItem(item);
					return;
				}
			}
		}
		else if (item.GetComponent<ShawarmaMeat>() != null)
		{
			for (int l = 0; l < shawarmaMachineStoves.Length; l++)
			{
				if (shawarmaMachineStoves[l].isFree && !shawarmaMachineStoves[l].isLocked && !item.GetComponent<CookingItem>().isCooked && !item.GetComponent<CookingItem>().isBurnt)
				{
					SoundManager._instance.itemTapSound(1f);
					shawarmaMachineStoves[l].getItem(item);
					return;
				}
			}
		}
		// Reached whenever no stove accepted the item, so a tapped object never stays in the scene
		// unplaced.
		UnityEngine.Object.Destroy(item);
	}

	/// <summary>
	/// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the cover stays tilted until
	/// the game resumes.
	/// </summary>
	private IEnumerator resetCover(GameObject cover)
	{
		yield return new WaitForSeconds(0.5f);
		cover.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Sets isAutoOn on every stove in all fourteen arrays. Nothing in this class sets it back to
	/// false.
	/// </summary>
	public void saveBurntPowerUp()
	{
		for (int i = 0; i < pattyStove.Length; i++)
		{
			pattyStove[i].isAutoOn = true;
		}
		for (int j = 0; j < fishStove.Length; j++)
		{
			fishStove[j].isAutoOn = true;
		}
		for (int k = 0; k < shashlikStove.Length; k++)
		{
			shashlikStove[k].isAutoOn = true;
		}
		for (int l = 0; l < chinies_Rice_Stove.Length; l++)
		{
			chinies_Rice_Stove[l].isAutoOn = true;
		}
		for (int l = 0; l < dosaStoves.Length; l++)
		{
			dosaStoves[l].isAutoOn = true;
		}
		for (int l = 0; l < pooriStoves.Length; l++)
		{
			pooriStoves[l].isAutoOn = true;
		}
		for (int l = 0; l < bhajiStoves.Length; l++)
		{
			bhajiStoves[l].isAutoOn = true;
		}
		for (int l = 0; l < jalaibiStoves.Length; l++)
		{
			jalaibiStoves[l].isAutoOn = true;
		}
		for (int l = 0; l < prathaStoves.Length; l++)
		{
			prathaStoves[l].isAutoOn = true;
		}
		for (int l = 0; l < kababStoves.Length; l++)
		{
			kababStoves[l].isAutoOn = true;
		}
		for (int l = 0; l < riceCookerStove.Length; l++)
		{
			riceCookerStove[l].isAutoOn = true;
		}
		for (int l = 0; l < mandiMeatStove.Length; l++)
		{
			mandiMeatStove[l].isAutoOn = true;
		}
		for (int l = 0; l < shawarmaStoves.Length; l++)
		{
			shawarmaStoves[l].isAutoOn = true;
		}
		for (int l = 0; l < shawarmaMachineStoves.Length; l++)
		{
			shawarmaMachineStoves[l].isAutoOn = true;
		}
	}

	/// <summary>
	/// Turns on isInstantCook for every stove of every kind. As with isAutoOn, this class only sets
	/// the flag and never clears it.
	/// </summary>
	public void activeInstantCooking()
	{
		for (int i = 0; i < pattyStove.Length; i++)
		{
			pattyStove[i].isInstantCook = true;
		}
		for (int j = 0; j < fishStove.Length; j++)
		{
			fishStove[j].isInstantCook = true;
		}
		for (int k = 0; k < shashlikStove.Length; k++)
		{
			shashlikStove[k].isInstantCook = true;
		}
		for (int l = 0; l < chinies_Rice_Stove.Length; l++)
		{
			chinies_Rice_Stove[l].isInstantCook = true;
		}
		for (int l = 0; l < dosaStoves.Length; l++)
		{
			dosaStoves[l].isInstantCook = true;
		}
		for (int l = 0; l < pooriStoves.Length; l++)
		{
			pooriStoves[l].isInstantCook = true;
		}
		for (int l = 0; l < bhajiStoves.Length; l++)
		{
			bhajiStoves[l].isInstantCook = true;
		}
		for (int l = 0; l < jalaibiStoves.Length; l++)
		{
			jalaibiStoves[l].isInstantCook = true;
		}
		for (int l = 0; l < prathaStoves.Length; l++)
		{
			prathaStoves[l].isInstantCook = true;
		}
		for (int l = 0; l < kababStoves.Length; l++)
		{
			kababStoves[l].isInstantCook = true;
		}
		for (int l = 0; l < riceCookerStove.Length; l++)
		{
			riceCookerStove[l].isInstantCook = true;
		}
		for (int l = 0; l < mandiMeatStove.Length; l++)
		{
			mandiMeatStove[l].isInstantCook = true;
		}
		for (int l = 0; l < shawarmaStoves.Length; l++)
		{
			shawarmaStoves[l].isInstantCook = true;
		}
		for (int l = 0; l < shawarmaMachineStoves.Length; l++)
		{
			shawarmaMachineStoves[l].isInstantCook = true;
		}
	}

	/// <summary>
	/// Calls upgradeItems once on each stove in all fourteen arrays. A second call upgrades each
	/// stove again, so any limit on repeated upgrades must live in the stoves.
	/// </summary>
	public void upgradeStoves()
	{
		for (int i = 0; i < fishStove.Length; i++)
		{
			fishStove[i].upgradeItems();
		}
		for (int j = 0; j < pattyStove.Length; j++)
		{
			pattyStove[j].upgradeItems();
		}
		for (int k = 0; k < shashlikStove.Length; k++)
		{
			shashlikStove[k].upgradeItems();
		}
		for (int l = 0; l < chinies_Rice_Stove.Length; l++)
		{
			chinies_Rice_Stove[l].upgradeItems();
		}
		for (int l = 0; l < dosaStoves.Length; l++)
		{
			dosaStoves[l].upgradeItems();
		}
		for (int l = 0; l < pooriStoves.Length; l++)
		{
			pooriStoves[l].upgradeItems();
		}
		for (int l = 0; l < bhajiStoves.Length; l++)
		{
			bhajiStoves[l].upgradeItems();
		}
		for (int l = 0; l < kababStoves.Length; l++)
		{
			kababStoves[l].upgradeItems();
		}
		for (int l = 0; l < riceCookerStove.Length; l++)
		{
			riceCookerStove[l].upgradeItems();
		}
		for (int l = 0; l < mandiMeatStove.Length; l++)
		{
			mandiMeatStove[l].upgradeItems();
		}
		for (int l = 0; l < jalaibiStoves.Length; l++)
		{
			jalaibiStoves[l].upgradeItems();
		}
		for (int l = 0; l < prathaStoves.Length; l++)
		{
			prathaStoves[l].upgradeItems();
		}
		for (int l = 0; l < shawarmaStoves.Length; l++)
		{
			shawarmaStoves[l].upgradeItems();
		}
		for (int l = 0; l < shawarmaMachineStoves.Length; l++)
		{
			shawarmaMachineStoves[l].upgradeItems();
		}
	}

	/// <summary>
	/// Passes the stove's burn code straight to GameManager.setSideTargetStatus; this class does
	/// not interpret the number.
	/// </summary>
	public void itemIsBurnt(int burnStatusNumber)
	{
		gameManager.setSideTargetStatus(burnStatusNumber);
	}

	/// <summary>
	/// Frees only the fish and patty stoves; the other twelve kinds are not touched here.
	/// </summary>
	public void doFreeStoves()
	{
		for (int i = 0; i < fishStove.Length; i++)
		{
			fishStove[i].doFreeStoves();
		}
		for (int j = 0; j < pattyStove.Length; j++)
		{
			pattyStove[j].doFreeStoves();
		}
	}

	private void Start()
	{
	}
}
