// The start program's scenes: "MainMenu" and "GamePlay", built in code the way Unity would load
// them from the scene files, with blank placeholder sprites and clips.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Scenes
{
	/// <summary>
	/// The three gun tables share one index with the 12 "Gun", "GunInfo" and "BuyGun" sprites, so
	/// all must keep 12 entries in the same order. A gun costs both its coins and its cash: buying
	/// the Revolver with 1200 coins and 150 cash leaves 200 and 50.
	/// </summary>
	static readonly string[] GunNames = { "Pistol", "Revolver", "Uzi", "Shotgun", "MP5", "AK-47", "M4", "SCAR", "Sniper", "Minigun", "Grenade Launcher", "Rocket Launcher" };
	static readonly int[] GunCoins = { 0, 1000, 1500, 2000, 2500, 3000, 3500, 4000, 5000, 6000, 8000, 10000 };
	static readonly int[] GunCash = { 0, 100, 150, 200, 250, 300, 350, 400, 500, 600, 800, 1000 };

	public static void Register ()
	{
		Engine.Register ("MainMenu", MainMenu);
		Engine.Register ("GamePlay", GamePlay);
	}

	/// <summary>
	/// Fields are set before Inspector runs, because Inspector fills only fields that are still
	/// null.
	/// </summary>
	static void MainMenu ()
	{
		var menu = Add<MainMenu> ("MainMenu");
		menu.gameObject.AddComponent<AudioSource> ();
		menu.Guns_names = GunNames;
		menu.Price = GunCoins;
		menu.Cash = GunCash;
		menu.guns_Sprite = Sprites ("Gun", 12);
		menu.gunInfo_Sprite = Sprites ("GunInfo", 12);
		menu.gunchild_Sprite = Sprites ("GunStrip", 12);
		menu.Child_Lock = Objects ("Child_Lock", 3);
		menu.Equiped = Objects ("Equiped", 3);
		menu.LevelSelection_Sprite = Sprites ("LevelInfo", 15);
		// One button and lock more than levels, as progress reaches 15 when the last level is won.
		menu.LevelSelection_Button = Objects ("LevelButton", 16).Select (o => o.AddComponent<Button> ()).ToArray ();
		menu.LevelSelection_Lock = Objects ("LevelLock", 16);
		// All level buttons start locked. With no saved progress, the tests expect the menu to
		// open only LevelButton0.
		foreach (var button in menu.LevelSelection_Button)
			button.interactable = false;
		// This must run before the store is built: Guns_Store and Main_Menu stay null until
		// Inspector fills them.
		Inspector (menu);

		var store = Add<InAppStore> ("InAppStore");
		store.gameObject.AddComponent<AudioSource> ();
		store.MainStore = menu.Guns_Store;
		store.Home = menu.Main_Menu;
		Inspector (store);

		var pictures = Add<ImageMove> ("ImageMove");
		pictures.level = Named ("LevelPictures");
		pictures.Mybutton = new Transform[15];
		pictures.speed = 100;
		// Picture n sits at x = n * 10, so Picture1 is at 10 and Picture15 at 150. The tests find
		// the shown picture by matching positions.
		for (int i = 0; i < 15; i++)
			Named ("Picture" + (i + 1), pictures.level).transform.position = new Vector3 (i * 10 + 10, 0, 0);

		// A listed name that nothing has made yet is created here, so every listed object exists
		// and starts inactive.
		Hide ("characterPop", "Guns_Selection", "Level_Selection", "Guns_Store", "Exit_game", "SecondaryPOp", "Loading", "Splsh", "MissionButton",
			"LockImage", "PlayGun", "Secondary", "PreviousButton", "CashShop", "CoinShop", "WeaponShop", "weapon_2nd");
	}

	static void GamePlay ()
	{
		var manager = Add<GamePlayManagar> ("GamePlayManagar");
		manager.gameObject.AddComponent<AudioSource> ();
		manager.Guns_button = Objects ("GunButton", 11).Select (o => o.AddComponent<Button> ()).ToArray ();
		manager.Gunslock = Objects ("GunLock", 12);
		manager.Objective = Sprites ("Objective", 15);
		manager.Fail_Complete = new[] { new AudioClip { name = "Complete" }, new AudioClip { name = "Fail" } };
		manager.GamePlaySound = Add<AudioSource> ("GamePlaySound").gameObject;
		manager.GamePOP = Add<AudioSource> ("GamePOP").gameObject;
		Add<Image> ("GamePOP_Screen", manager.GamePOP);
		manager.MissionButton = Add<Image> ("MissionButton").gameObject;
		Inspector (manager);
		// Three minutes: the HUD starts at "3:0" and reaches "0:0" after 180 seconds.
		Add<Timer> ("Timer").Minutes = 3;

		var player = Named ("Player");
		player.tag = "Player";
		player.AddComponent<CapsuleCollider> ().center = new Vector3 (0, 1, 0);
		var controller = player.AddComponent<playercontroller> ();
		controller.Guns = Objects ("PlayerGun", 12, player);
		foreach (var gun in controller.Guns)
			gun.SetActive (false);
		Add<LookEnemy> ("PlayerAim", player).transform.position = new Vector3 (0, 1.5f, 0);
		Add<AudioSource> ("NPC").gameObject.tag = "NPC";

		// Enemy1 patrols far off; Enemy2 sits in cover within range of the player.
		Enemy ("Enemy1", new Vector3 (30, 0, 30), true);
		// Enemy2 is 12 from the player at the origin, which is inside lookAtDistance 15 and
		// outside Attack_distance 8. Enemy1 is about 42.4 away.
		Enemy ("Enemy2", new Vector3 (0, 0, 12), false).EnemyCover = true;

		var turret = Add<GunAI> ("Turret1");
		// At (-20, 0, 0) the turret is 20 from the player, inside LookingPlayer 25 and outside
		// AttackDistance 10.
		turret.transform.position = new Vector3 (-20, 0, 0);
		turret.LookingPlayer = 25;
		turret.AttackDistance = 10;
		turret.Player_Healthnum = 3.2f;
		turret.rotationSpeed = 2;
		turret.Fire_heigh = 1;
		turret.targetEyeHeight = 1.5f;
		Inspector (turret);
		Add<GunAI_2> ("Turret2").transform.position = new Vector3 (20, 0, -10);

		var dron = Add<DronFly> ("DronFly");
		controller.Dron = dron;
		dron.BlackScreen = Add<Image> ("Blackimage");
		dron.DronCam = Add<CharacterController> ("DronCam").gameObject;
		var camera = dron.DronCam.AddComponent<DronCamAI> ();
		camera.jeep = dron.DronCam.GetComponent<CharacterController> ();
		camera.Player = player.transform;
		camera.PlayerCam = Add<Camera> ("PlayerCam").gameObject;
		camera.speed = 10;
		camera.rotationSpeed = 2;
		camera.waypoint_Group = Add<Cam_waypoints> ("CamPath");
		camera.waypoint_Group.gameObject.tag = "waypoint";
		for (int i = 0; i < 5; i++)
			Named ("CamPoint" + i, camera.waypoint_Group.gameObject).transform.position = new Vector3 (i % 2 * 10, 20, 10 + i * 5);
		Inspector (dron);
		Inspector (camera);

		var tutorial = Add<Gametutorial> ("Gametutorial");
		foreach (var button in new[] { "ObjectiveButton", "BombButton", "FireButton", "GunChangeButton", "DroneButton", "ZoomButton", "BombFireButton" })
			Add<Animator> (button).enabled = false;
		Inspector (tutorial);

		// This needs Inspector (manager) above to have filled Objective_POP; before that the
		// checklist would be made without a parent.
		var checklist = Add<CheckObjective_Complete> ("Checklist", manager.Objective_POP);
		checklist.image = Objects ("ObjectiveMarker", 13, manager.Objective_POP);
		Inspector (checklist);

		var offer = Add<BuyGunsGamePlay> ("BuyGunsGamePlay");
		offer.BuyImage = Add<Image> ("BuyImage").gameObject;
		offer.BuyGunsSprite = Sprites ("BuyGun", 12);
		Inspector (offer);

		foreach (var (name, tag) in new[] { ("AmmoBox1", "AmmoBox"), ("Medkit1", "medkit"), ("Medkit2", "medkit"), ("PPHV1", "PPH_V") })
			Add<PickingObject> (name).gameObject.tag = tag;

		var door = Add<DoorOpen> ("Door");
		door.transform.position = new Vector3 (0, 0, 5);
		door.LeftGate = Add<Animator> ("LeftGate").gameObject;
		door.LeftGate.transform.position = new Vector3 (-2, 0, 6);
		door.RightGate = Add<Animator> ("RightGate").gameObject;
		door.RightGate.AddComponent<AudioSource> ().enabled = false;
		door.LeftGate.GetComponent<Animator> ().enabled = door.RightGate.GetComponent<Animator> ().enabled = false;

		// The level is read while the scene is built, so LevelNumber must be saved before loading.
		// A missing key reads as 0 and adds no zone.
		if (PlayerPrefs.GetInt ("LevelNumber") == 3)
			Add<TaskPrefrm> ("TaskZone");

		Hide ("GamePOP", "GamePause", "Cam2", "CoinShop", "CashShop", "ObjectiveDilog", "Objective_POP", "weaponStore", "weapon_2nd", "muzzlejet", "Turret",
			"DronCam", "DronOn", "DronOFF", "Blackimage", "SkipButton", "Tutorial", "ObjectiveImage", "BombImage", "BombPlantImage", "BombBlastImage",
			"Switchweapon", "DroneImage", "ZoomImage", "JoystickImage", "BuyGunPoP");
	}

	static AIEnemy Enemy (string name, Vector3 position, bool patrol)
	{
		var enemy = Named (name);
		enemy.tag = "Enemy";
		enemy.transform.position = position;
		enemy.AddComponent<CharacterController> ();
		enemy.AddComponent<CapsuleCollider> ().center = new Vector3 (0, 1, 0);
		enemy.AddComponent<Animator> ();
		enemy.AddComponent<AudioSource> ();
		var ai = enemy.AddComponent<AIEnemy> ();
		ai.PatrolingWalk = patrol;
		ai.muzzle = Named (name + "Muzzle", enemy).transform;
		ai.muzzle.gameObject.SetActive (false);
		ai.hurtsounds = Enumerable.Range (0, 3).Select (i => new AudioClip { name = "Shot" + i }).ToArray ();
		ai.Playernum = Enumerable.Repeat (3.2f, 15).ToArray ();
		ai.waypoint_Group = Add<WaypointGroup> (name + "Path");
		for (int i = 0; i < 4; i++)
			Named (name + "Point" + i, ai.waypoint_Group.gameObject).transform.position = position + new Vector3 (i < 2 ? -4 : 4, 0, i % 2 == 0 ? -4 : 4);
		ai.RunSpeed = 3;
		ai.patrolSpeed = 0.7f;
		ai.dampingLook = 2;
		ai.targetEyeHeight = 1.5f;
		ai.lookAtDistance = 15;
		ai.Attack_distance = 8;
		ai.rotationSpeed = 2;
		ai.Fire_heigh = 1.5f;
		ai.Look_heigh = 1.5f;
		// Two hits of 60 spend this (120 ≥ 100), as the tests expect; one hit does not.
		ai.EnemyHealth = 100;
		return ai;
	}

	/// <summary>The object of that name in the scene being built, made if there is none.</summary>
	static GameObject Named (string name, GameObject parent = null)
	{
		// Lookup is by name only and takes the first match, so names must be unique within a
		// scene. An object that already exists keeps its parent, whatever parent is passed.
		var found = Engine.objects.FirstOrDefault (o => o.name == name);
		if (found == null)
		{
			found = new GameObject (name);
			found.transform.parent = parent?.transform;
		}
		return found;
	}

	/// <summary>
	/// AddComponent runs on every call, so adding the same type twice to one name gives two
	/// components.
	/// </summary>
	static T Add<T> (string name, GameObject parent = null) where T : Component => Named (name, parent).AddComponent<T> ();

	static GameObject[] Objects (string prefix, int count, GameObject parent = null) =>
		Enumerable.Range (0, count).Select (i => Named (prefix + i, parent)).ToArray ();

	/// <summary>
	/// Numbering starts at 0, from "Gun0" to "Gun11"; the Revolver at index 1 shows "Gun1".
	/// </summary>
	static Sprite[] Sprites (string prefix, int count) => Enumerable.Range (0, count).Select (i => new Sprite { name = prefix + i }).ToArray ();

	static void Hide (params string[] names)
	{
		foreach (var name in names)
			Named (name).SetActive (false);
	}

	/// <summary>Fills each unset public object field as the inspector would: with the object named
	/// after the field, carrying the field's component, or with a blank sprite or clip.</summary>
	static void Inspector (MonoBehaviour script)
	{
		foreach (var field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance))
		{
			var type = field.FieldType;
			// Numbers, arrays and other field types are never filled.
			if (field.GetValue (script) != null || field.IsDefined (typeof (HideInInspector)))
				continue;
			if (type == typeof (GameObject))
				field.SetValue (script, Named (field.Name));
			else if (typeof (Component).IsAssignableFrom (type))
				field.SetValue (script, Named (field.Name).GetComponent (type) ?? Named (field.Name).AddComponent (type));
			else if (type == typeof (Sprite) || type == typeof (AudioClip))
			{
				var asset = (Object)Activator.CreateInstance (type);
				asset.name = field.Name;
				field.SetValue (script, asset);
			}
		}
	}
}
