/*
 * Routes items the player taps or finishes cooking onto free plates, and relays plate-wide
 * actions. Each placement method checks the item's component type and scans the matching plate
 * array in index order. It hands the item to the first plate whose flags or can-add check accept
 * it, then returns, and that plate object does the actual placing. The add-on methods destroy an
 * item no plate takes, cooking placement leaves such an item alone, and the bool-returning methods
 * report the outcome to the caller. Bulk methods loop over plate arrays, and the bin methods drive
 * a three-strike counter stored on the GameManager during bonus levels.
 */
using UnityEngine;
using UnityEngine.UI;
	public class PlateManager:MonoBehaviour
	{
		[Header("Managers")]
		public GameManager gameManager;
		[Header("Scrips")]
		public PattyPlate[] pattyPlates;
		public FishPlate[] fishPlates;
		public ShashlikPlate[] shashlikPlates;
		public ChiniesRicePlate[] chiniesRicePlates;
		public DosaPlate[] dosaPlates;
		public PooriPlate[] pooriPlates;
	    public OnionPlate[] onionPlates;
	    public SheeraPlate[] sheeraPlates;
	    public JalaibiPlate[] jalaibiPlates;
	    public PrathaPlate[] prathaPlates;
	    public ShawarmaPlate[] shawarmaPlates;
	    public MandiPlate[] mandiPlates;
	    public FriesPlate[] friesPlates;
	    

		/// <summary>
		/// Passes the tapped plate straight to the GameManager, which does the serving.
		/// </summary>
		public void clickedOnPlate (GameObject plateClicked)
		{
			gameManager.clickedOnItemForServing (plateClicked);

		}

		/// <summary>
		/// Calls upgradeItems on every plate in all thirteen arrays; an empty array is simply
		/// skipped.
		/// </summary>
		public   void upgradePlates ()
		{
		

			for (int i = 0; i < pattyPlates.Length; i++) {

				pattyPlates [i].upgradeItems ();
			}
			for (int j = 0; j < fishPlates.Length; j++) {

				fishPlates [j].upgradeItems ();
			}
			for (int k = 0; k < shashlikPlates.Length; k++) {

				shashlikPlates [k].upgradeItems ();
			}
			for (int l = 0; l < chiniesRicePlates.Length; l++) {

				chiniesRicePlates [l].upgradeItems ();
			}
			for (int m = 0; m < dosaPlates.Length; m++) {

				dosaPlates [m].upgradeItems ();
			}
			for (int n = 0; n < pooriPlates.Length; n++) {

				pooriPlates [n].upgradeItems ();
			}
			
			for (int l = 0; l < onionPlates.Length; l++) {

				onionPlates [l].upgradeItems ();
			}

			for (int o = 0; o < friesPlates.Length; o++) {

				friesPlates [o].upgradeItems ();
			}
			
			for (int p = 0; p < prathaPlates.Length; p++) {

				prathaPlates [p].upgradeItems ();
			}
			
			for (int q = 0; q < shawarmaPlates.Length; q++) {

				shawarmaPlates [q].upgradeItems ();
			}			
			for (int r = 0; r < mandiPlates.Length; r++) {

				mandiPlates [r].upgradeItems ();
			}
			
			for (int s = 0; s < jalaibiPlates.Length; s++) {

				jalaibiPlates [s].upgradeItems ();
			}
			
			for (int l = 0; l < sheeraPlates.Length; l++) {

				sheeraPlates [l].upgradeItems ();
			}


		}
		/// <summary>
		/// A bun goes only to a patty plate that already holds its main item and has no bun and no
		/// first topping yet. With no such plate, the bun object is destroyed.
		/// </summary>
		public  void placePattyBun (GameObject buns)
		{

			// Stops at the first matching plate, so at most one plate receives the bun. The bun
			// must carry a TappingItems component, because its nameOfItem is compared against the
			// plate's orderNames.
			for (int i = 0; i < pattyPlates.Length; i++) {

				if (pattyPlates [i].isAdOn1Added == false && pattyPlates [i].isMainItemPlaced == true && !pattyPlates [i].orderNames.Contains (buns.GetComponent<TappingItems> ().nameOfItem)) {
					pattyPlates [i].placeBun (buns);
					return;
				} 
			}
			Destroy (buns);


		}

		/// <summary>
		/// Picks the plate array by the item's component type. Because this is an else-if chain, an
		/// object with several of these components is handled only by the first match. If no plate
		/// qualifies, the method returns without placing or destroying the item.
		/// </summary>
		public void placeCookingItemInPlate (GameObject item)
		{

			if (item.GetComponent<Patty> () != null) {

				for (int i = 0; i < pattyPlates.Length; i++) {

					// Example: with patty plates [A, B], where A already holds a patty and B is
					// free and unlocked, the patty goes to B; if both are full, nothing happens
					// here.
					if (pattyPlates [i].isMainItemPlaced == false && pattyPlates[i].isLocked==false) {
						
						// On these branches the tutorial ID is sent before placeItem, while the
						// shawarma-meat and mandi-meat branches send theirs after placement.
						if(gameManager.levelNumber ==3)
						{
							Tutorial.instance.sendIDForTutorial("A2");
						}

						pattyPlates [i].placeItem (item);
						return;
					} 
				}

			} else if (item.GetComponent<Fish> () != null) {


				for (int i = 0; i < fishPlates.Length; i++) {

					if (fishPlates [i].isMainItemPlaced == false && fishPlates [i].isLocked == false) {
						
						if(gameManager.levelNumber ==4)
						{
							Tutorial.instance.sendIDForTutorial("B2");
						}
						
						fishPlates [i].placeItem (item);
						return;
					} 
				}
			} else if (item.GetComponent<Shashlik> () != null) {


				for (int i = 0; i < shashlikPlates.Length; i++) {

					if (shashlikPlates [i].isMainItemPlaced == false && shashlikPlates [i].isLocked == false) {
						
						if(gameManager.levelNumber ==23)
						{
							Tutorial.instance.sendIDForTutorial("A2_0");
						}
						
						shashlikPlates [i].placeItem (item);
						return;
					} 
				}
			} else if (item.GetComponent<ChiniesRice> () != null) {


				for (int i = 0; i < chiniesRicePlates.Length; i++) {

					if (chiniesRicePlates [i].isMainItemPlaced == false && chiniesRicePlates [i].isLocked == false) {
						
						if(gameManager.levelNumber ==24)
						{
							Tutorial.instance.sendIDForTutorial("B2_0");
						}
						
						chiniesRicePlates [i].placeItem (item);
						return;
					} 
				}
			} else if (item.GetComponent<Dosa> () != null) {


				for (int i = 0; i < dosaPlates.Length; i++) {

					if (dosaPlates [i].isMainItemPlaced == false && dosaPlates [i].isLocked == false) {
						
						if(gameManager.levelNumber ==46)
						{
							Tutorial.instance.sendIDForTutorial("A2_1");
						}

						dosaPlates [i].placeItem (item);
						return;
					} 
				}
			} else if (item.GetComponent<Poori> () != null) {


				// The poori, bhaji, jalaibi, kabab, shawarma-bread and mandi-rice branches send no
				// tutorial ID.
				for (int i = 0; i < pooriPlates.Length; i++) {

					if (pooriPlates [i].isMainItemPlaced == false && pooriPlates [i].isLocked == false) {
						
						pooriPlates [i].placeItem (item);
						return;
					}
				}
			} else if (item.GetComponent<Bhaji> () != null) {


				for (int i = 0; i < pooriPlates.Length; i++) {

					// Bhaji shares the poori plates but is tracked by its own isBhajiPlaced flag,
					// so a plate can take bhaji whether or not its poori is already in.
					if (pooriPlates [i].isBhajiPlaced == false && pooriPlates [i].isLocked == false) {
						
						pooriPlates [i].placeBhaji (item);
						return;
					} 
				}
			} else if (item.GetComponent<Jalaibi> () != null) {


				// A Jalaibi item from cooking goes to the sheera plates through
				// placeJalaibiOnPlate, not to jalaibiPlates; those plates are filled only by
				// placeJalaibiInPlate.
				for (int i = 0; i < sheeraPlates.Length; i++) {

					if (sheeraPlates [i].isMainItemPlaced == false && sheeraPlates [i].isLocked == false) {
						
						sheeraPlates [i].placeJalaibiOnPlate (item);
						return;
					} 
				}
			} else if (item.GetComponent<Pratha> () != null) {


				for (int i = 0; i < prathaPlates.Length; i++) {

					if (prathaPlates [i].isMainItemPlaced == false && prathaPlates [i].isLocked == false) {
						
						if(gameManager.levelNumber ==87)
						{
							Tutorial.instance.sendIDForTutorial("B2_2");
						}

						prathaPlates [i].placeItem (item);
						return;
					} 
				}
			} else if (item.GetComponent<Kabab> () != null) {


				for (int i = 0; i < prathaPlates.Length; i++) {

					// Kabab uses the pratha plates with its own isKababPlaced flag, whatever the
					// state of the pratha itself.
					if (prathaPlates [i].isKababPlaced == false && prathaPlates [i].isLocked == false) {
						Debug.Log (prathaPlates [i].name+ " coming inside");
						prathaPlates [i].placeKabab (item);
						return;
					} 
				}
			} else if (item.GetComponent<ShawarmaBread> () != null) {


				for (int i = 0; i < shawarmaPlates.Length; i++) {

					if (shawarmaPlates [i].isMainItemPlaced == false && shawarmaPlates [i].isLocked == false) {
						
						shawarmaPlates [i].placeItem (item);
						return;
					} 
				}
			} else if (item.GetComponent<ShawarmaMeat> () != null) {


				for (int i = 0; i < shawarmaPlates.Length; i++) {

					// Meat needs bread already on the plate, and both bread and meat are handed to
					// the same placeItem method.
					if (shawarmaPlates [i].isMeatPlaced == false && shawarmaPlates [i].isLocked == false &&shawarmaPlates[i].isBreadPlaced==true) {
						
						shawarmaPlates [i].placeItem (item);
						
						if(gameManager.levelNumber ==123)
						{
							Tutorial.instance.sendIDForTutorial("A2_3");
						}
						
						return;
					} 
				}
			} else if (item.GetComponent<MandiRice> () != null) {


				for (int i = 0; i < mandiPlates.Length; i++) {

					if (mandiPlates [i].isMainItemPlaced == false && mandiPlates [i].isLocked == false) {
						
						mandiPlates [i].placeItem (item);
						return;
					} 
				}
			} else if (item.GetComponent<MandiMeat> () != null) {


				for (int i = 0; i < mandiPlates.Length; i++) {

					// Unlike shawarma meat, mandi meat checks only isMeatPlaced and the lock, not
					// whether rice is already on the plate.
					if (mandiPlates [i].isMeatPlaced == false && mandiPlates [i].isLocked == false) {
						
						mandiPlates [i].placeItem (item);
						
						if(gameManager.levelNumber ==124)
						{
							Tutorial.instance.sendIDForTutorial("B2_3");
						}
						
						return;
					} 
				}
			}
		}

		/// <summary>
		/// Returns true when an unlocked jalaibi plate without a main item took the item, false
		/// otherwise. Nothing is destroyed, so a false result is left to the caller.
		/// </summary>
		public bool placeJalaibiInPlate(GameObject jalaibiInPlate)
		{
			for (int i = 0; i < jalaibiPlates.Length; i++) {

				if (jalaibiPlates [i].isMainItemPlaced == false && jalaibiPlates [i].isLocked == false) {
					
					if(gameManager.levelNumber ==86)
					{
						Tutorial.instance.sendIDForTutorial("A2_2");
					}
					
					jalaibiPlates [i].placeItem (jalaibiInPlate);
					return true;
				} 
			}

			return false;
		}


		/// <summary>
		/// Onion goes through adAdOn3 to the first unlocked poori plate whose canAd_AdOnOf2 check
		/// passes. The method returns whether any plate took it and never destroys the item.
		/// </summary>
		public bool clickedOnOnion(GameObject item)
		{
			Debug.Log("working.................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>....");
			
			
			
			for (int i = 0; i < pooriPlates.Length; i++) {
				
				if (pooriPlates [i].canAd_AdOnOf2() && pooriPlates [i].isLocked == false) {
					
					if(gameManager.levelNumber ==52)
					{
						Tutorial.instance.sendIDForTutorial("B3_1");
					}
					
					pooriPlates [i].adAdOn3(item);
					
					return true;
				}
				
			}
			return false;
		}
		
		/// <summary>
		/// Fries go through adAdOn3 to the first unlocked shawarma plate that already has meat and
		/// passes canAd_AdOnOf3. The method returns whether a plate took them and sends the same
		/// level-52 tutorial ID as clickedOnOnion.
		/// </summary>
		public bool clickedOnFries(GameObject item)
		{
			Debug.Log("working.................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>....");
			
			
			
			for (int i = 0; i < shawarmaPlates.Length; i++) {
				
				if (shawarmaPlates [i].canAd_AdOnOf3() && shawarmaPlates [i].isLocked == false && shawarmaPlates[i].isMeatPlaced==true) {
					
					if(gameManager.levelNumber ==52)
					{
						Tutorial.instance.sendIDForTutorial("B3_1");
					}
					
					shawarmaPlates [i].adAdOn3(item);
					
					return true;
				}
				
			}
			return false;
		}

		/// <summary>
		/// Switches every fish plate to its long-plate image without checking what the plates hold.
		/// </summary>
		public void changePLateImage()
		{
			for (int i = 0; i < fishPlates.Length; i++) {
				fishPlates [i].changeImageToLongPlate ();
			}
		}


		/// <summary>
		/// Unlike placePattyBun, a fish plate with its main item takes the bun even after its
		/// toppings, but never a second bun; with no such plate, the bun is destroyed.
		/// </summary>
		public  void placeSausageBun (GameObject buns)
		{
			for (int i = 0; i < fishPlates.Length; i++) {

				if (fishPlates [i].isMainItemPlaced == true && !fishPlates [i].orderNames.Contains (buns.GetComponent<TappingItems> ().nameOfItem)) {
					fishPlates [i].placeBun (buns);
					return;
				} 
			}
			Destroy (buns);

		}

		/// <summary>
		/// Each add-on type maps to one plate array and one adding call, and the first plate that
		/// accepts it ends the method. An add-on that matches no branch, or that every plate
		/// refuses, falls through to the Destroy at the end.
		/// </summary>
		public void adAdOn (GameObject adOn)
		{

			if (adOn.GetComponent<AdOn1> () != null) {
				for (int i = 0; i < pattyPlates.Length; i++) {

					if (pattyPlates [i].canAdOnAdded ()) {
						
						if(gameManager.levelNumber ==5)
						{
							Tutorial.instance.sendIDForTutorial("A3");
						}

						pattyPlates [i].adAdOn1 (adOn);
						return;
					} 
				}

			} else if (adOn.GetComponent<AdOn2> () != null) {
				for (int i = 0; i < fishPlates.Length; i++) {

					if (fishPlates [i].canAdOnAdded ()) {

						if(gameManager.levelNumber ==7)
						{
							Tutorial.instance.sendIDForTutorial("B3");
						}
						fishPlates [i].adAdOn2 (adOn);
						return;
					} 

				}

				// Logged only when no fish plate accepted the add-on; control then reaches the
				// Destroy below.
				Debug.Log ("AdOn2  Reqest");
			} else if (adOn.GetComponent<AdOn1_1> () != null) {
				for (int i = 0; i < shashlikPlates.Length; i++) {
					
					if (shashlikPlates [i].canAdOnAdded ()) {
						
						if(gameManager.levelNumber ==25)
						{
							Tutorial.instance.sendIDForTutorial("A3_0");
						}

						shashlikPlates [i].adAdOn1 (adOn);
						return;
					} 
				}
				
			} else if (adOn.GetComponent<AdOn4_1> () != null) {
				for (int i = 0; i < chiniesRicePlates.Length; i++) {

					// AdOn4_1 is tested with canAd_AdOnOf2 but added through adAdOn3 on the
					// chiniesRice plates.
					if (chiniesRicePlates [i].canAd_AdOnOf2()) {
						
						chiniesRicePlates [i].adAdOn3 (adOn);
						return;
					} 
				}

			}
			else if (adOn.GetComponent<AdOn1_2> () != null) {
				for (int i = 0; i < dosaPlates.Length; i++) {
					
					if (dosaPlates [i].canAdOnAdded ()) {
						if(gameManager.levelNumber ==50)
						{
							Tutorial.instance.sendIDForTutorial("A3_1");
						}

						dosaPlates [i].adAdOn1 (adOn);
						return;
					} 
				}
				
			} 
			else if (adOn.GetComponent<AdOn4_2> () != null) {


				for (int i = 0; i < onionPlates.Length; i++) {
					
					// Onion and fries plates are filled like main items, by their isMainItemPlaced
					// and isLocked flags, rather than by a can-add check.
					if (onionPlates [i].isMainItemPlaced == false && onionPlates [i].isLocked == false) {
						
						onionPlates [i].placeOnionOnPlate (adOn);
						return;
					} 
				}

				
			} else if (adOn.GetComponent<AdOn2_3> () != null) {
				for (int i = 0; i < prathaPlates.Length; i++) {
					
					if (prathaPlates [i].canAd_AdOnOf3()) {
						
						prathaPlates [i].adAdOn3 (adOn);
						return;
					} 
				}
				
			} else if (adOn.GetComponent<AdOn2_4> () != null) {
				for (int i = 0; i < mandiPlates.Length; i++) {

					// Mandi plates use their own canAd_AdOnOf3_ofMandi check rather than the
					// shared can-add methods.
					if (mandiPlates [i].canAd_AdOnOf3_ofMandi()) {
						
						
						// The flag is set before adAdOn3 runs, so any check inside adAdOn3 already
						// sees it set.
						mandiPlates [i].isMandiSaledPlaced = true;
						mandiPlates [i].adAdOn3 (adOn);
						
						if(gameManager.levelNumber ==127)
						{
							Tutorial.instance.sendIDForTutorial("B3_3");
						}
						return;
					} 
				}
				
			} 
			
			else if (adOn.GetComponent<AdOn4_5> () != null) {
				for (int i = 0; i < friesPlates.Length; i++) {


					if (friesPlates [i].isMainItemPlaced == false && friesPlates [i].isLocked == false) {

						friesPlates [i].placeFriesPlate (adOn);
						return;
					} 
				}

			}
			// Reached only when no branch returned: either the add-on had no matching component or
			// every plate of its type refused it.
			Destroy (adOn);

		}


		/// <summary>
		/// Second add-on dispatcher, with the same first-accepting-plate rule and the same Destroy
		/// fallback for items no plate takes.
		/// </summary>
		public void adAdOn3 (GameObject adOn)
		{
			
			if (adOn.GetComponent<AdOn4_4> () != null) {
				
				for (int i = 0; i < mandiPlates.Length; i++) {
					
					if (mandiPlates [i].canAd_AdOnOf4_ofMandi()) {
						
						// As with isMandiSaledPlaced in adAdOn, the flag is set before the shared
						// adAdOn3 call. The two mandi add-ons are told apart by their different
						// can-add checks.
						mandiPlates [i].isAdOn2Added = true;
						mandiPlates [i].adAdOn3 (adOn);
						return;
					} 
				}
				
			} 
			else if (adOn.GetComponent<AdOn3> () != null) {
				for (int i = 0; i < pattyPlates.Length; i++) {

					if (pattyPlates [i].canAd_AdOnOf1()) {
						
						pattyPlates [i].adAdOn3 (adOn);
						return;
					} 
				}

			} else if (adOn.GetComponent<AdOn4> () != null) {
				
				for (int i = 0; i < fishPlates.Length; i++) {

					if (fishPlates [i].canAd_AdOnOf2 ()) {
						
						fishPlates [i].adAdOn3 (adOn);
						return;
					} 

				}
			
			} else if (adOn.GetComponent<AdOn3_1> () != null) {
				for (int i = 0; i < shashlikPlates.Length; i++) {

					if (shashlikPlates [i].canAd_AdOnOf1()) {
						
						shashlikPlates [i].adAdOn3 (adOn);
						return;
					} 
				}

			}
			else if (adOn.GetComponent<AdOn2_1> () != null) {
				for (int i = 0; i < chiniesRicePlates.Length; i++) {

					if (chiniesRicePlates [i].canAdOnAdded ()) {
						
						if(gameManager.levelNumber ==27)
						{
							Tutorial.instance.sendIDForTutorial("B3_0");
						}
						
						chiniesRicePlates [i].adAdOn2 (adOn);
						return;
					} 
				}

			}else if (adOn.GetComponent<AdOn3_2> () != null) {
				for (int i = 0; i < dosaPlates.Length; i++) {
					
					if (dosaPlates [i].canAd_AdOnOf1()) {
						
						dosaPlates [i].adAdOn3 (adOn);
						return;
					} 
				}
				
			} else if (adOn.GetComponent<AdOn2_2> () != null) {
				for (int i = 0; i < pooriPlates.Length; i++) {

					if (pooriPlates [i].canAdOnAdded ()) {
						
						pooriPlates [i].adAdOn2 (adOn);
						return;
					} 
				}

			} else if (adOn.GetComponent<AdOn4_3> () != null) {
				for (int i = 0; i < prathaPlates.Length; i++) {
					
					if (prathaPlates [i].canAdOnAdded ()) {
						
						if(gameManager.levelNumber ==92)
						{
							Tutorial.instance.sendIDForTutorial("B3_2");
						}

						prathaPlates [i].adAdOn2 (adOn);
						return;
					} 
				}
				
			} else if (adOn.GetComponent<AdOn1_3> () != null) {
				for (int i = 0; i < jalaibiPlates.Length; i++) {
					
					if (jalaibiPlates [i].canAdOnAdded ()) {
						
						if(gameManager.levelNumber ==90)
						{
							Tutorial.instance.sendIDForTutorial("A3_2");
						}

						jalaibiPlates [i].adAdOn1 (adOn);
						return;
					} 
				}
				
			} else if (adOn.GetComponent<AdOn3_3> () != null) {
				for (int i = 0; i < jalaibiPlates.Length; i++) {
					
					if (jalaibiPlates [i].canAd_AdOnOf3 ()) {
						
						jalaibiPlates [i].adAdOn3 (adOn);
						return;
					} 
				}
				
			} else if (adOn.GetComponent<AdOn1_4> () != null) {
				for (int i = 0; i < shawarmaPlates.Length; i++) {
					
					// A shawarma plate takes this add-on only once meat is on it, in addition to
					// passing canAdOnAdded.
					if (shawarmaPlates [i].canAdOnAdded () && shawarmaPlates[i].isMeatPlaced==true) {
						
						if(gameManager.levelNumber ==125)
						{
							Tutorial.instance.sendIDForTutorial("A3_3");
						}


						shawarmaPlates [i].adAdOn1 (adOn);
						return;
					} 
				}
				
			} else if (adOn.GetComponent<AdOn3_4> () != null) {
				for (int i = 0; i < shawarmaPlates.Length; i++) {
					
					if (shawarmaPlates [i].canAd_AdOnOf3 ()) {
						
						// This branch sends the same tutorial ID on the same level as the AdOn1_3
						// jalaibi branch above.
						if(gameManager.levelNumber ==90)
						{
							Tutorial.instance.sendIDForTutorial("A3_2");
						}

						shawarmaPlates [i].adAdOn3 (adOn);
						return;
					} 
				}
				
			} 
			Destroy (adOn);
			
		}

		/// <summary>
		/// In every level, each binned item updates the side target with binStatusNumber, bumps the
		/// trashed-items statistic and saves it at once. During a bonus level it also counts a
		/// strike, exactly as checkForBunusLevelFail does.
		/// </summary>
		public void itemIsInBin(int binStatusNumber)
		{
			gameManager.setSideTargetStatus (binStatusNumber);
			Debug.Log("working..................>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>.");

			achievementManager.instance.data.statistics.items_trashed++;
			achievementManager.instance.saveData();

			// Bonus mode is read from PlayerPrefs on each call. Any value other than 1, including
			// the default 0 when the key is absent, skips the strike logic.
			if (PlayerPrefs.GetInt (GameConstants.bunusLevelCheck, 0) == 1) {

				
				
				// The icon at the current index is switched off before the index moves on, so
				// strikes dim icons in child order starting from child 0.
				gameManager.trashUI.transform.GetChild (gameManager.itemIsInBinIcon).GetComponent<Image> ().sprite =
					gameManager.iconTrash_off;
				gameManager.itemIsInBinCount = gameManager.itemIsInBinCount + 1;
				gameManager.itemIsInBinIcon = gameManager.itemIsInBinIcon + 1;

				// Example: starting from 0, three strikes raise the count to 1, 2 and 3 and dim
				// children 0, 1 and 2. At 3, both count and index return to 0 before
				// bunusLevelOver is called.
				if(gameManager.itemIsInBinCount ==3)
				{
					gameManager.itemIsInBinCount =0;
					gameManager.itemIsInBinIcon=0;
					gameManager.bunusLevelOver ();
				}

			}
		}


		/// <summary>
		/// Adds a bonus-level strike without touching bin statistics. It shares itemIsInBinCount
		/// and itemIsInBinIcon with itemIsInBin, so strikes from both paths add up toward the same
		/// limit of three.
		/// </summary>
		public void checkForBunusLevelFail()
		{
			if (PlayerPrefs.GetInt (GameConstants.bunusLevelCheck, 0) == 1) {
				
				
				
				gameManager.trashUI.transform.GetChild (gameManager.itemIsInBinIcon).GetComponent<Image> ().sprite =
					gameManager.iconTrash_off;
				gameManager.itemIsInBinCount = gameManager.itemIsInBinCount + 1;
				gameManager.itemIsInBinIcon = gameManager.itemIsInBinIcon + 1;
				
				if(gameManager.itemIsInBinCount ==3)
				{
					gameManager.itemIsInBinCount =0;
					gameManager.itemIsInBinIcon=0;
					gameManager.bunusLevelOver ();
				}
				
			}
		}


		/// <summary>
		/// Only patty and fish plates are freed here; the other plate arrays are left as they are.
		/// </summary>
		public void doFreePlates()
		{
			for (int i = 0; i < pattyPlates.Length; i++) {
				pattyPlates [i].doFreePlates ();
			}
			for (int i = 0; i < fishPlates.Length; i++) {
				fishPlates [i].doFreePlates ();
			}


		}
		// Use this for initialization
		void Start ()
		{

		}
	/// <summary>
	/// Notifies ten of the plate arrays; onion, sheera and fries plates are not included.
	/// </summary>
	public void autoServePowerUpisActive()
	{
		for (int i = 0; i < pattyPlates.Length; i++) {
			
			pattyPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < fishPlates.Length; i++) {
			
			fishPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < shashlikPlates.Length; i++) {
			
			shashlikPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < chiniesRicePlates.Length; i++) {

			chiniesRicePlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < dosaPlates.Length; i++) {
			
			dosaPlates [i].autoServePowerUpisActive ();
		}
		for (int i = 0; i < pooriPlates.Length; i++) {
			
			pooriPlates [i].autoServePowerUpisActive ();
		}
		
		for (int i = 0; i < prathaPlates.Length; i++) {
			
			prathaPlates [i].autoServePowerUpisActive ();
		}
		
		for (int i = 0; i < jalaibiPlates.Length; i++) {
			
			jalaibiPlates [i].autoServePowerUpisActive ();
		}
		
		for (int i = 0; i < shawarmaPlates.Length; i++) {
			
			shawarmaPlates [i].autoServePowerUpisActive ();
		}
			
		for (int i = 0; i < mandiPlates.Length; i++) {
			
			mandiPlates [i].autoServePowerUpisActive ();
		}
		
	}

	/// <summary>
	/// Asks the same ten plate arrays as autoServePowerUpisActive to serve their ready items;
	/// onion, sheera and fries plates are skipped.
	/// </summary>
	public void serveReadyItems()
	{
		for (int i = 0; i < pattyPlates.Length; i++) {
			
			pattyPlates [i].serveReadyItems();
		}
		for (int i = 0; i < fishPlates.Length; i++) {
			
			fishPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < shashlikPlates.Length; i++) {
			
			shashlikPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < chiniesRicePlates.Length; i++) {
			
			chiniesRicePlates [i].serveReadyItems ();
		}
		for (int i = 0; i < dosaPlates.Length; i++) {
			
			dosaPlates [i].serveReadyItems ();
		}
		for (int i = 0; i < pooriPlates.Length; i++) {
			
			pooriPlates [i].serveReadyItems ();
		}
		
		for (int i = 0; i < prathaPlates.Length; i++) {
			
			prathaPlates [i].serveReadyItems ();
		}
		
		for (int i = 0; i < jalaibiPlates.Length; i++) {
			
			jalaibiPlates [i].serveReadyItems ();
		}
		
		for (int i = 0; i < shawarmaPlates.Length; i++) {
			
			shawarmaPlates [i].serveReadyItems ();
		}
		
		for (int i = 0; i < mandiPlates.Length; i++) {
			
			mandiPlates [i].serveReadyItems ();
		}
		
	}


				}
