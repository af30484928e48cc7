// Stand-in for the Unity engine's value types, components and static services (Application,
// PlayerPrefs, Input, Time, Screen, Random, Debug): only the members the game's scripts use.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static readonly Vector2 zero = new Vector2(0, 0);

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public enum KeyCode { Escape }

	public enum RuntimePlatform { Android }

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Texture2D : Object
	{
		public int width, height;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture;

		/// <summary>
		/// Ignores rect and pivot and keeps only the texture, where Unity cuts the sprite from that
		/// rectangle of the texture.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture };
		}
	}

	/// <summary>
	/// Screen-space art; its rectangle is the transform position times the screen size, offset by
	/// pixelInset. Unity's default colour is half-grey.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Only sets the flag; with no clip to end, isPlaying stays true until Stop, whereas Unity
		/// clears it when playback finishes.
		/// </summary>
		public void Play()
		{
			isPlaying = true;
		}
		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Renderer : Behaviour
	{
	}

	public class Animator : Behaviour
	{
	}

	public static class Mathf
	{
		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Random
	{
		static readonly System.Random source = new System.Random();

		/// <summary>
		/// Excludes max; gives min when both are equal, and takes them either way round.
		/// </summary>
		public static int Range(int min, int max)
		{
			return source.Next(Math.Min(min, max), Math.Max(min, max));
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 800, where Unity gives the current window size; GetScreenRect, and so
		/// every tap position, is built from these.
		/// </summary>
		public static readonly int width = 1280, height = 800;
	}

	public static class Input
	{
		internal static bool down;
		public static bool multiTouchEnabled;
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button)
		{
			return down && button == 0;
		}
		/// <summary>
		/// Always false, unlike Unity, which reports a key pressed this frame.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always Android here, where Unity reports the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>
		/// Takes effect at the end of the frame. Scene names match without regard to case.
		/// </summary>
		public static void LoadLevel(string name)
		{
			foreach (string scene in Engine.Scenes.Keys)
			{
				if (string.Equals(scene, name, StringComparison.OrdinalIgnoreCase))
				{
					Engine.pending = scene;
					return;
				}
			}
			Debug.Log("Level '" + name + "' couldn't be loaded: no such scene");
		}

		/// <summary>
		/// Only logs the address, where Unity opens it in the browser.
		/// </summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	/// <summary>
	/// Kept in a plain file, one "key, i or s, value" line each, written on every change.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static string path;

		internal static void Open(string file)
		{
			path = file;
			values.Clear();
			if (!File.Exists(path))
				return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] part = line.Split('\t', 3);
				values[part[0]] = part[1] == "i" ? (object)int.Parse(part[2]) : part[2];
			}
		}

		static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in values)
				lines.Add(pair.Key + "\t" + (pair.Value is int ? "i" : "s") + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			object value;
			return values.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
		}
		public static void SetInt(string key, int value)
		{
			values[key] = value;
			Save();
		}
		public static string GetString(string key, string defaultValue = "")
		{
			object value;
			return values.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
		}
		public static void SetString(string key, string value)
		{
			values[key] = value;
			Save();
		}
		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}
