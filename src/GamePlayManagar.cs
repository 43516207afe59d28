/*
 * Runs one mission scene. At start it zeroes the saved per-mission objective counts in
 * PlayerPrefs, counts the tagged objects in the scene to set each objective's target, and opens
 * the objective dialog. Every frame it writes progress as "done/total" text, then checks the win
 * condition and the player's death flag from playercontroller. A win may pay a reward and opens
 * the complete popup through Mission_Win and GameComplete_Function. A death runs Mission_Lose,
 * which shows the fail popup ten seconds later. UI buttons call the pause, resume, shop, replay
 * and scene-change methods, and several of these freeze or restore the global Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePlayManagar : MonoBehaviour
{
	public GameObject[] DumyPlayer;
	public Transform[] spawnPoints_dumy;

	public GameObject Player_JoyStick;
	public GameObject GunChanger;
	public GameObject weaponStore;
	public GameObject weapon_1st;
	/// <summary>
	/// GunChangeButton, PlayerSit and PlayerStand are hidden and shown with the joystick, but only
	/// on level 5.
	/// </summary>
	public GameObject weapon_2nd, GunChangeButton;
	public GameObject PlayerSit, PlayerStand;

	public GameObject GamePlaySound;

	/// <summary>
	/// Shared end-of-mission popup. The Image on its first child gets the complete, fail or time-up
	/// sprite, and its AudioSource plays the result clip.
	/// </summary>
	public GameObject GamePOP;
	public GameObject GamePause;
	public GameObject GamePlay;
	public GameObject GameMap;
	/// <summary>
	/// Enabled only by Mission_Lose, as the view while the fail popup is pending.
	/// </summary>
	public GameObject Cam2;

	public GameObject MissionButton;

	public GameObject CoinShop;
	public GameObject CashShop;


	public GameObject ObjectiveDilog;
	public GameObject Objective_POP;




	public Text Total_Enemy;
	public Text LevelNumber;
	public Text CoinText;
	public Text CashText;


	public Text Reward_Text;
	public Text Defeat_Enemies;
	public Text Spnd_Time;

	public Text CamExplosion;
	public Text BoxExplosion;
	public Text TurretExplosion;
	public Text AmmoBox;
	public Text BackPack;
	public Text Bottle;
	public Text Conserv;
	public Text Jerry;
	public Text Mag;
	public Text Medkit;
	public Text Pulser;
	public Text Silencer;
	public Text PickGuns;




	public Sprite GameComplete, GameFail, GameTimeUp, mission;
	public Sprite female, male;
	public Image PlayerImage;
	public Image ObjectivePOP;
	/// <summary>
	/// Gunslock is indexed in step with Guns_button by Reset_Value, so element i of each belongs to
	/// the same gun.
	/// </summary>
	public Button[] Guns_button;
	public GameObject[] Gunslock;
	/// <summary>
	/// Indexed by LevelNumber minus one, so level 1 shows Objective[0] and level 4 shows
	/// Objective[3].
	/// </summary>
	public Sprite[] Objective;



	/// <summary>
	/// Element 0 is played on a win; element 1 is played on a fail or time-up.
	/// </summary>
	public AudioClip[] Fail_Complete;


	/// <summary>
	/// Set when the mission ends either way. Update tests it in both its win and lose checks, so
	/// the reward and the popups happen once.
	/// </summary>
	[HideInInspector]
	public bool LevelComplete;
	[HideInInspector]
	public bool Show_Joystick;
	/// <summary>
	/// True only between GamePause_Function and a resume, main-menu or next-mission call.
	/// </summary>
	[HideInInspector]
	public bool BoolPause;









	/// <summary>
	/// Number of "Enemy" tagged objects found in Start. It stays fixed for the mission and is shown
	/// after the slash in Total_Enemy, while Enemies_Counter, which this class only resets, comes
	/// before it.
	/// </summary>
	int Enemies_Total;

	/// <summary>
	/// Buttonclick comes from this object, MyGamePlaySound from GamePlaySound (muted when a mission
	/// ends) and FailCompleteSound from GamePOP.
	/// </summary>
	AudioSource Buttonclick,FailCompleteSound,MyGamePlaySound;




	//Enemies
	[HideInInspector]
	public int Enemies_Counter;
	/// <summary>
	/// Target totals for each objective, taken in Start from how many objects carry the matching
	/// tag. Update compares each one with the progress count saved under a PlayerPrefs key.
	/// </summary>
	[HideInInspector]
	public int SecurtyCamera_Counter;
	[HideInInspector]
	public int Boxexplosion_Counter;
	[HideInInspector]
	public int Turretexplosion_Counter;
	[HideInInspector]
	public int AmmoBox_Counter;
	[HideInInspector]
	public int BackPack_Counter;
	[HideInInspector]
	public int Bottle_Counter;
	[HideInInspector]
	public int Conserv_Counter;
	[HideInInspector]
	public int Jerry_Counter;
	[HideInInspector]
	public int Mag_Counter;
	[HideInInspector]
	public int Medkit_Counter;
	[HideInInspector]
	public int Pulser_Counter;
	[HideInInspector]
	public int Silencer_Counter;
	/// <summary>
	/// Counted from the tag "PPH_V", while the progress it is compared with is saved under the key
	/// "PPH_V1".
	/// </summary>
	[HideInInspector]
	public int PPH_V1_Counter;












	/// <summary>
	/// Assigned in Start, so a later GamePlayManagar's Start replaces it.
	/// </summary>
	public static GamePlayManagar instance;

	// Use this for initialization
	void Start ()
	{
		instance = this;

		LevelComplete = false;

		BoolPause = false;
		Show_Joystick = true;


		Enemies_Counter = 0;
		SecurtyCamera_Counter = 0;
		Boxexplosion_Counter = 0;
		Turretexplosion_Counter = 0;
		AmmoBox_Counter = 0;
		// Saved objective progress starts at 0 for each mission, so nothing carries over from the
		// last one.
		foreach (string key in new string[] { "cam_explosion", "explosion", "turret_explosion", "AmmoBox", "BackPack", "Bottle", "conserv", "Jerry", "Mag", "medkit", "pulser", "Silencer", "PPH_V1" })
		{
			PlayerPrefs.SetInt (key, 0);
		}





		ObjectiveDilog.SetActive (true);







		LevelNumber.text = PlayerPrefs.GetInt ("LevelNumber").ToString ();
		CoinText.text = PlayerPrefs.GetInt ("GameCoins").ToString ();
		CashText.text = PlayerPrefs.GetInt ("GameCash").ToString ();



		// Counted once here, so the displayed total stays fixed, while the win check queries the
		// "Enemy" tag again every frame.
		Enemies_Total = GameObject.FindGameObjectsWithTag ("Enemy").Length;



		Buttonclick = gameObject.GetComponent<AudioSource>();
		MyGamePlaySound = GamePlaySound.GetComponent<AudioSource> ();
		FailCompleteSound = GamePOP.GetComponent<AudioSource> ();



		ObjectivePOP.sprite = Objective [PlayerPrefs.GetInt ("LevelNumber") - 1];
		// The dialog opened above closes after ten scaled seconds, unless Objective_Function is
		// called sooner.
		Invoke ("Objective_Function", 10);






		// These run after the PlayerPrefs reset, so progress starts at 0 against a real target.
		// For example, three "explosion" objects make BoxExplosion read "0/3".
		SecurtyCamera_Counter = GameObject.FindGameObjectsWithTag ("cam_explosion").Length;
		Boxexplosion_Counter = GameObject.FindGameObjectsWithTag ("explosion").Length;
		Turretexplosion_Counter = GameObject.FindGameObjectsWithTag ("turret_explosion").Length;
		AmmoBox_Counter = GameObject.FindGameObjectsWithTag ("AmmoBox").Length;
		BackPack_Counter = GameObject.FindGameObjectsWithTag ("BackPack").Length;
		Bottle_Counter = GameObject.FindGameObjectsWithTag ("Bottle").Length;
		Conserv_Counter = GameObject.FindGameObjectsWithTag ("conserv").Length;
		Jerry_Counter = GameObject.FindGameObjectsWithTag ("Jerry").Length;
		Mag_Counter = GameObject.FindGameObjectsWithTag ("Mag").Length;
		Medkit_Counter = GameObject.FindGameObjectsWithTag ("medkit").Length;
		Pulser_Counter = GameObject.FindGameObjectsWithTag ("pulser").Length;
		Silencer_Counter = GameObject.FindGameObjectsWithTag ("Silencer").Length;
		PPH_V1_Counter = GameObject.FindGameObjectsWithTag ("PPH_V").Length;




		// Applies the character portrait and the gun locks. This is public, so it can be run again
		// later.
		Reset_Value ();
	}

	void Update ()
	{
		// Seconds are truncated rather than padded. For example, Minutes 2 and Second 7.9 give
		// "2:7".
		Spnd_Time.text = Timer.instance.Minutes.ToString ()+":"+(int)Timer.instance.Second;


		Total_Enemy.text = Enemies_Counter + "/" + Enemies_Total;


		// Progress is read back from PlayerPrefs every frame, so any script that saves these keys
		// updates the text.
		CamExplosion.text = PlayerPrefs.GetInt ("cam_explosion").ToString () + "/" + SecurtyCamera_Counter.ToString ();
		BoxExplosion.text = PlayerPrefs.GetInt ("explosion").ToString () + "/" + Boxexplosion_Counter.ToString ();
		TurretExplosion.text = PlayerPrefs.GetInt ("turret_explosion").ToString () + "/" + Turretexplosion_Counter.ToString ();
		AmmoBox.text = PlayerPrefs.GetInt ("AmmoBox").ToString () + "/" + AmmoBox_Counter.ToString ();
		BackPack.text = PlayerPrefs.GetInt ("BackPack").ToString () + "/" + BackPack_Counter.ToString ();
		Bottle.text = PlayerPrefs.GetInt ("Bottle").ToString () + "/" + Bottle_Counter.ToString ();
		Conserv.text = PlayerPrefs.GetInt ("conserv").ToString () + "/" + Conserv_Counter.ToString ();
		Jerry.text = PlayerPrefs.GetInt ("Jerry").ToString () + "/" + Jerry_Counter.ToString ();
		Mag.text = PlayerPrefs.GetInt ("Mag").ToString () + "/" + Mag_Counter.ToString ();
		Medkit.text = PlayerPrefs.GetInt ("medkit").ToString () + "/" + Medkit_Counter.ToString ();
		Pulser.text = PlayerPrefs.GetInt ("pulser").ToString () + "/" + Pulser_Counter.ToString ();
		Silencer.text = PlayerPrefs.GetInt ("Silencer").ToString () + "/" + Silencer_Counter.ToString ();
		PickGuns.text = PlayerPrefs.GetInt ("PPH_V1").ToString () + "/" + PPH_V1_Counter.ToString ();



		// A win needs no "Enemy" or "explosion" tagged objects left, every saved count equal to its
		// start total and, on level 3, the task done. LevelComplete stops this block from running
		// again on later frames.
		if 
		(
			(GameObject.FindGameObjectsWithTag ("Enemy").Length == 0) &&
			(PlayerPrefs.GetInt ("cam_explosion") == SecurtyCamera_Counter) &&
			(PlayerPrefs.GetInt ("explosion") == Boxexplosion_Counter) &&
			(PlayerPrefs.GetInt ("turret_explosion") == Turretexplosion_Counter) &&
			(PlayerPrefs.GetInt ("AmmoBox") == AmmoBox_Counter) &&
			(PlayerPrefs.GetInt ("BackPack") == BackPack_Counter) &&
			(PlayerPrefs.GetInt ("Bottle") == Bottle_Counter) &&
			(PlayerPrefs.GetInt ("conserv") == Conserv_Counter) &&
			(PlayerPrefs.GetInt ("Jerry") == Jerry_Counter) &&
			(PlayerPrefs.GetInt ("Mag") == Mag_Counter) &&
			(PlayerPrefs.GetInt ("medkit") == Medkit_Counter) &&
			(PlayerPrefs.GetInt ("pulser") == Pulser_Counter) &&
			(PlayerPrefs.GetInt ("Silencer") == Silencer_Counter) &&
			(PlayerPrefs.GetInt ("PPH_V1") == PPH_V1_Counter) &&
			(GameObject.FindGameObjectsWithTag ("explosion").Length == 0) && LevelComplete == false &&
			(PlayerPrefs.GetInt ("LevelNumber") != 3 || TaskPrefrm.instance.taskDone)
		)
		{
			// Pays only when the level played is above the highest completed level and fewer than
			// 15 are complete. For example, LevelComplete 4 with LevelNumber 5 raises it to 5 and
			// adds 200 cash and 500 coins, while replaying level 3 pays nothing.
			if (PlayerPrefs.GetInt ("LevelNumber") > PlayerPrefs.GetInt ("LevelComplete") && PlayerPrefs.GetInt ("LevelComplete") < 15)
			{
				PlayerPrefs.SetInt ("LevelComplete", PlayerPrefs.GetInt ("LevelComplete") + 1);

				PlayerPrefs.SetInt ("GameCash", PlayerPrefs.GetInt ("GameCash") + 200);
				PlayerPrefs.SetInt ("GameCoins", PlayerPrefs.GetInt ("GameCoins") + 500);
			}
			// For levels 1 to 15, Mission_Win sets LevelComplete, and GameComplete_Function sets
			// Playerdie. Because LevelComplete is already true, the lose check below does not fire
			// in the same frame.
			Mission_Win ();
		}
		// Mission_Lose sets LevelComplete itself, so this check passes only once.
		if (playercontroller.instance.Playerdie == true && LevelComplete == false)
		{
			Mission_Lose ();
		}
		
	}




	/// <summary>
	/// Shows the male portrait for selectedcharacter 1 and the female portrait for 2; any other
	/// value leaves the sprite unchanged. It hides each lock whose "gunGet" plus index string is
	/// "true". The level-4 check sits inside the loop, so it repeats each pass with the same
	/// effect.
	/// </summary>
	public void Reset_Value ()
	{
		if (PlayerPrefs.GetInt ("selectedcharacter") == 1)
		{
			PlayerImage.sprite = male;
		}
		if (PlayerPrefs.GetInt ("selectedcharacter") == 2)
		{
			PlayerImage.sprite = female;
		}




		for (int i = 0; i <= Guns_button.Length; i++)
		{
			if (PlayerPrefs.GetString ("gunGet" + i) == "true")
			{
				Gunslock [i].SetActive (false);
			}
			if (PlayerPrefs.GetInt ("LevelNumber") == 4)
			{
				GunChanger.SetActive (false);
			}
		}
	}





	/// <summary>
	/// Pages the weapon store between two panels. "back" also closes the store and leaves page one
	/// active for the next opening, and any other name only plays the click.
	/// </summary>
	public void Next_Previous (string name)
	{
		Buttonclick.Play ();
		if (name == "next")
		{
			weapon_2nd.SetActive (true);
			weapon_1st.SetActive (false);
		}
		if (name == "previous")
		{
			weapon_2nd.SetActive (false);
			weapon_1st.SetActive (true);
		}
		if (name == "back")
		{
			weapon_2nd.SetActive (false);
			weapon_1st.SetActive (true);
			weaponStore.SetActive (false);
		}
	}

	/// <summary>
	/// Opening either shop freezes time. "back" closes both shops and sets the time scale to 1,
	/// whatever it was before.
	/// </summary>
	public void CoinCash_Shop (string name)
	{
		Buttonclick.Play ();
		if (name == "back")
		{
			CoinShop.SetActive (false);
			CashShop.SetActive (false);
			Time.timeScale = 1;
		}
		if (name == "coinshop")
		{
			CoinShop.SetActive (true);
			Time.timeScale = 0;
		}
		if (name == "cashshop")
		{
			CashShop.SetActive (true);
			Time.timeScale = 0;
		}
	}





	/// <summary>
	/// Each level from 1 to 15 does the same thing, except level 3, which also waits for
	/// TaskPrefrm.instance.taskDone. Any other level number shows nothing, and the win check runs
	/// again on the next frame.
	/// </summary>
	public void Mission_Win ()
	{
		if (PlayerPrefs.GetInt ("LevelNumber") == 1)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 2)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 3 && TaskPrefrm.instance.taskDone)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 4)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 5)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 6)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 7)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 8)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 9)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 10)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 11)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 12)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 13)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 14)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 15)
		{
			LevelComplete = true;

			GamePlay.SetActive (false);
			GameMap.SetActive (false);
			GameComplete_Function ();
		}
	}




	/// <summary>
	/// Switches to Cam2 and hides the HUD at once. The fail popup appears only after
	/// WaitFor_Fail_Animation, which waits on scaled time, and time is not frozen here so that wait
	/// can elapse.
	/// </summary>
	public void Mission_Lose ()
	{
		Cam2.SetActive (true);
		GamePlay.SetActive (false);
		GameMap.SetActive (false);

		StartCoroutine (WaitFor_Fail_Animation ());

		// Set after the coroutine starts, so that Update does not call this again on the next
		// frame.
		LevelComplete = true;

		AdsManager.instance.ShowAppLovin ();
	}





	/// <summary>
	/// Freezes time, hides the HUD and shows the pause panel. Resum_Function reverses each of these
	/// steps.
	/// </summary>
	public void GamePause_Function ()
	{
		Buttonclick.Play ();
		BoolPause = true;
		GamePause.SetActive (true);
		GamePlay.SetActive (false);
		GameMap.SetActive (false);

		Time.timeScale = 0f;

		AdsManager.instance.ShowInterstitial ();
	}

	/// <summary>
	/// Setting Playerdie stops GunAI turrets from firing and aiming. Reward_Text always reads 500
	/// here, apart from the payment check in Update.
	/// </summary>
	public void GameComplete_Function ()
	{
		playercontroller.instance.Playerdie = true;

		FailCompleteSound.clip = Fail_Complete [0];
		FailCompleteSound.Play ();

		MyGamePlaySound.volume = 0f;

		GamePOP.transform.GetChild (0).GetComponent<Image> ().sprite = GameComplete;
		Defeat_Enemies.text = Enemies_Counter.ToString ();
		Reward_Text.text = 500.ToString ();
		GamePOP.SetActive (true);

		Time.timeScale = 0f;

		AdsManager.instance.ShowAppLovin ();
	}

	/// <summary>
	/// Reached from Mission_Lose after its ten-second wait. It shows a reward of 0 and swaps
	/// MissionButton's sprite.
	/// </summary>
	public void GameFail_Function ()
	{
		FailCompleteSound.clip = Fail_Complete [1];
		FailCompleteSound.Play ();

		MyGamePlaySound.volume = 0f;

		GamePOP.transform.GetChild (0).GetComponent<Image> ().sprite = GameFail;
		MissionButton.GetComponent<Image> ().sprite = mission;
		Defeat_Enemies.text = Enemies_Counter.ToString ();
		Reward_Text.text = 0.ToString ();
		GamePOP.SetActive (true);
		GamePlay.SetActive (false);
		GameMap.SetActive (false);

		Time.timeScale = 0f;
	}

	/// <summary>
	/// Same steps as GameFail_Function, but it shows the time-up sprite and then an ad.
	/// </summary>
	public void TimeOut_Function ()
	{
		FailCompleteSound.clip = Fail_Complete [1];
		FailCompleteSound.Play ();

		MyGamePlaySound.volume = 0f;

		GamePOP.transform.GetChild (0).GetComponent<Image> ().sprite = GameTimeUp;
		MissionButton.GetComponent<Image> ().sprite = mission;
		Defeat_Enemies.text = Enemies_Counter.ToString ();
		Reward_Text.text = 0.ToString ();
		GamePOP.SetActive (true);
		GamePlay.SetActive (false);
		GameMap.SetActive (false);

		Time.timeScale = 0f;

		AdsManager.instance.ShowAppLovin ();
	}






	/// <summary>
	/// Time.timeScale is global and survives a scene load, so it is set back to 1 first; otherwise
	/// the reloaded scene would start frozen.
	/// </summary>
	public void Replay_Function ()
	{
		Buttonclick.Play ();
		Time.timeScale = 1;

		GamePOP.SetActive (false);
		Application.LoadLevel ("GamePlay");
	}

	/// <summary>
	/// Undoes GamePause_Function and also closes the end popup.
	/// </summary>
	public void Resum_Function ()
	{
		Buttonclick.Play ();
		BoolPause = false;
		Time.timeScale = 1;

		GamePOP.SetActive (false);
		GamePause.SetActive (false);
		GamePlay.SetActive (true);
		GameMap.SetActive (true);
	}

	public void MainMenu_Function ()
	{
		Buttonclick.Play ();
		BoolPause = false;
		Time.timeScale = 1;

		Application.LoadLevel ("MainMenu");

		AdsManager.instance.ShowInterstitial ();
	}

	/// <summary>
	/// Saves nextlevel and NextImage as "true" in PlayerPrefs, then loads the MainMenu scene.
	/// </summary>
	public void Next_Mission_Function ()
	{
		Buttonclick.Play ();
		BoolPause = false;
		Time.timeScale = 1;

		PlayerPrefs.SetString ("nextlevel", "true");
		PlayerPrefs.SetString ("NextImage", "true");

		Application.LoadLevel ("MainMenu");
	}


	/// <summary>
	/// On level 5 the gun-change and sit/stand buttons go with the joystick; other levels toggle
	/// only the joystick.
	/// </summary>
	public void Hide_Control ()
	{
		Show_Joystick = false;
		Player_JoyStick.SetActive (false);
		if (PlayerPrefs.GetInt ("LevelNumber") == 5)
		{
			GunChangeButton.SetActive (false);
			PlayerSit.SetActive (false);
			PlayerStand.SetActive (false);
		}
	}

	public void Show_Control ()
	{
		Show_Joystick = true;
		Player_JoyStick.SetActive (true);
		if (PlayerPrefs.GetInt ("LevelNumber") == 5)
		{
			GunChangeButton.SetActive (true);
			PlayerSit.SetActive (true);
			PlayerStand.SetActive (true);
		}
	}


	public void Gun_ChangeOFF ()
	{
		Time.timeScale = 1;
	}



	/// <summary>
	/// If a button calls this before ten seconds pass, CancelInvoke drops the pending call from
	/// Start.
	/// </summary>
	public void Objective_Function ()
	{
		ObjectiveDilog.SetActive (false);
		CancelInvoke ("Objective_Function");
	}

	/// <summary>
	/// Lets Gametutorial advance past its objective step, then shows the popup with time frozen
	/// until ObjectivePOP_Close.
	/// </summary>
	public void ObjectivePOP_Show ()
	{
		Gametutorial.instance.Objective_Image ();
		Objective_POP.SetActive (true);
		Time.timeScale = 0f;
	}

	public void ObjectivePOP_Close ()
	{
		Objective_POP.SetActive (false);
		Time.timeScale = 1f;
	}


	public void WatchVideo ()
	{
		Buttonclick.Play ();
		AdsManager.instance.ShowRewardedVideoForHealth ();
	}


	/// <summary>
	/// WaitForSeconds uses scaled time, so a pause during the wait holds the fail popup back.
	/// </summary>
	IEnumerator WaitFor_Fail_Animation ()
	{
		yield return new WaitForSeconds (10f);
		GameFail_Function ();
	}
}
