// The start program: it does Unity's part. It builds the two scenes, runs the frames and delivers
// the player's input, read from standard input one command a line:
//   <object> <method> [argument]   sends the message to the object, as a button's OnClick would
//   enter <trigger> <object>        the object's collider enters the trigger
//   wait <seconds>                  that much game time passes
// After each command it prints what the screen would show: each object shown or hidden, each
// text and picture that changed, and the lines logged. It ends at the end of its input, or on quit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
	public static void Main ()
	{
		var driver = new Driver ();
		driver.Opening.ForEach (Console.WriteLine);
		for (string line; !Engine.quit && (line = Console.ReadLine ()) != null;)
		{
			Console.WriteLine ("> " + line);
			driver.Run (line).ForEach (Console.WriteLine);
		}
	}
}

public class Driver
{
	public readonly List<string> Opening;
	readonly Dictionary<Object, string> seen = new Dictionary<Object, string> ();
	int loads;

	public Driver ()
	{
		Time.timeScale = 1;
		Engine.quit = false;
		Scenes.Register ();
		Engine.Load ("MainMenu");
		Opening = Settle ();
	}

	public List<string> Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			Engine.Wait (seconds);
		else if (words.Length == 3 && words [0] == "enter")
			Send (words [1], "OnTriggerEnter", Find (words [2])?.GetComponent<Collider> ());
		else if ((words.Length == 2 || words.Length == 3) && words [0] != "wait")
			Send (words [0], words [1], words.Length == 3 ? words [2] : null);
		else if (words.Length > 0)
			Debug.Log ("commands: <object> <method> [argument], enter <trigger> <object>, wait <seconds>");
		return Settle ();
	}

	public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name);

	static void Send (string target, string method, object argument)
	{
		var found = Find (target);
		if (found == null || !found.activeInHierarchy)
			Debug.Log (target + (found == null ? " is not in the scene" : " is hidden: it gets no message"));
		else
			found.SendMessage (method, argument);
		Engine.Frame ();
	}

	/// <summary>On a new scene the changes are counted from the scene as built, before its first frame.</summary>
	List<string> Settle ()
	{
		var lines = new List<string> ();
		if (Engine.loads != loads)
		{
			loads = Engine.loads;
			lines.Add ("scene " + Engine.scene);
			seen.Clear ();
			Changes (new List<string> ());
			Engine.Frame ();
		}
		Changes (lines);
		lines.AddRange (Debug.lines.Select (l => "log " + l));
		Debug.lines.Clear ();
		return lines;
	}

	void Changes (List<string> lines)
	{
		var gone = new HashSet<GameObject> (seen.Keys.OfType<GameObject> ());
		foreach (var go in Engine.objects)
		{
			gone.Remove (go);
			Note (lines, go, go.activeSelf ? "shown" : "hidden", go.name);
			foreach (var text in go.GetComponents<Text> ())
				Note (lines, text, text.text, go.name + ": " + text.text);
			foreach (var image in go.GetComponents<Image> ())
				Note (lines, image, image.sprite?.name, go.name + " shows " + image.sprite?.name);
		}
		foreach (var go in gone)
		{
			seen.Remove (go);
			lines.Add ("removed " + go.name);
		}
	}

	void Note (List<string> lines, Object item, string state, string line)
	{
		if (seen.TryGetValue (item, out var was) && was != state)
			lines.Add (item is GameObject ? state + " " + line : line);
		seen [item] = state;
	}
}
