// The console host: plays the Unity player's part. It builds the scenes "Main" and "Menu" as the
// Unity scenes would hold them, steps frames, turns typed commands into taps and lists the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	static List<string> printed = new List<string>();

	public static void Main(string[] args)
	{
		string scene = "Main";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--user" && i + 1 < args.Length)
			{
				Social.userName = args[++i];
			}
			else
			{
				scene = args[i];
			}
		}
		Engine.buildScene = Build;
		Build(scene);
		Engine.Step();
		Print();
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Trim().Split(' ', 2);
			if (words[0] == "tap")
			{
				Engine.Tap(Screen.width / 2, Screen.height / 2);
				Engine.Step();
			}
			else if (words[0] == "click" && words.Length > 1)
			{
				if (!Click(words[1]))
				{
					Console.WriteLine("No button " + words[1] + " on screen");
				}
			}
			else if (words[0] == "wait" && words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
			{
				Wait(seconds);
			}
			else
			{
				Console.WriteLine("Commands: tap, click NAME, wait SECONDS, quit");
			}
			Print();
		}
	}

	public static void Build(string name)
	{
		if (name == "Menu")
		{
			Styles(new GameObject().AddComponent<Menu_old>());
			return;
		}
		// Sizes: rings of radius 3, one unit apart along z; the player stands at z = 0 above the
		// ring's bottom; colliders of radius 0.4, so a tooth within about 15 degrees holds the player.
		GameObject part = new GameObject();
		Child(part, new Vector3(0f, -3f, 0f)).AddComponent<Collider>().radius = 0.4f;
		Engine.Prefab(part);
		GameObject ring = new GameObject();
		ring.AddComponent<ForwardLevel>();
		ring.AddComponent<LevelRotation>();
		GenerateLevelPart parts = ring.AddComponent<GenerateLevelPart>();
		parts.Part = part;
		parts.Places = new bool[16];
		Engine.Prefab(ring);
		new GameObject().AddComponent<LevelGeneration>().LevelPart = ring;

		GameObject block = new GameObject();
		block.transform.position = new Vector3(0f, -3f, 0f);
		block.AddComponent<ForwardLevel>().StartBlock = true;
		block.AddComponent<Collider>().radius = 0.4f;

		GameObject playerBase = new GameObject();
		playerBase.transform.position = new Vector3(0f, -2.5f, 0f);
		GameObject player = Child(playerBase, playerBase.transform.position);
		player.AddComponent<PlayerAnimation>();
		player.AddComponent<Renderer>();

		GameObject explosion = new GameObject();
		explosion.AddComponent<SelfDestructTimer>();
		Engine.Prefab(explosion);
		GameObject trigger = new GameObject();
		trigger.transform.position = new Vector3(0f, -3f, 0f);
		trigger.AddComponent<Collider>().radius = 0.4f;
		Trigger falling = trigger.AddComponent<Trigger>();
		falling.Player = player;
		falling.Explosion = explosion;

		Level_GUI gui = new GameObject().AddComponent<Level_GUI>();
		Styles(gui);
		gui.AdTrigger = new GameObject();
		gui.AdTrigger.AddComponent<Ads>();
		gui.LeaderboardTrigger = new GameObject();
		new GameObject().AddComponent<GameCenter_Auth>();
		new GameObject().AddComponent<SpeakerSingleton>();
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds * 60f); i++)
		{
			Engine.Step();
		}
	}

	// Taps the middle of the on-screen button, drawn in the last frame, whose text or style name is
	// name, and runs that frame and the next, which draws what the button did.
	public static bool Click(string name)
	{
		foreach (GUI.Drawn item in GUI.shown)
		{
			if (item.button && OnScreen(item) && (item.text == name || item.style == name))
			{
				Engine.Tap(item.rect.x + item.rect.width / 2f, item.rect.y + item.rect.height / 2f);
				Engine.Step();
				Engine.Step();
				return true;
			}
		}
		return false;
	}

	// Each on-screen label's text, leaving out empty ones, and each on-screen button.
	public static List<string> Listing()
	{
		List<string> lines = new List<string>();
		foreach (GUI.Drawn item in GUI.shown)
		{
			if (!OnScreen(item))
			{
				continue;
			}
			if (item.button)
			{
				lines.Add("[" + (item.text != string.Empty ? item.text : item.style) + "]");
			}
			else if (item.text != string.Empty)
			{
				lines.Add(item.text.Replace("\n", " "));
			}
		}
		return lines;
	}

	static bool OnScreen(GUI.Drawn item)
	{
		return item.rect.x < Screen.width && item.rect.x + item.rect.width > 0f && item.rect.y < Screen.height && item.rect.y + item.rect.height > 0f;
	}

	static void Print()
	{
		List<string> lines = Listing();
		if (!lines.SequenceEqual(printed))
		{
			printed = lines;
			Console.WriteLine("-- screen:");
			foreach (string line in lines)
			{
				Console.WriteLine("   " + line);
			}
		}
	}

	static GameObject Child(GameObject parent, Vector3 position)
	{
		GameObject child = new GameObject();
		child.transform.parent = parent.transform;
		child.transform.position = position;
		return child;
	}

	static void Styles(MonoBehaviour script)
	{
		foreach (FieldInfo field in script.GetType().GetFields())
		{
			if (field.FieldType == typeof(GUIStyle))
			{
				field.SetValue(script, new GUIStyle { name = field.Name });
			}
		}
	}
}
