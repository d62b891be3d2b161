// Stand-in for the Unity engine: components, assets and engine services, with no rendering,
// no sound and no collision detection. Sounds played and URLs opened print a line each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public sealed class AudioClip : Object { }

	public sealed class Sprite : Object { }

	public sealed class Animator : Component
	{
		private Dictionary<int, int> m_integers = new Dictionary<int, int>();
		private Dictionary<int, bool> m_bools = new Dictionary<int, bool>();

		public static int StringToHash(string name) { return name.GetHashCode(); }

		public void SetInteger(int id, int value) { m_integers[id] = value; }

		public int GetInteger(int id) { int value; m_integers.TryGetValue(id, out value); return value; }

		public void SetBool(int id, bool value) { m_bools[id] = value; }

		public bool GetBool(int id) { bool value; m_bools.TryGetValue(id, out value); return value; }

		/// <summary>There is no state machine here to consume a trigger.</summary>
		public void SetTrigger(int id) { }

		public void StopPlayback() { }
	}

	public sealed class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		private bool m_playing;

		public bool isPlaying { get { return m_playing; } }

		public void Play()
		{
			m_playing = true;
			Console.WriteLine("sound: play " + (clip != null ? clip.name : ""));
		}

		public void Stop()
		{
			if (m_playing) Console.WriteLine("sound: stop " + (clip != null ? clip.name : ""));
			m_playing = false;
		}

		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound: " + clip.name); }
	}

	public sealed class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public sealed class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	/// <summary>A box of the given size around its object's position.</summary>
	public sealed class Collider2D : Component
	{
		public Vector2 size = new Vector2(1, 1);
	}

	public sealed class Collision2D
	{
		/// <summary>The other collider, the one this object ran into.</summary>
		public Collider2D collider;
	}

	public sealed class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the first active collider whose box holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
		{
			RaycastHit2D hit = new RaycastHit2D();
			foreach (GameObject go in Engine.scene)
			{
				Collider2D box = go.GetComponent<Collider2D>();
				if (box == null || !go.activeInHierarchy) continue;
				Vector3 centre = go.transform.position;
				if (Math.Abs(origin.x - centre.x) <= box.size.x / 2 && Math.Abs(origin.y - centre.y) <= box.size.y / 2)
				{
					hit.collider = box;
					break;
				}
			}
			return hit;
		}
	}

	/// <summary>Orthographic, looking at its own position.</summary>
	public sealed class Camera : Component
	{
		public float orthographicSize = 5;

		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The active camera tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				GameObject go = Engine.scene.Find(o => o.tag == "MainCamera" && o.activeInHierarchy);
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (point.x / Screen.width * 2 - 1) * orthographicSize * aspect,
				centre.y + (point.y / Screen.height * 2 - 1) * orthographicSize, point.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 point)
		{
			Vector3 centre = transform.position;
			return new Vector3(((point.x - centre.x) / (orthographicSize * aspect) + 1) / 2 * Screen.width,
				((point.y - centre.y) / orthographicSize + 1) / 2 * Screen.height, point.z);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	/// <summary>The mouse only, fed by Engine.Press and Engine.Release; there are no touches.</summary>
	public static class Input
	{
		internal static bool mouseDown;

		public static Vector3 mousePosition { get; internal set; }

		public static int touchCount { get { return 0; } }

		public static Touch GetTouch(int index) { return new Touch(); }

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float timeScale { get; set; } = 1;
	}

	public enum SystemLanguage { English, French }

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		/// <summary>French when the current UI culture is French, else English.</summary>
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "fr" ? SystemLanguage.French : SystemLanguage.English; }
		}

		public static void OpenURL(string url) { Console.WriteLine("url: " + url); }
	}

	public static class Screen
	{
		public static int width { get; set; } = 480;

		public static int height { get; set; } = 800;
	}

	/// <summary>Ints and strings in memory; Save writes them to the file at path, if one is named.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> s_ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> s_strings = new Dictionary<string, string>();
		static string s_path;

		/// <summary>Setting it forgets what is in memory and reads the file back, when there is one.</summary>
		public static string path
		{
			get { return s_path; }
			set
			{
				s_path = value;
				s_ints.Clear();
				s_strings.Clear();
				if (value == null || !File.Exists(value)) return;
				foreach (string line in File.ReadAllLines(value))
				{
					string[] parts = line.Split('\t');
					if (parts[0] == "int") s_ints[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
					else s_strings[parts[1]] = parts[2];
				}
			}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return s_ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { s_ints[key] = value; }

		public static void SetString(string key, string value) { s_strings[key] = value; }

		public static void Save()
		{
			if (s_path == null) return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in s_ints) lines.Add("int\t" + pair.Key + "\t" + pair.Value.ToString(CultureInfo.InvariantCulture));
			foreach (KeyValuePair<string, string> pair in s_strings) lines.Add("string\t" + pair.Key + "\t" + pair.Value);
			File.WriteAllLines(s_path, lines);
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

		/// <summary>Host side: serves an asset, such as a prefab, under a path.</summary>
		public static void Add(string path, Object asset) { s_assets[path] = asset; }

		public static Object Load(string path, Type type)
		{
			Object asset;
			return s_assets.TryGetValue(path, out asset) && type.IsInstanceOfType(asset) ? asset : null;
		}
	}

	public enum TextureFormat { RGB24 }

	/// <summary>No renderer: reading the screen leaves the pixels blank.</summary>
	public sealed class Texture2D : Object
	{
		public readonly int width, height;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }

		public void ReadPixels(Rect source, int destX, int destY) { }

		public void Apply() { }
	}

	public sealed class WaitForEndOfFrame { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
