// Stand-in for the Unity engine's components and services that src/ calls: colliders and rays
// (each collider is a box around its center, from its radius and height), the animator, audio,
// PlayerPrefs kept in a file, Application, Time, Debug and Gizmos. No sound plays, nothing is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Behaviour
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;

		/// <summary>Distance along the ray to the box; a ray that starts inside does not hit.</summary>
		internal bool Hit (Vector3 origin, Vector3 direction, out float distance)
		{
			var middle = transform.position + center;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] min = { middle.x - radius, middle.y - height / 2, middle.z - radius };
			float[] max = { middle.x + radius, middle.y + height / 2, middle.z + radius };
			float near = 0, far = float.PositiveInfinity;
			bool inside = true, parallelOutside = false;
			for (int i = 0; i < 3; i++)
			{
				inside &= o [i] > min [i] && o [i] < max [i];
				if (d [i] == 0)
				{
					parallelOutside |= o [i] < min [i] || o [i] > max [i];
					continue;
				}
				float t1 = (min [i] - o [i]) / d [i], t2 = (max [i] - o [i]) / d [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			distance = near;
			return !inside && !parallelOutside && near <= far;
		}
	}

	public class CapsuleCollider : Collider
	{
	}

	public class CharacterController : Collider
	{
		public void Move (Vector3 motion) => transform.position += motion;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
			Cast (origin, direction, float.PositiveInfinity, out hitInfo);

		public static bool Linecast (Vector3 start, Vector3 end) => Cast (start, end - start, (end - start).magnitude, out _);

		/// <summary>The nearest enabled collider on an active object wins.</summary>
		static bool Cast (Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			var unit = direction.normalized;
			float nearest = maxDistance;
			foreach (var collider in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<Collider> ()))
			{
				if (collider.enabled && collider.Hit (origin, unit, out float distance) && distance <= nearest)
				{
					nearest = distance;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	/// <summary>Each state is named after its bool parameter: the current state is the one most
	/// recently set true, while it stays true.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		string state = "";

		/// <summary>The current state's name, or "" when there is none: for the start program.</summary>
		public string stateName => bools.GetValueOrDefault (state) ? state : "";

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
			if (value)
				state = name;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) => new AnimatorStateInfo (stateName);
	}

	public struct AnimatorStateInfo
	{
		readonly string state;
		internal AnimatorStateInfo (string state) => this.state = state;
		public bool IsName (string name) => name == state;
	}

	public class AudioClip : Object
	{
		public float length = 1;
	}

	public class Sprite : Object
	{
	}

	public class Camera : Behaviour
	{
	}

	/// <summary>Plays from Play until the clip's length has passed.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		float playedAt = float.NegativeInfinity;

		public bool isPlaying => clip != null && Time.time - playedAt < clip.length;
		public void Play () => playedAt = Time.time;

		public void PlayOneShot (AudioClip clip, float volumeScale)
		{
		}
	}

	/// <summary>Kept in a file, so that progress survives a restart.</summary>
	public static class PlayerPrefs
	{
		static string file = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "commando", "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		public static string path
		{
			get => file;
			set
			{
				file = value;
				values = null;
			}
		}

		static Dictionary<string, string> Values => values ??= File.Exists (file)
			? File.ReadAllLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1])
			: new Dictionary<string, string> ();

		public static int GetInt (string key) => int.TryParse (GetString (key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
		public static void SetInt (string key, int value) => SetString (key, value.ToString (CultureInfo.InvariantCulture));
		public static string GetString (string key) => Values.GetValueOrDefault (key, "");

		public static void SetString (string key, string value)
		{
			Values [key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Save ()
		{
			Directory.CreateDirectory (Path.GetDirectoryName (Path.GetFullPath (file)));
			File.WriteAllLines (file, values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public static class Application
	{
		/// <summary>The scene is built at the end of the frame.</summary>
		public static void LoadLevel (string name) => Engine.pendingScene = name;
		public static void Quit () => Engine.quit = true;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float time;
	}

	public static class Debug
	{
		/// <summary>The lines logged since the start program last printed them.</summary>
		public static readonly List<string> lines = new List<string> ();
		public static void Log (object message) => lines.Add (message?.ToString ());

		public static void DrawRay (Vector3 start, Vector3 dir, Color color = default)
		{
		}
	}

	public static class Gizmos
	{
		public static Color color;

		public static void DrawWireSphere (Vector3 center, float radius)
		{
		}

		public static void DrawLine (Vector3 from, Vector3 to)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
