/*
 * Drives a mission scene reached through the menu, checking the HUD, timers, win and loss screens,
 * pause and shop panels, and the in-game gun offer. Delays are bracketed with waits just under and
 * just over them, such as 9.9 and then 0.2 seconds for a ten-second delay. Money and progress are
 * checked in PlayerPrefs before and after, and the numbers are traced in the comments.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissionTests : Play
{
	[Fact]
	public void MissionStartShowsTheLevelAndWhatItHolds ()
	{
		// gunGet3 marks gun 3 as owned, so its lock must be hidden while gun 1's stays up.
		PlayerPrefs.SetInt ("LevelComplete", 1);
		PlayerPrefs.SetInt ("GameCoins", 300);
		PlayerPrefs.SetInt ("GameCash", 40);
		PlayerPrefs.SetString ("gunGet3", "true");
		Start ();
		Run ("MainMenu character_selection girl");
		Mission (2);
		Assert.Equal ("2", Text ("LevelNumber"));
		Assert.Equal ("300", Text ("CoinText"));
		Assert.Equal ("40", Text ("CashText"));
		Assert.Equal ("Objective1", Picture ("ObjectivePOP"));
		// The girl chosen in the menu shows as the female player picture, and the objective
		// picture index is again the level minus one.
		Assert.Equal ("female", Picture ("PlayerImage"));
		// Level 2 counts two enemies and two medkits, both starting at zero.
		Assert.Equal ("0/2", Text ("Total_Enemy"));
		Assert.Equal ("0/2", Text ("Medkit"));
		Assert.False (Shown ("GunLock3"));
		Assert.True (Shown ("GunLock1"));
		Assert.True (Shown ("GunChanger"));
		Assert.True (Shown ("ObjectiveDilog"));
		// The objective dialog stays ten seconds: it is still up after 9.9 and gone by 10.1.
		Run ("wait 9.9");
		Assert.True (Shown ("ObjectiveDilog"));
		Run ("wait 0.2");
		Assert.False (Shown ("ObjectiveDilog"));
	}

	[Fact]
	public void ObjectiveDialogClosesEarlyAndTheGunChangerIsHiddenOnLevel4 ()
	{
		// On level 4 the gun changer is hidden, and Objective_Function closes the dialog before
		// its ten seconds run out.
		PlayerPrefs.SetInt ("LevelComplete", 3);
		Mission (4);
		Assert.False (Shown ("GunChanger"));
		Run ("GamePlayManagar Objective_Function");
		Assert.False (Shown ("ObjectiveDilog"));
	}

	[Fact]
	public void HudCountsTimeKillsAndObjectives ()
	{
		Mission (1);
		// The timer starts at 180 seconds, shown as minutes:seconds without padding, so it reads
		// 3:0 and then 2:55 five seconds later.
		Assert.Equal ("3:0", Text ("Spnd_Time"));
		Run ("wait 5");
		Assert.Equal ("2:55", Text ("Spnd_Time"));
		Run ("Enemy1 TakeDamage_Enemy 100", "Medkit1 PickUp");
		// One kill and one medkit each advance their own counter, while the untouched ammo box
		// stays at 0/1.
		Assert.Equal ("1/2", Text ("Total_Enemy"));
		Assert.Equal ("1/2", Text ("Medkit"));
		Assert.Equal ("0/1", Text ("AmmoBox"));
	}

	[Fact]
	public void TimerShowsTheTimeUpScreenOnceAtZero ()
	{
		Mission (1);
		// KillEnemies already spends two seconds, so the 170-second wait ends at 172, short of
		// 180; the next ten pass zero, and the clock stops at 0:0.
		KillEnemies ();
		Run ("wait 170");
		Assert.False (Shown ("GamePOP"));
		Run ("wait 10");
		Assert.Equal ("0:0", Text ("Spnd_Time"));
		Assert.True (Shown ("GamePOP"));
		Assert.Equal ("GameTimeUp", Picture ("GamePOP_Screen"));
		Assert.Equal (0, Time.timeScale);
		// Resuming and waiting must not raise the screen again, so time-up fires only once.
		Run ("GamePlayManagar Resum_Function", "wait 5");
		Assert.False (Shown ("GamePOP"));
	}

	[Fact]
	public void WinPaysTheFirstTimeOnlyAndRaisesProgress ()
	{
		Mission (1);
		KillEnemies ();
		PickAll ();
		// First win on level 1: two kills at 50 coins each (see RuleTests) plus the 500 reward
		// make 600 coins, and cash goes from 0 to 200.
		Assert.True (Won);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelComplete"));
		Assert.Equal (600, PlayerPrefs.GetInt ("GameCoins"));
		Assert.Equal (200, PlayerPrefs.GetInt ("GameCash"));
		Assert.Equal ("500", Text ("Reward_Text"));
		Run ("GamePlayManagar Replay_Function");
		Assert.False (Shown ("GamePOP"));
		KillEnemies ();
		PickAll ();
		Assert.True (Won);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelComplete"));
		// The replayed win adds only the 100 from the kills, taking coins from 600 to 700, with
		// cash and LevelComplete unchanged.
		Assert.Equal (700, PlayerPrefs.GetInt ("GameCoins"));
		Assert.Equal (200, PlayerPrefs.GetInt ("GameCash"));
	}

	[Fact]
	public void LossWhenHitsSpendTheHealthShowsTheFailScreenLater ()
	{
		Mission (1);
		// Health starts at 100, so 60 damage leaves the player alive, and the next 40 spends the
		// rest and switches to Cam2 with the HUD hidden.
		Run ("Player Damage 60");
		Assert.False (Shown ("Cam2"));
		Run ("Player Damage 40");
		Assert.True (playercontroller.instance.Playerdie);
		Assert.True (Shown ("Cam2"));
		Assert.False (Shown ("GamePlay"));
		// The fail screen comes ten seconds after death, 9.9 being too early and 10.1 enough, and
		// it offers the mission button.
		Run ("wait 9.9");
		Assert.False (Shown ("GamePOP"));
		Run ("wait 0.2");
		Assert.True (Shown ("GamePOP"));
		Assert.Equal ("GameFail", Picture ("GamePOP_Screen"));
		Assert.Equal ("mission", Picture ("MissionButton"));
	}

	[Fact]
	public void PauseMenuPausesResumesReplaysAndLeaves ()
	{
		Mission (1);
		// Pausing hides the HUD, stops time and logs one interstitial ad, and resuming undoes the
		// first two.
		Run ("GamePlayManagar GamePause_Function");
		Assert.True (Shown ("GamePause"));
		Assert.False (Shown ("GamePlay"));
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, Logged ("AdsManager.ShowInterstitial"));
		Run ("GamePlayManagar Resum_Function");
		Assert.False (Shown ("GamePause"));
		Assert.True (Shown ("GamePlay"));
		Assert.Equal (1, Time.timeScale);
		int loads = Engine.loads;
		// Replay from the pause reloads the scene exactly once more and restores timeScale to 1.
		Run ("GamePlayManagar GamePause_Function", "GamePlayManagar Replay_Function");
		Assert.Equal (loads + 1, Engine.loads);
		Assert.Equal (1, Time.timeScale);
		Run ("GamePlayManagar MainMenu_Function");
		Assert.Equal ("MainMenu", Engine.scene);
		Assert.True (Shown ("Main_Menu"));
		Mission (1);
		Run ("GamePlayManagar Next_Mission_Function");
		Assert.True (Shown ("Level_Selection"));
		// Next mission goes back to the menu's level selection and stores nextlevel as the string
		// false.
		Assert.Equal ("false", PlayerPrefs.GetString ("nextlevel"));
	}

	[Fact]
	public void InGameShopsPauseTheGame ()
	{
		Mission (1);
		// Each shop freezes time, and back closes both shops and sets timeScale to 1 again.
		Run ("GamePlayManagar CoinCash_Shop coinshop");
		Assert.True (Shown ("CoinShop"));
		Assert.Equal (0, Time.timeScale);
		Run ("GamePlayManagar CoinCash_Shop cashshop", "GamePlayManagar CoinCash_Shop back");
		Assert.False (Shown ("CoinShop"));
		Assert.False (Shown ("CashShop"));
		Assert.Equal (1, Time.timeScale);
		Run ("GamePlayManagar Next_Previous next");
		Assert.True (Shown ("weapon_2nd"));
		Run ("GamePlayManagar Next_Previous previous");
		Assert.True (Shown ("weapon_1st"));
		Assert.False (Shown ("weapon_2nd"));
		Run ("GamePlayManagar Next_Previous back");
		Assert.False (Shown ("weaponStore"));
		// timeScale is zeroed by hand to show that Gun_ChangeOFF restores 1 whatever paused the
		// game.
		Time.timeScale = 0;
		Run ("GamePlayManagar Gun_ChangeOFF");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ObjectivesPopUpTicksWhatIsMet ()
	{
		Mission (2);
		// With both level 2 medkits picked, the popup pauses the game and ticks the medkit and
		// backpack counters, while the ammo box stays unticked.
		Run ("Medkit1 PickUp", "Medkit2 PickUp", "GamePlayManagar ObjectivePOP_Show");
		Assert.True (Shown ("Objective_POP"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Find ("Medkit_Counter").GetComponent<Toggle> ().isOn);
		Assert.True (Find ("BackPack_Counter").GetComponent<Toggle> ().isOn);
		Assert.False (Find ("AmmoBox_Counter").GetComponent<Toggle> ().isOn);
		Assert.False (Shown ("ObjectiveMarker9"));
		Assert.True (Shown ("ObjectiveMarker3"));
		Run ("GamePlayManagar ObjectivePOP_Close");
		Assert.False (Shown ("Objective_POP"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ControlsHideAndShowWithTheLevel5Buttons ()
	{
		// On level 5, Hide_Control also hides the sit button and Show_Control brings back the
		// stand button; on level 2 the sit button stays.
		PlayerPrefs.SetInt ("LevelComplete", 4);
		Mission (5);
		Run ("GamePlayManagar Hide_Control");
		Assert.False (Shown ("Player_JoyStick"));
		Assert.False (Shown ("PlayerSit"));
		Assert.False (Shown ("GunChangeButton"));
		Run ("GamePlayManagar Show_Control");
		Assert.True (Shown ("Player_JoyStick"));
		Assert.True (Shown ("PlayerStand"));
		Run ("GamePlayManagar MainMenu_Function");
		Mission (2);
		Run ("GamePlayManagar Hide_Control");
		Assert.False (Shown ("Player_JoyStick"));
		Assert.True (Shown ("PlayerSit"));
	}

	[Fact]
	public void WatchVideoAsksTheAdsAndGivesNoHealth ()
	{
		Mission (1);
		Run ("Player Damage 30", "GamePlayManagar WatchVideo");
		Assert.Equal (1, Logged ("AdsManager.ShowRewardedVideoForHealth"));
		// 30 damage leaves 70, and asking for the rewarded video logs the ad call without
		// restoring any health.
		Assert.Equal (70, Health);
	}

	[Fact]
	public void InGameOfferSellsTheLastAffordableGun ()
	{
		PlayerPrefs.SetInt ("GameCoins", 1600);
		PlayerPrefs.SetInt ("GameCash", 160);
		Mission (1);
		Assert.True (Shown ("BuyGunPoP"));
		// With 1600 coins and 160 cash the offer shows gun 2, and buying it leaves 100 and 10, so
		// it costs 1500 coins and 150 cash.
		Assert.Equal ("BuyGun2", Picture ("BuyImage"));
		Run ("BuyGunsGamePlay BuyGuns_Function");
		Assert.False (Shown ("BuyGunPoP"));
		Assert.Equal (100, PlayerPrefs.GetInt ("GameCoins"));
		Assert.Equal (10, PlayerPrefs.GetInt ("GameCash"));
		Assert.Equal ("true", PlayerPrefs.GetString ("gunGet2"));
	}
}
