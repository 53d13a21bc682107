// Stand-in for Unity's player loop (not part of Unity's API): it holds the scene, steps frames of
// 1/60 s, sends the scripts' messages by name and takes taps, for host/ and the tests.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();

		// Builds the scene of that name; the host sets it.
		public static Action<string> buildScene;

		internal static int frameCount;

		internal static List<GameObject> doomed = new List<GameObject>();

		internal static string levelToLoad;

		static int physicsSteps;

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			objects.Clear();
			doomed.Clear();
			levelToLoad = null;
			frameCount = 0;
			physicsSteps = 0;
			GUI.shown.Clear();
			Input.tapped = false;
			AudioListener.pause = false;
		}

		// Takes the object and its children out of the scene: they get no messages.
		public static void Prefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (Transform child in prefab.transform.children)
			{
				Prefab(child.gameObject);
			}
		}

		// A tap at a screen point (origin top left) in the next frame.
		public static void Tap(float x, float y)
		{
			Input.tapped = true;
			Input.tapX = x;
			Input.tapY = y;
		}

		public static void Step()
		{
			frameCount++;
			List<GameObject> scene = new List<GameObject>(objects);
			foreach (GameObject go in scene)
			{
				Awake(go, false);
			}
			foreach (GameObject go in scene)
			{
				foreach (Component component in go.components.ToArray())
				{
					if (!component.started)
					{
						component.started = true;
						Send(component, "Start");
					}
				}
			}
			// Physics steps at Unity's default 0.02 s: five steps in six frames.
			while (6 * (physicsSteps + 1) <= 5 * frameCount)
			{
				physicsSteps++;
				TriggerStays();
			}
			foreach (GameObject go in scene)
			{
				foreach (Component component in go.components.ToArray())
				{
					Send(component, "Update");
				}
			}
			GUI.tapTaken = false;
			// OnGUI runs once for each GUI event, at least Layout and then Repaint; Repaint's is shown.
			foreach (EventType type in new[] { EventType.Layout, EventType.Repaint })
			{
				Event.current.type = type;
				GUI.drawing = new List<GUI.Drawn>();
				foreach (GameObject go in scene)
				{
					foreach (Component component in go.components.ToArray())
					{
						Send(component, "OnGUI");
					}
				}
			}
			GUI.shown = GUI.drawing;
			Input.tapped = false;
			foreach (GameObject go in doomed.ToArray())
			{
				Kill(go);
			}
			doomed.Clear();
			if (levelToLoad != null)
			{
				string name = levelToLoad;
				levelToLoad = null;
				foreach (GameObject go in objects.ToArray())
				{
					if (!go.kept)
					{
						Kill(go);
					}
				}
				buildScene(name);
			}
		}

		// Sends Awake to the object's and its children's components that have not had it.
		internal static void Awake(GameObject go, bool children = true)
		{
			foreach (Component component in go.components.ToArray())
			{
				if (!component.awake)
				{
					component.awake = true;
					Send(component, "Awake");
				}
			}
			if (children)
			{
				foreach (Transform child in go.transform.children)
				{
					Awake(child.gameObject);
				}
			}
		}

		static void Kill(GameObject go)
		{
			go.destroyed = true;
			go.transform.destroyed = true;
			foreach (Component component in go.components)
			{
				component.destroyed = true;
			}
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
			{
				Kill(child.gameObject);
			}
		}

		// OnTriggerStay(other) goes to each component, on an object with a collider, that has it, for
		// each other collider closer than the sum of the radii.
		static void TriggerStays()
		{
			List<Collider> colliders = new List<Collider>();
			List<Vector3> places = new List<Vector3>();
			foreach (GameObject go in objects)
			{
				Collider collider = go.GetComponent<Collider>();
				if ((object)collider != null)
				{
					colliders.Add(collider);
					places.Add(go.transform.position);
				}
			}
			for (int i = 0; i < colliders.Count; i++)
			{
				foreach (Component receiver in colliders[i].gameObject.components.ToArray())
				{
					if (Method(receiver, "OnTriggerStay") == null)
					{
						continue;
					}
					for (int j = 0; j < colliders.Count; j++)
					{
						float dx = places[i].x - places[j].x;
						float dy = places[i].y - places[j].y;
						float dz = places[i].z - places[j].z;
						float reach = colliders[i].radius + colliders[j].radius;
						if (i != j && dx * dx + dy * dy + dz * dz < reach * reach)
						{
							Send(receiver, "OnTriggerStay", colliders[j]);
						}
					}
				}
			}
		}

		static MethodInfo Method(Component component, string name)
		{
			(Type, string) key = (component.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				method = key.Item1.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				methods[key] = method;
			}
			return method;
		}

		static void Send(Component component, string name, params object[] args)
		{
			MethodInfo method = Method(component, name);
			if (method != null)
			{
				method.Invoke(component, args);
			}
		}
	}
}
