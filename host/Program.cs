// The game's start: a short host program that plays Unity's part. It boots into the menu, then
// turns each line of standard input into frames, taps and button presses (see README).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Purchase results only the store calls; its stand-in answers unpaid.
	/// </summary>
	static readonly string[] purchases = { "InAppSucces", "InAppPacks_Succes", "NoAds", "UnlockAll_Levels", "UnlockAll_Upgrades", "UnlockAll_UpgradesnLevels" };

	public static void Main(string[] args)
	{
		Scenes.Boot(args.Length > 0 ? args[0] : "playerprefs.txt");
		Console.WriteLine("launch " + PlayerPrefs.GetInt(SharkGameEnum._noOfOpen));
		Show();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (word.Length > 0 && word[0] == "quit")
				return;
			try
			{
				Execute(word);
			}
			catch (Exception e)
			{
				Console.WriteLine("cannot do that: " + (e.InnerException ?? e).Message);
			}
		}
	}

	static void Execute(string[] word)
	{
		if (word.Length == 0)
			return;
		switch (word[0])
		{
			case "load":
				Application.LoadLevel(word[1]);
				break;
			case "call":
				Call(word[1], word[2], word.Skip(3).ToArray());
				break;
			case "tap":
				Tap(word[1]);
				break;
			case "eat":
				GameManager.TargetsFinished += word.Length > 1 ? int.Parse(word[1]) : 1;
				break;
			case "wait":
				Engine.Run(float.Parse(word[1], CultureInfo.InvariantCulture));
				return;
			case "show":
				Show();
				return;
			default:
				Console.WriteLine("unknown command: " + word[0]);
				return;
		}
		Engine.Run(Scenes.Settle);
	}

	/// <summary>
	/// A button press: the public method with that many parameters, on the scene's component of
	/// that type, active or not.
	/// </summary>
	static void Call(string type, string name, string[] args)
	{
		Component target = Engine.Objects.SelectMany(go => go.GetComponents<Component>()).FirstOrDefault(c => c.GetType().Name == type);
		if ((object)target == null)
		{
			Console.WriteLine("no " + type + " in this scene");
			return;
		}
		if (target is MyAdsManager && purchases.Contains(name))
		{
			Console.WriteLine(name + " is the store's answer to a payment, and the store answers unpaid");
			return;
		}
		MethodInfo method = target.GetType().GetMethods().FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
		if (method == null)
		{
			Console.WriteLine(type + " has no " + name + " taking " + args.Length + " values");
			return;
		}
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = args.Select((arg, i) => Convert.ChangeType(arg, parameters[i].ParameterType, CultureInfo.InvariantCulture)).ToArray();
		object result = method.Invoke(target, values);
		if (result != null)
			Console.WriteLine(name + " gave " + result);
	}

	/// <summary>
	/// A one-frame tap at the middle of the named object's GUITexture.
	/// </summary>
	public static void Tap(string name)
	{
		GameObject go = GameObject.Find(name);
		GUITexture texture = go == null ? null : go.GetComponent<GUITexture>();
		if (texture == null)
		{
			Console.WriteLine("nothing to tap called " + name);
			return;
		}
		Rect rect = texture.GetScreenRect();
		Engine.Tap(new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0));
	}

	/// <summary>
	/// The scene, then each active object's texts, the objects whose textures show, and the
	/// audio playing.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		List<string> shown = new List<string>(), playing = new List<string>();
		foreach (GameObject go in Engine.Objects.Where(go => go.activeSelf))
		{
			foreach (string text in go.GetComponents<GUIText>().Select(t => t.text).Concat(go.GetComponents<UnityEngine.UI.Text>().Select(t => t.text)))
			{
				if (!string.IsNullOrEmpty(text))
					Console.WriteLine("  " + go.name + ": " + text.Replace("\n", " "));
			}
			if (go.GetComponents<GUITexture>().Any(t => t.enabled && t.color.a > 0) || go.GetComponents<Renderer>().Any(r => r.enabled))
				shown.Add(go.name);
			if (go.GetComponents<AudioSource>().Any(a => a.isPlaying))
				playing.Add(go.name);
		}
		Console.WriteLine("  shown: " + string.Join(" ", shown));
		if (playing.Count > 0)
			Console.WriteLine("  playing: " + string.Join(" ", playing));
	}
}
