// Does the engine's part for input: runs the typed commands as frames, clicks, taps and the
// messages that physics and the device would send, then shows what is on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	public const float FrameTime = 1f / 60f;
	static readonly HashSet<string> s_badges = new HashSet<string> { "GetMoreColors", "NewScore", "MedalBronze", "MedalSilver", "MedalGold" };

	/// <summary>Runs one command; false once the game is closed.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string command = words.Length > 0 ? words[0] : "";
		string argument = words.Length > 1 ? words[1] : "";
		switch (command)
		{
			case "click":
				Component button = Find<Component>(c => c.name == argument && (c is SpriteButtonBehaviour || c is SpriteCheckBoxBehaviour));
				if (button == null) Console.WriteLine("no active button " + argument);
				else Click(Camera.main.WorldToScreenPoint(button.transform.position));
				return true;
			case "tap":
				Click(Camera.main.WorldToScreenPoint(new Vector3(2.8f, 4.8f, 0f)));
				return true;
			case "wait":
				float seconds;
				if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Console.WriteLine("usage: wait SECONDS");
				else for (int frames = (int)Math.Round(seconds * 60); frames > 0; frames--) Engine.Frame(FrameTime);
				return true;
			case "pass":
				Monster("OnTriggerExit2D", Find<Collider2D>(c => c.CompareTag("Spacing")));
				break;
			case "hit":
				Monster("OnTriggerEnter2D", argument == "fire" ? Find<Collider2D>(c => c.CompareTag("Fire")) : Find<TowerObstacleBehaviour>(t => true)?.collider2D);
				break;
			case "ground":
				Monster("OnCollisionEnter2D", new Collision2D { collider = Find<Collider2D>(c => c.name == "Ground") });
				break;
			case "background":
			case "foreground":
				Engine.SendToAll("OnApplicationPause", command == "background");
				break;
			case "adclick":
				MoPubAndroidManager.onAdClicked();
				break;
			case "quit":
				Engine.Quit();
				return false;
			default:
				Console.WriteLine("commands: click NAME, tap, wait SECONDS, pass, hit, hit fire, ground, background, foreground, adclick, quit");
				return true;
		}
		Engine.Frame(FrameTime);
		return true;
	}

	/// <summary>The active screens, each with its badges, checkboxes and the numbers it shows.</summary>
	public static string ScreenLine()
	{
		List<string> screens = new List<string>();
		foreach (GameObject root in Engine.roots)
		{
			if (root.activeSelf && root.name.Contains("UI")) screens.Add(Describe(root).Trim());
		}
		return "screen: " + string.Join(" | ", screens);
	}

	static string Describe(GameObject go)
	{
		if (!go.activeSelf) return "";
		if (go.GetComponent<SpriteNumber>() != null)
		{
			string digits = "";
			foreach (Transform digit in go.transform) if (digit.gameObject.activeSelf) digits += digit.name;
			return digits.Length > 0 ? " " + go.name + "=" + digits : "";
		}
		SpriteCheckBoxBehaviour checkBox = go.GetComponent<SpriteCheckBoxBehaviour>();
		string text = go.transform.parent == null || s_badges.Contains(go.name) ? " " + go.name : "";
		if (checkBox != null) text = " " + go.name + "=" + go.GetComponent<SpriteRenderer>().sprite.name;
		foreach (Transform child in go.transform) text += Describe(child.gameObject);
		return text;
	}

	static void Click(Vector3 screenPoint)
	{
		Engine.Press(screenPoint);
		Engine.Frame(FrameTime);
		Engine.Release();
		Engine.Frame(FrameTime);
	}

	static void Monster(string message, object argument)
	{
		MonsterBehaviour monster = Find<MonsterBehaviour>(m => true);
		if (monster == null) Console.WriteLine("no monster in play");
		else Engine.Send(monster.gameObject, message, argument);
	}

	/// <summary>The first active component of that type in the scene that fits.</summary>
	public static T Find<T>(Func<T, bool> fits) where T : Component
	{
		foreach (GameObject root in Engine.roots)
		{
			foreach (T component in root.GetComponentsInChildren<T>(false))
			{
				if (fits(component)) return component;
			}
		}
		return null;
	}
}
