using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs and the current scene are shared, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Drives the game as the start program does, from cleared PlayerPrefs.</summary>
public abstract class Play
{
	protected Driver game;
	protected readonly List<string> output = new List<string> ();

	protected Play ()
	{
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "commando-tests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll ();
	}

	/// <summary>Starts the program, in the main menu.</summary>
	protected void Start ()
	{
		game = new Driver ();
		output.AddRange (game.Opening);
	}

	protected void Run (params string[] commands)
	{
		foreach (var command in commands)
			output.AddRange (game.Run (command));
	}

	protected void Mission (int level)
	{
		if (game == null)
			Start ();
		Run ("MainMenu LeveSelection_Function " + level, "MainMenu Mission_function mission");
	}

	/// <summary>The health the player loses over the commands, run with frames of the given step.</summary>
	protected float LostOver (float step, params string[] commands)
	{
		float health = Health, before = Engine.step;
		Engine.step = step;
		try { Run (commands); }
		finally { Engine.step = before; }
		return health - Health;
	}

	protected void KillEnemies () => Run ("Enemy1 TakeDamage_Enemy 100", "Enemy2 TakeDamage_Enemy 100", "wait 2");
	protected void PickAll () => Run ("AmmoBox1 PickUp", "Medkit1 PickUp", "Medkit2 PickUp", "PPHV1 PickUp");

	protected static GameObject Find (string name) => Driver.Find (name);
	protected static bool Shown (string name) => Find (name).activeSelf;
	protected static string Text (string name) => Find (name).GetComponent<Text> ().text;
	protected static string Picture (string name) => Find (name).GetComponent<Image> ().sprite?.name;
	protected static float Health => playercontroller.instance.Health;
	protected static string State (string name) => Find (name).GetComponent<Animator> ().stateName;
	protected int Logged (string text) => output.Count (l => l.Contains (text));
	protected bool Won => Shown ("GamePOP") && Picture ("GamePOP_Screen") == "GameComplete";
}
