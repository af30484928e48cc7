// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform): only what the game's scripts use. Engine.cs runs the
// lifecycle methods, frames and scene loads.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		internal virtual bool Dead { get { return destroyed; } }

		/// <summary>
		/// As in Unity, an object of an unloaded scene compares equal to null.
		/// </summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.Dead, bNull = (object)b == null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}
		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.Objects)
			{
				if (go.activeSelf && go.GetComponent<T>() != null)
					return go.GetComponent<T>();
			}
			return null;
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			(go ?? ((Component)target).gameObject).kept = true;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, kept;
		/// <summary>
		/// Any tag string is accepted here, whereas Unity throws when a tag that is not defined in
		/// the project is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		/// <summary>
		/// Runs Awake (first time) and OnEnable on activation, OnDisable on deactivation.
		/// </summary>
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			foreach (Component c in components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if ((object)mb == null)
					continue;
				if (!value)
					mb.Sleep();
				else if (!Engine.loading)
					mb.Wake();
			}
		}

		public T GetComponent<T>() where T : Object
		{
			foreach (Component c in components)
			{
				if (c is T)
					return (T)(object)c;
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
			{
				if (c is T)
					found.Add((T)c);
			}
			return found.ToArray();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		/// <summary>
		/// A script added while a scene is being laid out wakes once the whole layout is wired.
		/// </summary>
		public Component AddComponent(System.Type type)
		{
			Component c = (Component)System.Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb != null)
			{
				if (Engine.loading)
					Engine.waking.Add(mb);
				else
					mb.Wake();
			}
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.Objects)
			{
				// Names are compared whole here, so a name containing '/' never finds a child,
				// unlike Unity, which reads it as a hierarchy path.
				if (go.active && go.name == name)
					return go;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Engine.Objects)
			{
				if (go.active && go.tag == tag)
					return go;
			}
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return null;
		}

		/// <summary>
		/// Calls the named method, private ones too, on every script of an active object.
		/// </summary>
		public void SendMessage(string methodName)
		{
			if (!active)
				return;
			// A script with no such method is passed over silently; Unity by default logs an error
			// when no script receives the message.
			foreach (Component c in components.ToArray())
			{
				if (c is MonoBehaviour)
					Engine.Call(c, methodName);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		internal override bool Dead { get { return gameObject.destroyed; } }

		public T GetComponent<T>() where T : Object
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine
		{
			public IEnumerator body;
			public double wake;
			public int frame;
		}

		internal bool awake, onEnabled, started;
		readonly List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();
		readonly List<Routine> routines = new List<Routine>();

		internal bool Runs { get { return !Dead && gameObject.active && enabled && awake; } }

		internal void Wake()
		{
			if (!gameObject.active || Dead)
				return;
			if (!awake)
			{
				awake = true;
				Engine.Call(this, "Awake");
			}
			if (gameObject.active && enabled && !onEnabled)
			{
				onEnabled = true;
				Engine.Call(this, "OnEnable");
			}
		}

		internal void Sleep()
		{
			routines.Clear();
			if (onEnabled)
			{
				onEnabled = false;
				Engine.Call(this, "OnDisable");
			}
		}

		public void Invoke(string methodName, float time)
		{
			invokes.Add(new KeyValuePair<string, double>(methodName, Engine.now + time));
		}

		/// <summary>
		/// The first step runs at once; a WaitForSeconds holds the next one for that much game
		/// time, anything else until the next frame.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// An inactive object starts the coroutine anyway in this stub, whereas Unity logs an
			// error and does not start it.
			Step(new Routine { body = routine });
		}

		void Step(Routine r)
		{
			routines.Remove(r);
			if (!r.body.MoveNext())
				return;
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.wake = Engine.now + (wait != null ? wait.seconds : 0);
			r.frame = Engine.frame;
			routines.Add(r);
		}

		internal void RunTimers()
		{
			foreach (KeyValuePair<string, double> call in invokes.ToArray())
			{
				if (Engine.now >= call.Value - Engine.Slack)
				{
					invokes.Remove(call);
					Engine.Call(this, call.Key);
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.frame < Engine.frame && Engine.now >= r.wake - Engine.Slack && Runs)
					Step(r);
			}
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
