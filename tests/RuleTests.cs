/*
 * Pins the game rules at their edges: what a win needs, what progress and money it changes, counts
 * that must restart each mission, tutorial steps called out of turn, an enemy hit more than it
 * needs, and the wrap of the level pictures.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RuleTests : Play
{
	[Fact]
	public void WinNeedsEveryEnemyAndEveryObjective ()
	{
		Mission (1);
		// One kill with every pickup is not a win, and the second kill completes it.
		Run ("Enemy1 TakeDamage_Enemy 100", "wait 2");
		PickAll ();
		Assert.False (Won);
		Run ("Enemy2 TakeDamage_Enemy 100", "wait 2");
		Assert.True (Won);
		Run ("GamePlayManagar Replay_Function");
		KillEnemies ();
		// After a replay, both kills with three of the four pickups is still not a win until
		// Medkit2 is picked.
		Run ("AmmoBox1 PickUp", "Medkit1 PickUp", "PPHV1 PickUp");
		Assert.False (Won);
		Run ("Medkit2 PickUp");
		Assert.True (Won);
	}

	[Fact]
	public void WinningTheLastLevelUnlocksEveryButton ()
	{
		// Winning level 15 raises LevelComplete from 14 to 15, and back in the menu button 15 is
		// usable, its lock is hidden and no exception is logged.
		PlayerPrefs.SetInt ("LevelComplete", 14);
		Mission (15);
		KillEnemies ();
		PickAll ();
		Assert.True (Won);
		Assert.Equal (15, PlayerPrefs.GetInt ("LevelComplete"));
		Run ("GamePlayManagar MainMenu_Function");
		Assert.True (Find ("LevelButton15").GetComponent<Button> ().interactable);
		Assert.False (Shown ("LevelLock15"));
		Assert.Equal (0, Logged ("Exception"));
	}

	[Fact]
	public void BuyingWithTooLittleMoneyOpensTheStoreAndTakesNothing ()
	{
		// The Revolver costs 1000 coins and 100 cash, so 1000 and 99 fails on cash by one and
		// opens the store instead, and 999 and 100 then fails on coins by one; neither try takes
		// money, writes gunGet1 or changes Weaponselect.
		PlayerPrefs.SetInt ("GameCoins", 1000);
		PlayerPrefs.SetInt ("GameCash", 99);
		Start ();
		Run ("MainMenu MainMenu_Function play", "MainMenu character_selection select", "MainMenu Next_Function", "MainMenu BuyGuns_Function");
		Assert.True (Shown ("Guns_Store"));
		Assert.False (Shown ("Guns_Selection"));
		PlayerPrefs.SetInt ("GameCoins", 999);
		PlayerPrefs.SetInt ("GameCash", 100);
		Run ("MainMenu BuyGuns_Function");
		Assert.Equal (999, PlayerPrefs.GetInt ("GameCoins"));
		Assert.Equal (100, PlayerPrefs.GetInt ("GameCash"));
		Assert.Equal ("", PlayerPrefs.GetString ("gunGet1"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Weaponselect"));
	}

	[Fact]
	public void ObjectiveCountsStartAtZeroInEachMission ()
	{
		Mission (1);
		// Counts from the first run must not carry over, and at 1/2 the medkit toggle is still
		// off, so it ticks only at the full count.
		Run ("Medkit1 PickUp", "Medkit2 PickUp", "AmmoBox1 PickUp", "GamePlayManagar MainMenu_Function");
		Mission (1);
		Assert.Equal ("0/2", Text ("Medkit"));
		Assert.Equal ("0/1", Text ("AmmoBox"));
		Run ("Medkit1 PickUp", "GamePlayManagar ObjectivePOP_Show");
		Assert.Equal ("1/2", Text ("Medkit"));
		Assert.False (Find ("Medkit_Counter").GetComponent<Toggle> ().isOn);
		Run ("GamePlayManagar ObjectivePOP_Close", "Medkit2 PickUp", "AmmoBox1 PickUp", "PPHV1 PickUp");
		KillEnemies ();
		Assert.True (Won);
	}

	[Fact]
	public void TutorialStepsWaitForTheirTurn ()
	{
		Mission (1);
		// While the objective step is shown, calling later steps out of order changes nothing and
		// leaves the HUD up.
		Run ("Gametutorial Bomb_Image", "Gametutorial Drone_Image", "DronFly DronOnAnimatonPlay", "Gametutorial Joystick_Image");
		Assert.True (Shown ("ObjectiveImage"));
		Assert.False (Shown ("BombPlantImage"));
		Assert.False (Shown ("DroneImage"));
		Assert.False (Shown ("DronOn"));
		Assert.False (Shown ("JoystickImage"));
		Assert.True (Shown ("GamePlay"));
	}

	[Fact]
	public void EnemyDiesOnceWhenItsHealthIsSpent ()
	{
		Mission (1);
		// A 60 hit leaves the enemy's collider on and a second 60 turns it off; a third hit must
		// not count again, so the tally stays 1/2 and coins stay at one kill's 50, and two seconds
		// later the enemy is gone.
		Run ("Enemy1 TakeDamage_Enemy 60");
		Assert.True (Find ("Enemy1").GetComponent<CapsuleCollider> ().enabled);
		Assert.Equal ("0/2", Text ("Total_Enemy"));
		Run ("Enemy1 TakeDamage_Enemy 60");
		Assert.False (Find ("Enemy1").GetComponent<CapsuleCollider> ().enabled);
		Run ("Enemy1 TakeDamage_Enemy 60");
		Assert.Equal ("1/2", Text ("Total_Enemy"));
		Assert.Equal (50, PlayerPrefs.GetInt ("GameCoins"));
		Run ("wait 2");
		Assert.Null (Find ("Enemy1"));
	}

	[Fact]
	public void LevelPicturesWrapAfterTheLast ()
	{
		int shown = 0;
		// Sixteen starts with NextImage set give fifteen steps of one picture each, which is a
		// full cycle, so the wrap from Picture15 to Picture1 happens exactly once.
		for (int i = 0; i < 16; i++)
		{
			PlayerPrefs.SetString ("NextImage", "true");
			Start ();
			Run ("wait 2");
			int next = MenuTests.PictureShown ();
			Assert.True (i == 0 || next == shown % 15 + 1, "picture " + next + " after " + shown);
			shown = next;
		}
	}
}
