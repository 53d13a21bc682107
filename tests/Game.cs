using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep game state in statics, as in Unity, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
	public static StringWriter output;

	// The scripts' statics as declared, read before any test changes them.
	static Dictionary<FieldInfo, object> declared = typeof(Level_GUI).Assembly.GetTypes()
		.Where(t => t.IsSubclassOf(typeof(MonoBehaviour)))
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.ToDictionary(f => f, f => f.GetValue(null));

	// A fresh scene, with the scripts' statics back at their declared values, after its first frame.
	public static void Start(string scene, string user = null)
	{
		foreach (KeyValuePair<FieldInfo, object> field in declared)
		{
			field.Key.SetValue(null, field.Value);
		}
		Engine.Reset();
		Social.Reset();
		Social.userName = user;
		output = new StringWriter();
		Console.SetOut(output);
		Engine.buildScene = Program.Build;
		Program.Build(scene);
		Engine.Step();
	}

	// From the start screen into a round of the mode whose button is named.
	public static void Round(string mode, string user = null)
	{
		Start("Main", user);
		Click("Play");
		Program.Wait(1f);
		Click(mode);
	}

	public static void Click(string name)
	{
		Assert.True(Program.Click(name), name + " is not on screen");
	}

	public static void Tap()
	{
		Engine.Tap(Screen.width / 2, Screen.height / 2);
		Engine.Step();
	}

	public static List<T> All<T>() where T : Component
	{
		return Engine.objects.Select(go => go.GetComponent<T>()).Where(c => c != null).ToList();
	}

	// A collider under the player that the tunnel does not move: the player does not fall.
	public static void Floor()
	{
		GameObject floor = new GameObject();
		floor.transform.position = new Vector3(0f, -3f, 0f);
		floor.AddComponent<Collider>().radius = 0.4f;
	}

	// Takes every collider but the Trigger's out of the scene: nothing is under the player.
	public static void RemoveFloor()
	{
		foreach (Collider collider in All<Collider>().Where(c => c.GetComponent<Trigger>() == null))
		{
			UnityEngine.Object.Destroy(collider.gameObject);
		}
	}
}
