/*
 * Drives the main menu's panels for character, weapon and level choice, and the gun shop, keeping
 * every choice and balance in PlayerPrefs. UI buttons call the public handlers with a name or
 * number; each plays the click sound, swaps which panels are active, and many end in
 * SetPrice_unlockGuns, which redraws balances, the current gun, its three-gun strip and the level
 * buttons from saved values. GunNumber, kept between 0 and 11 by Next_Function and
 * Previous_Function, is the shared cursor into the gun arrays. Start must run before any handler,
 * since it caches the click AudioSource and sets instance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
		/// <summary>
		/// Set in Start, so it is null until this menu has started; the last MainMenu to start
		/// replaces it.
		/// </summary>
		public static MainMenu instance;
		public GameObject Main_Menu;
		public GameObject Guns_Selection;
		public GameObject Level_Selection;
		public GameObject Guns_Store;
		public GameObject Exit_game;
		public GameObject characterPop;
		public GameObject PlayerImage;
		public GameObject SecondaryPOp;
		public GameObject NextButton;
		public GameObject PreviousButton;
		public GameObject GunLock;
		public GameObject priceGun;
		public GameObject PlayButton;
		public GameObject Loading;
		public GameObject Splsh;
		public GameObject MissionButton;
		public GameObject LockImage;
		public GameObject tempGun;
		public GameObject PlayGun;
		public GameObject Secondary;
		public GameObject Primary;

		public GameObject BoyHighLight;
		public GameObject GirlHighLight;
		public Image gun_image;
		public Image gun_info;
		public Image gun_1child;
		public Image gun_2child;
		public Image gun_3child;
		public Image Level_info;

		public Image player;
		public Image playerDetail;
		public Text Gun_name;
		public Text Gun_coins;
		public Text Gun_Cash;
		public Text Game_Coins;
		public Text Game_cash;
		public Sprite BoySprite;
		public Sprite GirlSprite;
		public Sprite BoyDetailSprite;
		public Sprite GirlDetailSprite;
		/// <summary>
		/// At least three entries each, one per slot of the gun strip: slot i shows Equiped when
		/// that gun is owned and Child_Lock when it is not.
		/// </summary>
		public GameObject [] Child_Lock;
		public GameObject [] Equiped;
		/// <summary>
		/// Guns_names, Price, Cash, guns_Sprite, gunInfo_Sprite and gunchild_Sprite are indexed by
		/// gun number, so each needs at least 12 entries for numbers 0 to 11.
		/// </summary>
		public string [] Guns_names;
		public int[] Price;
		public int[] Cash;
		public Sprite [] guns_Sprite;
		public Sprite [] gunInfo_Sprite;
		public Sprite [] gunchild_Sprite;
		public Sprite[] LevelSelection_Sprite;
		/// <summary>
		/// SetPrice_unlockGuns opens entries 0 through the saved LevelComplete value, so
		/// LevelSelection_Button and LevelSelection_Lock each need at least LevelComplete+1
		/// entries.
		/// </summary>
		public Button[] LevelSelection_Button;
		public GameObject[] LevelSelection_Lock;
		/// <summary>
		/// Cursor into the gun arrays; 0 is the starting gun, which Start always marks as owned.
		/// </summary>
		int GunNumber = 0;
		AudioSource Buttonclick;
		// Use this for initialization
		void Start ()
		{		
				instance=this;
				GunNumber=0;
				// Both keys are reset on every start of the menu, so the chosen level falls back
				// to 1 and the character to the boy until the player picks again.
				PlayerPrefs.SetInt ("LevelNumber", 1);
				PlayerPrefs.SetInt ("selectedcharacter", 1);
				// GunNumber is 0 here, so this writes gunGet0: the first gun is always owned.
				PlayerPrefs.SetString ("gunGet" + GunNumber, "true");

				Buttonclick = this.gameObject.GetComponent<AudioSource>();
				// The nextlevel flag sends the player straight to level selection and skips the
				// splash; it is cleared so the next plain load shows the splash again.
				if (PlayerPrefs.GetString ("nextlevel") == "true") {
						PlayerPrefs.SetString ("nextlevel", "false");
						Main_Menu.SetActive (false);
						Level_Selection.SetActive (true);
						Splsh.SetActive (false);
				} else {
						Splsh.SetActive (true);
						// HideSplash turns the splash off after 2 seconds.
						Invoke ("HideSplash", 2);

				}
				// Runs last so the balances, gun details and level buttons show the saved values
				// once the panels are set.
				SetPrice_unlockGuns ();
		}
		
		void Update ()
		{
	            	
		}

		//When play,particular character is turned on to display that it is selected
		public void MainMenu_Function (string button)
		{
				// Each branch compares against a fixed name; a name that matches none only plays
				// the click.
				Buttonclick.Play();
				//applovin show
				if (button == "play") {
						// Both highlights are hidden now and Somewait turns the right one on a
						// second later, after the character popup opens.
						BoyHighLight.SetActive (false);
						GirlHighLight.SetActive (false);
						StartCoroutine (Somewait ());
						Main_Menu.SetActive (false);
						characterPop.SetActive (true);
						// AdsManager is reached through its static instance, which must exist when
						// the button is pressed.
						AdsManager.instance.ShowAppLovin ();
				}
				if (button == "more") {
						AdsManager.instance.MoreApps ();
				}
				if (button == "rateus") {
						AdsManager.instance.RateUs ();
				}
				if (button == "store") {
						Main_Menu.SetActive (false);
						Guns_Store.SetActive (true);
				}
				// Only shows the confirm dialog; quitting waits for Exit_Function with "yes".
				if (button == "exit") {
						AdsManager.instance.ShowChartBoost ();
						Exit_game.SetActive (true);
				}
		}
		//selecting characters
		public void character_selection (string button)
		{
				// Every call ends with HighLight, so the highlight follows the saved character
				// whichever button was pressed.
				Buttonclick.Play();
				if (button == "boy") {
						// Skips the sprite swap when the boy is already selected; PlayerImage is
						// switched off before the swap and back on after it.
						if (PlayerPrefs.GetInt ("selectedcharacter") != 1) {
								PlayerImage.SetActive (false);
						player.sprite = BoySprite;
						
						playerDetail.sprite = BoyDetailSprite;
						// SetNativeSize makes the Image take the pixel size of the sprite just
						// set.
						player.SetNativeSize();
								
								PlayerPrefs.SetInt ("selectedcharacter", 1);
								PlayerImage.SetActive (true);
						}
				}
				if (button == "girl") {
						// Same as the boy branch with value 2; HighLight treats any value other
						// than 1 as the girl.
						if (PlayerPrefs.GetInt ("selectedcharacter") != 2) {
								PlayerImage.SetActive (false);
						player.sprite = GirlSprite;
						playerDetail.sprite = GirlDetailSprite;
						player.SetNativeSize();
						
								
								PlayerPrefs.SetInt ("selectedcharacter", 2);
								PlayerImage.SetActive (true);
						}
				}
				if (button == "select") {
						characterPop.SetActive (false);
						Guns_Selection.SetActive (true);
				}
				if (button == "store") {
						Guns_Store.SetActive (true);
						characterPop.SetActive (false);
				}
				// home and back both return to the main menu.
				if (button == "home") {
						characterPop.SetActive (false);
						Main_Menu.SetActive (true);
				}
				if (button == "back") {
						characterPop.SetActive (false);
						Main_Menu.SetActive (true);
				}
				HighLight ();
		}
		//onclick of weapon
		public void Weaponselection_function (string name)
		{
				Buttonclick.Play();
				// The level buttons were already opened by earlier SetPrice_unlockGuns calls, such
				// as the one in Start.
				if (name == "play") {
						Level_Selection.SetActive (true);
						Guns_Selection.SetActive (false);
						AdsManager.instance.ShowChartBoost ();
				}

				if (name == "select") {
						// Gun 0 can be taken straight away; any other gun first opens
						// SecondaryPOp, whose ok and close buttons come back into this method.
						if (GunNumber == 0) {
								PlayGun.SetActive (true);
								PlayButton.SetActive (false);
						} else {
								SecondaryPOp.SetActive (true);
						}
				}
				// In ok and close, SecondaryPOp is set active and then inactive in the same call,
				// so it ends hidden; ok swaps PlayButton for PlayGun and close swaps them back.
				if (name == "ok") {
						PlayGun.SetActive (true);
						SecondaryPOp.SetActive (true);
						PlayButton.SetActive (false);
						SecondaryPOp.SetActive (false);
				}
				if (name == "close") {
						PlayGun.SetActive (false);
						SecondaryPOp.SetActive (true);
						PlayButton.SetActive (true);
						SecondaryPOp.SetActive (false);
				}
				if (name == "store") {
						Guns_Store.SetActive (true);
						Guns_Selection.SetActive (false);
				}
				if (name == "back") {
						characterPop.SetActive (true);
						Guns_Selection.SetActive (false);
						BoyHighLight.SetActive (false);
						GirlHighLight.SetActive (false);
						// Same delayed highlight as the play button of the main menu.
						StartCoroutine (Somewait ());
						
				}

		}
		//function for unlocked level using images
		public void LeveSelection_Function (int number)
		{
				Buttonclick.Play();
				// number is 1-based: number 1 shows LevelSelection_Sprite[0].
				Level_info.sprite = LevelSelection_Sprite [number - 1];
				// Only this handler, not LeveSelection_Lock, saves the level number; PlayerPrefs
				// keeps it across the GamePlay load in Mission_function.
				PlayerPrefs.SetInt ("LevelNumber", number);
			
				MissionButton.SetActive (true);
				LockImage.SetActive (false);
		    SetPrice_unlockGuns (); 
				
		}
		//function for locked level using images
		public void LeveSelection_Lock (int number)
		{
				Buttonclick.Play();
				Level_info.sprite = LevelSelection_Sprite [number - 1];
				// Shows the level's picture but hides the mission button, so a locked level can be
				// viewed but not started from here.
				LockImage.SetActive (true);
				MissionButton.SetActive (false);
		}
		public void Mission_function (string name)
		{
				Buttonclick.Play();
				if (name == "mission") {
						Loading.SetActive (true);
						AdsManager.instance.ShowUnityAd ();
						// The scene load ends this menu; LevelNumber and Weaponselect stay in
						// PlayerPrefs across it.
						Application.LoadLevel ("GamePlay");

				}
				if (name == "back") {
						Level_Selection.SetActive (false);
						Guns_Selection.SetActive (true);
			
				}
				if (name == "store") {
						Level_Selection.SetActive (false);
						Guns_Store.SetActive (true);
                   
				}
		}
		//similarly for all the functions below
		public void Next_Function ()
		{
				Buttonclick.Play();
				// tempGun is switched off before the new gun's data is written and back on after.
				tempGun.SetActive (false);
				PreviousButton.SetActive (true);
				GunNumber++;
				// Clamps at 11, the last gun: from 10 one press gives 11 and hides Next, and a
				// further press stays at 11.
				if (GunNumber >= 11) {
						NextButton.SetActive (false);
						GunNumber = 11;
				}
				// These lines fill the same fields that SetPrice_unlockGuns fills again at the end
				// of this method.
				Gun_coins.text = Price [GunNumber].ToString ();
				Gun_Cash.text = Cash [GunNumber].ToString ();
				Gun_name.text = Guns_names [GunNumber];
				gun_image.sprite = guns_Sprite [GunNumber];
				gun_info.sprite = gunInfo_Sprite [GunNumber];
				tempGun.SetActive (true);
				// Any gun past the first is shown as a secondary weapon here.
				Primary.SetActive (false);
				Secondary.SetActive (true);
				// PlayButton is shown here, but SetPrice_unlockGuns runs last and hides it again
				// when the gun is not owned.
				PlayButton.SetActive (true);
				PlayGun.SetActive (false);
				SetPrice_unlockGuns ();
		}

		public void Previous_Function ()
		{
				Buttonclick.Play();
				tempGun.SetActive (false);
				NextButton.SetActive (true);
				GunNumber--;
				// Clamps at 0: reaching the first gun hides Previous and switches back to the
				// primary display; other numbers leave Primary and Secondary as they were.
				if (GunNumber <= 0) {
						GunNumber = 0;
						PreviousButton.SetActive (false);
						Primary.SetActive (true);
						Secondary.SetActive (false);
				}
				Gun_coins.text = Price [GunNumber].ToString ();
				Gun_Cash.text = Cash [GunNumber].ToString ();
				Gun_name.text = Guns_names [GunNumber];
				gun_image.sprite = guns_Sprite [GunNumber];
				gun_info.sprite = gunInfo_Sprite [GunNumber];
				tempGun.SetActive (true);
				PlayButton.SetActive (true);
				PlayGun.SetActive (false);
				
	            SetPrice_unlockGuns (); 
		}
		//SellButton function
		public void BuyGuns_Function ()
		{
				Buttonclick.Play();
				// Needs both balances to cover the gun: with 500 coins, 10 cash and a gun at 300
				// coins and 5 cash, the buy leaves 200 and 5.
				if (PlayerPrefs.GetInt ("GameCoins") >= Price [GunNumber] && PlayerPrefs.GetInt ("GameCash") >= Cash [GunNumber]) { 
				
						PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") - Price [GunNumber]);
            
						PlayerPrefs.SetInt ("GameCash", PlayerPrefs.GetInt ("GameCash") - Cash [GunNumber]);
						// Marking the gun owned lets SetPrice_unlockGuns below unlock it, show
						// Play and save it as Weaponselect.
						PlayerPrefs.SetString ("gunGet" + GunNumber, "true");
		          SetPrice_unlockGuns ();  

		

				} else {
						// Without enough of either balance, the player is sent to the store
						// instead.
						Guns_Store.SetActive (true);
						Guns_Selection.SetActive (false);
				}
				
			
		}
		//function for unlocking,equiping and buying weapons,also used at different condition
		public void SetPrice_unlockGuns ()
		{
				// Inclusive bound: LevelComplete 2 opens level buttons 0, 1 and 2, and a missing
				// key reads as 0 and opens the first; this loop only unlocks, it never locks a
				// button again.
				for (int k=0; k<=PlayerPrefs.GetInt("LevelComplete"); k++) {		
					LevelSelection_Button [k].interactable = true;
					LevelSelection_Lock [k].SetActive (false);
				}
				// Shows the balances and the current gun's details from saved values.
				Game_Coins.text = PlayerPrefs.GetInt ("GameCoins").ToString ();
				Game_cash.text = PlayerPrefs.GetInt ("GameCash").ToString ();
				Gun_coins.text = Price [GunNumber].ToString ();
				Gun_Cash.text = Cash [GunNumber].ToString ();
				Gun_name.text = Guns_names [GunNumber];
				gun_image.sprite = guns_Sprite [GunNumber];
				gun_info.sprite = gunInfo_Sprite [GunNumber];
				// An owned gun also becomes the saved Weaponselect, so just browsing onto an owned
				// gun selects it.
				if (PlayerPrefs.GetString ("gunGet" + GunNumber) == "true") {
						GunLock.SetActive (false);
						priceGun.SetActive (false);
						PlayButton.SetActive (true);
			
						// Written on every refresh while an owned gun is shown, including from
						// Start with gun 0.
						PlayerPrefs.SetInt ("Weaponselect", GunNumber);
				} else {
						// Locked: lock and price panels appear and Play is hidden, which also
						// overrides the PlayButton set in Next_Function or Previous_Function.
						GunLock.SetActive (true);
						priceGun.SetActive (true);
						PlayButton.SetActive (false);
                                
				}
				// The strip shows the current gun and the two after it: gun n shows child sprites
				// n, n+1, n+2 and the owned state of those guns in slots 0 to 2. For n = 3 that is
				// sprites 3, 4, 5 and keys gunGet3, gunGet4, gunGet5.
				if (GunNumber == 0) {

						gun_1child.sprite = gunchild_Sprite [0];
						gun_2child.sprite = gunchild_Sprite [1];
						gun_3child.sprite = gunchild_Sprite [2];
				
						// Each slot reads gunGet with that gun's number, and only the exact string
						// "true" counts as owned.
						if (PlayerPrefs.GetString ("gunGet" + 0) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 1) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}

						if (PlayerPrefs.GetString ("gunGet" + 2) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 1) {
						gun_1child.sprite = gunchild_Sprite [1];
						gun_2child.sprite = gunchild_Sprite [2];
						gun_3child.sprite = gunchild_Sprite [3];
				
						if (PlayerPrefs.GetString ("gunGet" + 1) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 2) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 3) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 2) {
						gun_1child.sprite = gunchild_Sprite [2];
						gun_2child.sprite = gunchild_Sprite [3];
						gun_3child.sprite = gunchild_Sprite [4];
				
						if (PlayerPrefs.GetString ("gunGet" + 2) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 3) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 4) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}

				}
				if (GunNumber == 3) {
						gun_1child.sprite = gunchild_Sprite [3];
						gun_2child.sprite = gunchild_Sprite [4];
						gun_3child.sprite = gunchild_Sprite [5];
				
						if (PlayerPrefs.GetString ("gunGet" + 3) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 4) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 5) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 4) {
						gun_1child.sprite = gunchild_Sprite [4];
						gun_2child.sprite = gunchild_Sprite [5];
						gun_3child.sprite = gunchild_Sprite [6];
				
						if (PlayerPrefs.GetString ("gunGet" + 4) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 5) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 6) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 5) {
						gun_1child.sprite = gunchild_Sprite [5];
						gun_2child.sprite = gunchild_Sprite [6];
						gun_3child.sprite = gunchild_Sprite [7];
				
						if (PlayerPrefs.GetString ("gunGet" + 5) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 6) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 7) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 6) {
						gun_1child.sprite = gunchild_Sprite [6];
						gun_2child.sprite = gunchild_Sprite [7];
						gun_3child.sprite = gunchild_Sprite [8];
				
						if (PlayerPrefs.GetString ("gunGet" + 6) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 7) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 8) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 7) {
						gun_1child.sprite = gunchild_Sprite [7];
						gun_2child.sprite = gunchild_Sprite [8];
						gun_3child.sprite = gunchild_Sprite [9];
				
						if (PlayerPrefs.GetString ("gunGet" + 7) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 8) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 9) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 8) {
						gun_1child.sprite = gunchild_Sprite [8];
						gun_2child.sprite = gunchild_Sprite [9];
						gun_3child.sprite = gunchild_Sprite [10];
				
						if (PlayerPrefs.GetString ("gunGet" + 8) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 9) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 10) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 9) {
						gun_1child.sprite = gunchild_Sprite [9];
						gun_2child.sprite = gunchild_Sprite [10];
						gun_3child.sprite = gunchild_Sprite [11];
				
						if (PlayerPrefs.GetString ("gunGet" + 9) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 10) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 11) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				// Guns 10 and 11 keep the window of gun 9, sprites 9 to 11, so no index passes 11.
				if (GunNumber == 10) {
						gun_1child.sprite = gunchild_Sprite [9];
						gun_2child.sprite = gunchild_Sprite [10];
						gun_3child.sprite = gunchild_Sprite [11];
				
						if (PlayerPrefs.GetString ("gunGet" + 9) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 10) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 11) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}
				if (GunNumber == 11) {
						gun_1child.sprite = gunchild_Sprite [9];
						gun_2child.sprite = gunchild_Sprite [10];
						gun_3child.sprite = gunchild_Sprite [11];
				
						if (PlayerPrefs.GetString ("gunGet" + 9) == "true") {
								Child_Lock [0].SetActive (false);
								Equiped [0].SetActive (true);
				
						} else {
								Child_Lock [0].SetActive (true);
								Equiped [0].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 10) == "true") {
								Child_Lock [1].SetActive (false);
								Equiped [1].SetActive (true);
				
						} else {
								Child_Lock [1].SetActive (true);
								Equiped [1].SetActive (false);
						}
				
						if (PlayerPrefs.GetString ("gunGet" + 11) == "true") {
								Child_Lock [2].SetActive (false);
								Equiped [2].SetActive (true);
				
						} else {
								Child_Lock [2].SetActive (true);
								Equiped [2].SetActive (false);
						}
				}

		}
		public void Exit_Function (string value)
		{
				Buttonclick.Play();
				// no closes the exit dialog; yes quits, which Unity ignores in the editor.
				if (value == "no") {
						Exit_game.SetActive (false);
			
				}
				if (value == "yes") {
						Application.Quit ();
				}
		}

		/// <summary>
		/// Called by the Invoke in Start; CancelInvoke drops any other pending HideSplash calls on
		/// this object.
		/// </summary>
		void HideSplash ()
		{
				Splsh.SetActive (false);
				CancelInvoke ("HideSplash");
		}
		/// <summary>
		/// Waits one second before HighLight, so the highlight appears a second after the panel
		/// opened in the same call.
		/// </summary>
		IEnumerator Somewait ()
		{
				yield return new WaitForSeconds (1);
				HighLight ();
				StopCoroutine (Somewait ());
		}
		/// <summary>
		/// Value 1 lights the boy; any other value, including a missing key read as 0, lights the
		/// girl.
		/// </summary>
		void HighLight ()
		{
				if (PlayerPrefs.GetInt ("selectedcharacter") == 1) {
						BoyHighLight.SetActive (true);
						GirlHighLight.SetActive (false);
				} else {
						BoyHighLight.SetActive (false);
						GirlHighLight.SetActive (true);
				}

		}


}
