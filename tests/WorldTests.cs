/*
 * Checks the moving world of a mission: enemy patrol and cover cycles, the turret, the drone
 * flight, the tutorial, the level 1 gate, pickups, aiming and logged slips. Positions are set with
 * move commands and read back from transforms. Yaws are compared in degrees from 0 to 360.
 * LostOver repeats a stretch of play at another frame step, so the damage dealt can be compared
 * across frame rates.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	[Fact]
	public void EnemyPatrolsFarOffAndRunsWhenThePlayerIsNear ()
	{
		Mission (1);
		var start = Find ("Enemy1").transform.position;
		Run ("wait 1");
		Assert.Equal ("Walk", State ("Enemy1"));
		// In one second the patrolling enemy covers 0.5 to 0.8 units at a walk, and with the
		// player moved to (30, 0, 18) it runs within half a second.
		Assert.InRange (Vector3.Distance (start, Find ("Enemy1").transform.position), 0.5f, 0.8f);
		Run ("move Player 30 0 18", "wait 0.5");
		Assert.Equal ("Run", State ("Enemy1"));
	}

	[Fact]
	public void EnemyInCoverAttacksInCyclesAndDamagesThePlayer ()
	{
		Mission (1);
		// Enemy2's cycle is in cover at full health at 4.5 s, attacking and dealing damage at 5.5
		// s, and back in cover at 7.5 s.
		Run ("wait 4.5");
		Assert.Equal ("Cover", State ("Enemy2"));
		Assert.Equal (100, Health);
		Run ("wait 1");
		Assert.Equal ("Attack", State ("Enemy2"));
		Assert.True (Health < 100);
		Run ("wait 2");
		Assert.Equal ("Cover", State ("Enemy2"));
		// Another cycle at half the frame rate costs the player as much health.
		Assert.Equal (100 - Health, LostOver (1f / 32, "wait 7"), 0.5);
	}

	[Fact]
	public void TurretSpinsFarOffTurnsInLookRangeAndFiresInAttackRange ()
	{
		Mission (1);
		KillEnemies ();
		Run ("wait 1");
		// With both enemies gone, Turret1 faces yaw 90 after one second.
		Assert.InRange (Find ("Turret1").transform.eulerAngles.y, 89, 91);
		float yaw = Find ("Turret1").transform.eulerAngles.y;
		Run ("move Player 20 0 20", "wait 0.5");
		// Half a second after the player comes near, the turret's yaw has grown by about 40
		// degrees.
		Assert.InRange (Find ("Turret1").transform.eulerAngles.y - yaw, 39, 41);
		Run ("move Player -12 0 0", "wait 1");
		Assert.True (Shown ("Turret"));
		Assert.True (Health < 100);
		// Health lost over one second must match within half a point at 1/64 and 1/32 second
		// frames, so firing damage does not scale with the number of frames.
		Assert.Equal (LostOver (1f / 64, "wait 1"), LostOver (1f / 32, "wait 1"), 0.5);
		var aim = Find ("Turret2").transform;
		// Turret2's yaw must equal the LookRotation yaw toward the player within half a degree.
		Assert.Equal (Quaternion.LookRotation (Find ("Player").transform.position - aim.position).eulerAngles.y, aim.eulerAngles.y, 0.5);
		// Once the player is dead, the turret and its muzzle flash are hidden within 0.1 s.
		Run ("Player Damage 100", "wait 0.1");
		Assert.False (Shown ("Turret"));
		Assert.False (Shown ("muzzlejet"));
	}

	[Fact]
	public void DroneFliesTheWaypointsAndGivesTheGunBack ()
	{
		Mission (2);
		// Drone timeline: the HUD goes at once, the gun is hidden by 0.5 s, the drone camera is on
		// and the player camera off by 4 s, the drone is near CamPoint0 by 5 s, DronOFF shows by 9
		// s, the player camera is back by 10 s and the gun and HUD by 13.5 s.
		Run ("DronFly DronOnAnimatonPlay");
		Assert.False (Shown ("GamePlay"));
		Assert.True (Shown ("DronOn"));
		Run ("wait 0.5");
		Assert.False (Shown ("PlayerGun0"));
		Run ("wait 3.5");
		Assert.True (Shown ("DronCam"));
		Assert.False (Find ("PlayerCam").GetComponent<Camera> ().enabled);
		Run ("wait 1");
		Assert.InRange (Vector3.Distance (Find ("DronCam").transform.position, Find ("CamPoint0").transform.position), 0, 1);
		Run ("wait 4");
		Assert.True (Shown ("DronOFF"));
		Run ("wait 1");
		Assert.False (Shown ("DronCam"));
		Assert.False (Shown ("Blackimage"));
		Assert.True (Find ("PlayerCam").GetComponent<Camera> ().enabled);
		Run ("wait 3.5");
		Assert.True (Shown ("PlayerGun0"));
		Assert.True (Shown ("GamePlay"));
		Assert.False (Shown ("DronOFF"));
	}

	[Fact]
	public void DroneSkipEndsTheFlightAtOnce ()
	{
		Mission (2);
		// Skip at 4.5 s shows DronOFF at once and hides the skip button, the camera returns a
		// second later, and the gun returns 5.5 s after the skip.
		Run ("DronFly DronOnAnimatonPlay", "wait 4.5", "DronCam Skip");
		Assert.True (Shown ("DronOFF"));
		Assert.False (Shown ("SkipButton"));
		Run ("wait 1");
		Assert.False (Shown ("DronCam"));
		Assert.True (Find ("PlayerCam").GetComponent<Camera> ().enabled);
		Run ("wait 4.5");
		Assert.True (Shown ("PlayerGun0"));
	}

	[Fact]
	public void TutorialWalksItsStepsAndStaysOffOnceDone ()
	{
		// The tutorial runs objective, bomb, bomb plant, blast, weapon switch, drone, zoom and
		// joystick; the joystick hint clears after two seconds and saves Gametutorial as false, so
		// a replay shows no tutorial.
		Mission (1);
		Assert.True (Shown ("Tutorial"));
		Assert.True (Shown ("ObjectiveImage"));
		Run ("GamePlayManagar ObjectivePOP_Show", "GamePlayManagar ObjectivePOP_Close");
		Assert.True (Shown ("BombImage"));
		Run ("Gametutorial Bomb_Image");
		Assert.True (Shown ("BombPlantImage"));
		Run ("Gametutorial BombBlast_Image");
		Assert.True (Shown ("BombBlastImage"));
		Run ("Gametutorial Switch_weapon");
		Assert.True (Shown ("Switchweapon"));
		Run ("Gametutorial Drone_Image");
		Assert.True (Shown ("DroneImage"));
		Run ("DronFly DronOnAnimatonPlay");
		Assert.True (Shown ("ZoomImage"));
		Run ("Gametutorial Joystick_Image");
		Assert.True (Shown ("JoystickImage"));
		Run ("wait 2");
		Assert.False (Shown ("JoystickImage"));
		Assert.Equal ("false", PlayerPrefs.GetString ("Gametutorial"));
		Run ("GamePlayManagar Replay_Function");
		Assert.False (Shown ("Tutorial"));
		Assert.False (Shown ("ObjectiveImage"));
	}

	[Fact]
	public void GateOpensOnceForThePlayerOnLevel1 ()
	{
		Mission (1);
		// An enemy entering the door trigger leaves the door up, while the player hides it and
		// starts both gate animators and the gate sound; on level 2 the door stays up for the
		// player.
		Run ("enter Door Enemy1");
		Assert.True (Shown ("Door"));
		Run ("enter Door Player");
		Assert.False (Shown ("Door"));
		Assert.True (Find ("LeftGate").GetComponent<Animator> ().enabled);
		Assert.True (Find ("RightGate").GetComponent<Animator> ().enabled);
		Assert.True (Find ("RightGate").GetComponent<AudioSource> ().enabled);
		Run ("GamePlayManagar MainMenu_Function");
		Mission (2);
		Run ("enter Door Player");
		Assert.True (Shown ("Door"));
		Assert.False (Find ("LeftGate").GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void PickupsCountUnderTheirTagAndHide ()
	{
		Mission (1);
		// Each pickup adds 1 under a PlayerPrefs key for its tag, PPH_V1 for PPHV1 and medkit for
		// Medkit1, and hides the object.
		Run ("PPHV1 PickUp", "Medkit1 PickUp");
		Assert.Equal (1, PlayerPrefs.GetInt ("PPH_V1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("medkit"));
		Assert.False (Shown ("PPHV1"));
		Assert.Equal ("1/1", Text ("PickGuns"));
	}

	[Fact]
	public void AimFacesTheNearestEnemyStillInTheScene ()
	{
		Mission (1);
		// PlayerAim sits at x = z = 0, as the last look line shows, so its yaw is atan2(x, z) of
		// the nearest offset: Enemy1 at (6, 0) gives 90°, and once Enemy1 is removed after 2 s,
		// Enemy2 at (−12, 0) gives −90°, reported as 270°.
		Run ("move Enemy1 6 0 0", "move Enemy2 -12 0 0", "wait 0.1");
		Assert.InRange (Find ("PlayerAim").transform.eulerAngles.y, 89, 91);
		Run ("Enemy1 TakeDamage_Enemy 100", "wait 2.1");
		Assert.InRange (Find ("PlayerAim").transform.eulerAngles.y, 269, 271);
		Run ("Enemy2 TakeDamage_Enemy 100", "wait 2.1", "look PlayerAim");
		// With no enemy left, the aim keeps its last heading and no exception is logged.
		Assert.StartsWith ("PlayerAim at (0, 1.5, 0) facing 270°; shown; LookEnemy on", output.Last ());
		Assert.Equal (0, Logged ("Exception"));
	}

	[Fact]
	public void SlipsAreLoggedAndThePlayGoesOn ()
	{
		Start ();
		// A bad argument, a command for a removed object and a trigger from an object with no
		// collider are each logged once, and play goes on, so the player still opens the door.
		Run ("MainMenu LeveSelection_Function x");
		Assert.Equal (1, Logged ("LeveSelection_Function can't take x"));
		Mission (1);
		Run ("Enemy1 TakeDamage_Enemy 100", "wait 2", "enter Door Enemy1", "enter Door Turret1", "enter Door Player");
		Assert.Equal (1, Logged ("Enemy1 is not in the scene"));
		Assert.Equal (1, Logged ("Turret1 has no collider"));
		Assert.False (Shown ("Door"));
	}

	[Fact]
	public void Level3IsWonOnlyOnceTheTaskIsDone ()
	{
		PlayerPrefs.SetInt ("LevelComplete", 2);
		// On level 3, kills and pickups alone neither win nor pay cash; entering TaskZone
		// completes the level and raises LevelComplete from 2 to 3.
		Mission (3);
		KillEnemies ();
		PickAll ();
		Assert.False (Won);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelComplete"));
		Assert.Equal (0, PlayerPrefs.GetInt ("GameCash"));
		Run ("enter TaskZone Player");
		Assert.True (Won);
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelComplete"));
	}

	[Fact]
	public void PlayerCarriesTheGunChosenInTheMenu ()
	{
		PlayerPrefs.SetString ("gunGet3", "true");
		Start ();
		// Three Next presses leave the menu on the owned gun 3, and the mission then starts with
		// PlayerGun3 in place of gun 0, which the drone hides too.
		Run ("MainMenu Next_Function", "MainMenu Next_Function", "MainMenu Next_Function");
		Mission (2);
		Assert.True (Shown ("PlayerGun3"));
		Assert.False (Shown ("PlayerGun0"));
		Run ("DronFly DronOnAnimatonPlay", "wait 0.5");
		Assert.False (Shown ("PlayerGun3"));
	}
}
