/*
 * Holds the sauce objects and relays actions to them. Taps go to the GameManager, while instant
 * cooking, upgrades and touch enabling or disabling are applied to every sauce in the array.
 */
using UnityEngine;
	public class SauceManager:MonoBehaviour
	{
		[Header("Managers")]
		public GameManager gameManager;


		[Header("Scripts")]
		public Sauce[] sauces;
	    
		// Use this for initialization
		void Start ()
		{

		}

		public  void instantCookPowerUp()
		{
			for (int i = 0; i < sauces.Length; i++) {
				sauces [i].activeInstantCooking ();
			}
		}

		public void clickOnSauce(GameObject sauce )  
		{
			gameManager.clickeOnSauce (sauce); 
		}
		public void upgradSauce()
		{
			for (int i = 0; i < sauces.Length; i++) {
				sauces [i].upgradeItem ();
			}
		}

		/// <summary>
		/// Auto-serves only sauces carrying an AdOn3 component; adAdOn2InPlateAuto does the same
		/// for sauces with AdOn4.
		/// </summary>
		public void adAdOn3InPlateAuto()
		{
			for (int i = 0; i < sauces.Length; i++) {
				
				if (sauces [i].GetComponent<AdOn3> () != null) {
					sauces [i].autoServe ();
				}
			}
		}
		public void adAdOn2InPlateAuto()
		{
			for (int i = 0; i < sauces.Length; i++) {
				
				if (sauces [i].GetComponent<AdOn4> () != null) {
					sauces [i].autoServe ();
				}
			}
		}

		public void disableTouch()
		{
			for (int i = 0; i < sauces.Length; i++) {
				
				sauces [i].disableTouch ();
				
			}
		}

		public void enableTouch()
		{
			for (int i = 0; i < sauces.Length; i++) {
				
				sauces [i].enableTouch ();
				
			}
		}

	}
