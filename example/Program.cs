// The start program: it does Unity's part. It builds the two scenes, runs the frames and delivers
// the player's input, read from standard input one command a line:
//   <object> <method> [argument]   sends the message to the object, as a button's OnClick would
//   enter <trigger> <object>        the object's collider enters the trigger
//   wait <seconds>                  that much game time passes
//   move <object> <x> <y> <z>       the object, with what it carries, is put there at once
//   look <object>                   prints where it is, which way it faces and what is on in it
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
		var numbers = words.Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float n) ? n : float.NaN).ToArray ();
		string view = null;
		if (words.Length == 2 && words [0] == "wait" && !float.IsNaN (numbers [1]))
			Engine.Wait (numbers [1]);
		else if (words.Length == 5 && words [0] == "move" && !numbers.Skip (2).Any (float.IsNaN))
			Move (words [1], new Vector3 (numbers [2], numbers [3], numbers [4]));
		else if (words.Length == 2 && words [0] == "look")
			view = Look (words [1]);
		else if (words.Length == 3 && words [0] == "enter")
			Enter (words [1], words [2]);
		else if ((words.Length == 2 || words.Length == 3) && !new[] { "wait", "move", "look", "enter" }.Contains (words [0]))
			Send (words [0], words [1], words.Length == 3 ? words [2] : null);
		else if (words.Length > 0)
			Debug.Log ("commands: <object> <method> [argument], enter <trigger> <object>, wait <seconds>, move <object> <x> <y> <z>, look <object>");
		var lines = Settle ();
		if (view != null)
			lines.Insert (0, view);
		return lines;
	}

	public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name);

	static GameObject Present (string name)
	{
		var found = Find (name);
		if (found == null)
			Debug.Log (name + " is not in the scene");
		return found;
	}

	static void Send (string target, string method, object argument)
	{
		var found = Present (target);
		if (found != null && !found.activeInHierarchy)
			Debug.Log (target + " is hidden: it gets no message");
		else if (found != null)
		{
			try
			{
				found.SendMessage (method, argument);
			}
			catch (Exception e) when (e is FormatException || e is OverflowException || e is InvalidCastException)
			{
				Debug.Log (method + " can't take " + argument + ": " + e.Message);
			}
		}
		Engine.Frame ();
	}

	static void Enter (string trigger, string name)
	{
		var found = Present (name);
		var collider = found?.GetComponent<Collider> ();
		if (collider != null)
			Send (trigger, "OnTriggerEnter", collider);
		else if (found != null)
			Debug.Log (name + " has no collider");
	}

	/// <summary>Children go along, as they would with their parent in Unity.</summary>
	static void Move (string name, Vector3 position)
	{
		var found = Present (name);
		if (found != null)
			Shift (found.transform, position - found.transform.position);
	}

	static void Shift (Transform transform, Vector3 by)
	{
		transform.position += by;
		for (int i = 0; i < transform.childCount; i++)
			Shift (transform.GetChild (i), by);
	}

	static string Look (string name)
	{
		var found = Present (name);
		if (found == null)
			return null;
		var p = found.transform.position;
		var parts = new List<string> {
			string.Format (CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##}, {3:0.##}) facing {4:0.#}°", name, p.x, p.y, p.z, found.transform.eulerAngles.y),
			found.activeSelf ? (found.activeInHierarchy ? "shown" : "shown in a hidden parent") : "hidden" };
		foreach (var behaviour in found.GetComponents<Behaviour> ())
		{
			string part = behaviour.GetType ().Name + (behaviour.enabled ? " on" : " off");
			if (behaviour is Animator animator)
				part += ", state " + (animator.stateName == "" ? "none" : animator.stateName);
			else if (behaviour is Toggle toggle)
				part += toggle.isOn ? ", ticked" : ", not ticked";
			else if (behaviour is Button button)
				part += button.interactable ? ", interactable" : ", not interactable";
			else if (behaviour is playercontroller player)
				part += string.Format (CultureInfo.InvariantCulture, ", health {0:0.##}", player.Health);
			parts.Add (part);
		}
		return string.Join ("; ", parts);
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
