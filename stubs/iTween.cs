// A small working iTween, written from the game's calls: MoveTo, ScaleTo and FadeTo with "x",
// "y", "z", "alpha", "time", "delay", "islocal" (taken as position too), "oncomplete" and
// "oncompletetarget". Every ease type is drawn as linear. A tween that starts, after its delay,
// stops the one of the same kind running on that object.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, spring }

	class Tween
	{
		public string kind;
		public Hashtable args;
		public float delay, time, elapsed;
		public bool begun;
		public Vector3 from;
	}

	readonly List<Tween> tweens = new List<Tween>();

	/// <summary>
	/// Keys are taken in any case, so "OnComplete" and "oncomplete" are one key.
	/// </summary>
	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i].ToString().ToLower()] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, "move", args);
	}
	public static void ScaleTo(GameObject target, Hashtable args)
	{
		Launch(target, "scale", args);
	}
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, "fade", args);
	}

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween runner = target.GetComponent<iTween>();
		if (runner == null)
			runner = target.AddComponent<iTween>();
		runner.tweens.Add(new Tween { kind = kind, args = args, delay = Number(args, "delay", 0), time = Number(args, "time", 0) });
	}

	static float Number(Hashtable args, string key, float current)
	{
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : current;
	}

	void Update()
	{
		foreach (Tween t in tweens.ToArray())
		{
			if (!tweens.Contains(t))
				continue;
			if (t.delay > 0)
			{
				t.delay -= Time.deltaTime;
				continue;
			}
			if (!t.begun)
			{
				t.begun = true;
				tweens.RemoveAll(other => other != t && other.begun && other.kind == t.kind);
				GUITexture texture = GetComponent<GUITexture>();
				t.from = t.kind == "move" ? transform.position : t.kind == "scale" ? transform.localScale : new Vector3(texture != null ? texture.color.a : 0, 0, 0);
			}
			t.elapsed += Time.deltaTime;
			Apply(t, t.time > 0 ? System.Math.Min(1, t.elapsed / t.time) : 1);
			if (t.elapsed >= t.time)
			{
				tweens.Remove(t);
				if (t.args.ContainsKey("oncomplete"))
				{
					GameObject target = t.args["oncompletetarget"] as GameObject;
					(target ?? gameObject).SendMessage((string)t.args["oncomplete"]);
				}
			}
		}
	}

	void Apply(Tween t, float done)
	{
		Vector3 to = new Vector3(Number(t.args, "x", t.from.x), Number(t.args, "y", t.from.y), Number(t.args, "z", t.from.z));
		if (t.kind == "fade")
			to = new Vector3(Number(t.args, "alpha", t.from.x), 0, 0);
		Vector3 now = Vector3.Lerp(t.from, to, done);
		if (t.kind == "move")
			transform.position = now;
		else if (t.kind == "scale")
			transform.localScale = now;
		else if (GetComponent<GUITexture>() != null)
			GetComponent<GUITexture>().color.a = now.x;
	}
}
