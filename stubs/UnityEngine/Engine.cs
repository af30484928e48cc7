// Stand-in for the Unity player loop: the one entry through which the host program registers
// scene layouts, starts a run, drives frames and taps. Game time moves 0.05 s a frame, scaled by
// Time.timeScale.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.05f;
		internal const double Slack = 1e-6;

		/// <summary>
		/// Scene layouts by name. A layout builds its objects and wires their fields; their Awake and
		/// OnEnable run once it returns.
		/// </summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();

		internal static readonly List<MonoBehaviour> waking = new List<MonoBehaviour>();
		internal static bool loading;
		internal static string pending;
		internal static double now;
		internal static int frame;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Unloads everything, kept objects too, and opens the PlayerPrefs file at prefsPath.
		/// </summary>
		public static void Reset(string prefsPath)
		{
			foreach (GameObject go in Objects.ToArray())
				Destroy(go);
			pending = null;
			now = 0;
			frame = 0;
			Time.timeScale = 1;
			Input.down = false;
			Application.loadedLevelName = "";
			PlayerPrefs.Open(prefsPath);
		}

		/// <summary>
		/// One frame: Start for scripts that have not started, then Update, invokes and coroutines,
		/// OnGUI, and last a pending scene load.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			now += Time.deltaTime;
			frame++;
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.Runs && !mb.started)
				{
					mb.started = true;
					Call(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.Runs && mb.started)
					Call(mb, "Update");
			}
			foreach (MonoBehaviour mb in Behaviours())
				mb.RunTimers();
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.Runs && mb.started)
					Call(mb, "OnGUI");
			}
			Input.down = false;
			if (pending != null)
				Load();
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Ceiling(seconds / FrameTime - Slack); i++)
				Frame();
		}

		/// <summary>
		/// A tap at a screen position: the mouse button is down for one frame.
		/// </summary>
		public static void Tap(Vector3 position)
		{
			Input.mousePosition = position;
			Input.down = true;
			Frame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in Objects)
				found.AddRange(go.GetComponents<MonoBehaviour>());
			return found;
		}

		static void Load()
		{
			string scene = pending;
			pending = null;
			foreach (GameObject go in Objects.ToArray())
			{
				if (!go.kept)
					Destroy(go);
			}
			Application.loadedLevelName = scene;
			loading = true;
			Scenes[scene]();
			loading = false;
			foreach (MonoBehaviour mb in waking.ToArray())
				mb.Wake();
			waking.Clear();
		}

		static void Destroy(GameObject go)
		{
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				mb.Sleep();
			go.destroyed = true;
			Objects.Remove(go);
		}

		/// <summary>
		/// Calls a method by name, private ones too; as in Unity, an exception in a script is
		/// logged and the frame goes on.
		/// </summary>
		internal static void Call(object target, string name)
		{
			Type type = target.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, name), out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, name)] = method;
			}
			try
			{
				if (method != null)
					method.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException);
			}
		}
	}
}
