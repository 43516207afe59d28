/*
 * Checks the main menu through text commands sent by the Play base. Each test starts from cleared
 * PlayerPrefs and may seed coins, cash or progress. It then opens the game with Start or Mission
 * and reads back panel visibility, label text, sprite names and PlayerPrefs. Most commands name an
 * object, a method and an optional argument, and wait advances game time by seconds. Ad calls are
 * counted by the log lines they leave, and PictureShown reads where the sliding level image has
 * stopped.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MenuStartShowsTheSplashThenTheSavedProgress ()
	{
		// These are seeded before Start so the menu labels, read when it opens, must echo 700 and
		// 30.
		PlayerPrefs.SetInt ("GameCoins", 700);
		PlayerPrefs.SetInt ("GameCash", 30);
		Start ();
		// The splash is up at start and gone once two seconds have passed.
		Assert.True (Shown ("Splsh"));
		Run ("wait 2");
		Assert.False (Shown ("Splsh"));
		Assert.Equal ("700", Text ("Game_Coins"));
		Assert.Equal ("30", Text ("Game_cash"));
		// Gun 0 counts as owned in a fresh save, though only coins and cash were seeded.
		Assert.Equal ("true", PlayerPrefs.GetString ("gunGet0"));
		// With LevelComplete unset, only the first level button is usable; RuleTests shows button
		// 15 usable once LevelComplete reaches 15.
		Assert.True (Find ("LevelButton0").GetComponent<Button> ().interactable);
		Assert.False (Find ("LevelButton1").GetComponent<Button> ().interactable);
	}

	[Fact]
	public void MainMenuButtonsOpenTheirPanelsAndReachTheAds ()
	{
		Start ();
		Run ("MainMenu MainMenu_Function play");
		Assert.True (Shown ("characterPop"));
		Assert.False (Shown ("BoyHighLight"));
		// The boy highlight appears one second after the character panel opens, not with it.
		Run ("wait 1");
		Assert.True (Shown ("BoyHighLight"));
		Run ("MainMenu MainMenu_Function more", "MainMenu MainMenu_Function rateus", "MainMenu MainMenu_Function store");
		Assert.True (Shown ("Guns_Store"));
		Run ("MainMenu MainMenu_Function exit");
		Assert.True (Shown ("Exit_game"));
		Run ("MainMenu Exit_Function no");
		Assert.False (Shown ("Exit_game"));
		// Answering no only closes the dialog; the quit flag is set by yes alone.
		Assert.False (Engine.quit);
		Run ("MainMenu Exit_Function yes");
		Assert.True (Engine.quit);
		// Each of the four ad calls must be logged exactly once over the whole run, so no button
		// may fire one twice.
		foreach (var call in new[] { "ShowAppLovin", "MoreApps", "RateUs", "ShowChartBoost" })
			Assert.Equal (1, Logged ("AdsManager." + call));
	}

	[Fact]
	public void CharacterChoiceSwapsTheSpriteAndSavesIt ()
	{
		Start ();
		// Choosing the girl stores 2 under selectedcharacter and the boy 1, and the player sprite
		// and highlight follow the choice.
		Run ("MainMenu MainMenu_Function play", "MainMenu character_selection girl");
		Assert.Equal ("GirlSprite", Picture ("player"));
		Assert.Equal (2, PlayerPrefs.GetInt ("selectedcharacter"));
		Assert.True (Shown ("GirlHighLight"));
		Assert.False (Shown ("BoyHighLight"));
		Run ("MainMenu character_selection boy");
		Assert.Equal ("BoySprite", Picture ("player"));
		Assert.Equal (1, PlayerPrefs.GetInt ("selectedcharacter"));
		Assert.True (Shown ("BoyHighLight"));
		Run ("MainMenu character_selection select");
		Assert.True (Shown ("Guns_Selection"));
		Run ("MainMenu character_selection home");
		Assert.True (Shown ("Main_Menu"));
	}

	[Fact]
	public void GunBrowsingShowsEachGunAndStopsAtBothEnds ()
	{
		Start ();
		// Previous at the first gun is a no-op: the name stays Pistol and the previous button is
		// hidden.
		Run ("MainMenu Previous_Function");
		Assert.Equal ("Pistol", Text ("Gun_name"));
		Assert.False (Shown ("PreviousButton"));
		Run ("MainMenu Next_Function");
		// One step on, gun 1 is the Revolver at 1000 coins and 100 cash, pictured as Gun1, with
		// its lock shown because only gun 0 is owned.
		Assert.Equal ("Revolver", Text ("Gun_name"));
		Assert.Equal ("1000", Text ("Gun_coins"));
		Assert.Equal ("100", Text ("Gun_Cash"));
		Assert.Equal ("Gun1", Picture ("gun_image"));
		Assert.Equal ("GunStrip3", Picture ("gun_3child"));
		Assert.True (Shown ("GunLock"));
		Assert.True (Shown ("Child_Lock0"));
		// Twelve more presses reach the last gun, and any extra press must leave it there with the
		// next button hidden.
		for (int i = 0; i < 12; i++)
			Run ("MainMenu Next_Function");
		Assert.Equal ("Rocket Launcher", Text ("Gun_name"));
		Assert.False (Shown ("NextButton"));
		Assert.Equal ("GunStrip9", Picture ("gun_1child"));
	}

	[Fact]
	public void BuyingAGunDeductsTheMoneyAndEquipsIt ()
	{
		// Revolver price traced: 1200 − 1000 leaves 200 coins and 150 − 100 leaves 50 cash, and
		// the purchase also writes gunGet1 and equips it as Weaponselect 1.
		PlayerPrefs.SetInt ("GameCoins", 1200);
		PlayerPrefs.SetInt ("GameCash", 150);
		Start ();
		Run ("MainMenu Next_Function", "MainMenu BuyGuns_Function");
		Assert.Equal (200, PlayerPrefs.GetInt ("GameCoins"));
		Assert.Equal (50, PlayerPrefs.GetInt ("GameCash"));
		Assert.Equal ("true", PlayerPrefs.GetString ("gunGet1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Weaponselect"));
		Assert.Equal ("200", Text ("Game_Coins"));
		Assert.False (Shown ("GunLock"));
		Assert.True (Shown ("Equiped0"));
	}

	[Fact]
	public void WeaponPanelButtons ()
	{
		Start ();
		// On the owned gun 0, select opens PlayGun and hides PlayButton; on the unowned gun 1 it
		// opens the SecondaryPOp prompt instead.
		Run ("MainMenu Weaponselection_function select");
		Assert.True (Shown ("PlayGun"));
		Assert.False (Shown ("PlayButton"));
		Run ("MainMenu Next_Function", "MainMenu Weaponselection_function select");
		Assert.True (Shown ("SecondaryPOp"));
		Run ("MainMenu Weaponselection_function ok");
		Assert.False (Shown ("SecondaryPOp"));
		Assert.True (Shown ("PlayGun"));
		Run ("MainMenu Weaponselection_function close");
		Assert.False (Shown ("PlayGun"));
		Assert.True (Shown ("PlayButton"));
		Run ("MainMenu Weaponselection_function store");
		Assert.True (Shown ("Guns_Store"));
		Run ("MainMenu Weaponselection_function back");
		Assert.True (Shown ("characterPop"));
		Run ("MainMenu Weaponselection_function play");
		Assert.True (Shown ("Level_Selection"));
		Assert.Equal (1, Logged ("AdsManager.ShowChartBoost"));
	}

	[Fact]
	public void LevelChoiceSavesOnlyAnUnlockedLevel ()
	{
		// LeveSelection_Lock shows the level's info with the lock and no mission button and leaves
		// LevelNumber alone, while LeveSelection_Function shows it open and saves it; the info
		// picture index is the level minus one, so level 3 gives LevelInfo2.
		PlayerPrefs.SetInt ("LevelComplete", 1);
		Start ();
		Run ("MainMenu LeveSelection_Lock 3");
		Assert.Equal ("LevelInfo2", Picture ("Level_info"));
		Assert.True (Shown ("LockImage"));
		Assert.False (Shown ("MissionButton"));
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelNumber"));
		Run ("MainMenu LeveSelection_Function 2");
		Assert.Equal ("LevelInfo1", Picture ("Level_info"));
		Assert.False (Shown ("LockImage"));
		Assert.True (Shown ("MissionButton"));
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNumber"));
	}

	[Fact]
	public void MissionButtonLoadsTheMission ()
	{
		Start ();
		Run ("MainMenu Mission_function back");
		Assert.True (Shown ("Guns_Selection"));
		Run ("MainMenu Mission_function store");
		Assert.True (Shown ("Guns_Store"));
		Run ("MainMenu Mission_function mission");
		// The mission button loads the GamePlay scene, logs one Unity ad and prints the saved
		// level, which is 1 when none was chosen.
		Assert.Equal ("GamePlay", Engine.scene);
		Assert.Equal (1, Logged ("AdsManager.ShowUnityAd"));
		Assert.Contains ("LevelNumber: 1", output);
	}

	[Fact]
	public void StorePanelsSwitch ()
	{
		Start ();
		Run ("MainMenu MainMenu_Function store", "InAppStore Get_MainStore cash");
		Assert.True (Shown ("CashShop"));
		Assert.False (Shown ("Store"));
		Run ("InAppStore Get_MainStore back");
		Assert.False (Shown ("CashShop"));
		Assert.True (Shown ("Store"));
		// Next and previous flip between the weapon_1st and weapon_2nd pages; home then hides the
		// store and every shop panel and returns to Main_Menu.
		Run ("InAppStore Get_MainStore weapon", "InAppStore Get_MainStore next");
		Assert.True (Shown ("weapon_2nd"));
		Assert.False (Shown ("weapon_1st"));
		Run ("InAppStore Get_MainStore previous", "InAppStore Get_MainStore coins", "InAppStore Get_MainStore home");
		Assert.True (Shown ("weapon_1st"));
		Assert.False (Shown ("Guns_Store"));
		Assert.True (Shown ("Main_Menu"));
		Assert.False (Shown ("CoinShop"));
		Assert.False (Shown ("WeaponShop"));
	}

	[Fact]
	public void LevelPicturesMoveToTheChosenOne ()
	{
		Start ();
		Run ("wait 2");
		// After the two-second slide in a fresh save, ImageMove rests on Picture1.
		Assert.Equal (1, PictureShown ());
		Run ("ImageMove changePostion 5", "wait 2");
		Assert.Equal (5, PictureShown ());
		Mission (1);
		// Next mission returns to level selection, where the image has moved on from where it
		// stood.
		Run ("GamePlayManagar Next_Mission_Function", "wait 2");
		Assert.True (Shown ("Level_Selection"));
		int next = PictureShown ();
		Run ("GamePlayManagar MainMenu_Function");
		Mission (1);
		Run ("GamePlayManagar Next_Mission_Function", "wait 2");
		// Each return advances one picture and wraps, so Picture15 is followed by 15 % 15 + 1 = 1
		// and Picture7 by 8.
		Assert.Equal (next % 15 + 1, PictureShown ());
	}

	/// <summary>The number of the picture that ImageMove stands at, or 0.</summary>
	internal static int PictureShown () =>
		Enumerable.Range (1, 15).FirstOrDefault (n => Vector3.Distance (Find ("ImageMove").transform.position, Find ("Picture" + n).transform.position) < 0.01f);
}
