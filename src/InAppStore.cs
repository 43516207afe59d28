/*
 * Switches the store's panels according to the button name passed to Get_MainStore. Each call
 * plays the click sound, then shows and hides panels for the matching name; a name that matches no
 * branch only plays the sound. Start must run first, since it caches the AudioSource.
 */
using UnityEngine;

public class InAppStore : MonoBehaviour
{

		public GameObject MainStore;
		public GameObject Store;
		public GameObject CashShop;
		public GameObject CoinShop;
		public GameObject WeaponShop;
		public GameObject weapon_1st;
		public GameObject weapon_2nd;
		public GameObject Home;
		AudioSource Buttonclick;

		// Use this for initialization
		void Start ()
		{
				Buttonclick=gameObject.GetComponent<AudioSource>();
		}
		
		public void Get_MainStore (string name)
		{
				Buttonclick.Play();
				if (name == "cash") {
						CashShop.SetActive (true);
						Store.SetActive (false);
				}
				if (name == "coins") {
						CoinShop.SetActive (true);
						Store.SetActive (false);
				}

				if (name == "weapon") {
						WeaponShop.SetActive (true);
						Store.SetActive (false);
				}

				if (name == "back") {
						Store.SetActive (true);
						WeaponShop.SetActive (false);
						CoinShop.SetActive (false);
						CashShop.SetActive (false);
				}

				// Leaves the store and resets it to its top panel, so it reopens there next time.
				if (name == "home") {
						MainStore.SetActive (false);
						Home.SetActive (true);
						Store.SetActive (true);
						WeaponShop.SetActive (false);
						CoinShop.SetActive (false);
						CashShop.SetActive (false);
				}
				
				// next and previous swap between the two weapon pages.
				if(name=="next") {
						weapon_2nd.SetActive(true);
						weapon_1st.SetActive(false);
				}
				
				if(name=="previous") {
						weapon_2nd.SetActive(false);
						weapon_1st.SetActive(true);
				}
		}
}
