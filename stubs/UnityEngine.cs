// Stand-in for the Unity engine's scripting API: only the members that src/, host/ and the tests
// call. No registry serves Unity's assemblies; the player loop that drives these types is Engine.cs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	// A destroyed object equals null, as in Unity; the scripts compare objects only with == and !=.
#pragma warning disable 660, 661
	public class Object
	{
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed;
			bool bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : (object)a == (object)b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			return Instantiate(original, position, rotation, null);
		}

		// The scripts pass only Quaternion.identity, so the copy's world rotation is zero.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation, Transform parent)
		{
			GameObject copy = original.Copy(parent);
			copy.transform.position = position;
			copy.transform.eulerAngles = new Vector3(0f, 0f, 0f);
			Engine.Awake(copy);
			return copy;
		}

		/// <summary>
		/// Only a GameObject works here: passing a component makes the cast throw, while Unity
		/// destroys just that component.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.doomed.Add((GameObject)obj);
		}

		/// <summary>
		/// Passing a component makes the cast throw, while Unity keeps that component's GameObject.
		/// </summary>
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).kept = true;
		}

		internal Object Clone()
		{
			return (Object)MemberwiseClone();
		}
	}
#pragma warning restore 660, 661

	public class GameObject : Object
	{
		public Transform transform;

		internal List<Component> components = new List<Component>();

		internal bool kept;

		public GameObject()
		{
			transform = new Transform();
			transform.gameObject = this;
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Awake is sent by the next Engine.Step, not here, unlike Unity, which calls Awake inside
		/// AddComponent on an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		// Copies this object with its children and components; array fields are copied too.
		internal GameObject Copy(Transform parent)
		{
			GameObject copy = new GameObject();
			copy.transform.parent = parent;
			copy.transform.local = transform.local;
			copy.transform.angle = transform.angle;
			foreach (Component component in components)
			{
				Component clone = (Component)component.Clone();
				clone.gameObject = copy;
				foreach (FieldInfo field in clone.GetType().GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
				{
					if (field.GetValue(clone) is Array array)
					{
						field.SetValue(clone, array.Clone());
					}
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in transform.children)
			{
				child.gameObject.Copy(copy.transform);
			}
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		internal bool awake;

		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	/// <summary>
	/// Position and z rotation, kept local to the parent and read and written as world values.
	/// </summary>
	public class Transform : Component
	{
		internal Vector3 local;

		internal float angle;

		internal List<Transform> children = new List<Transform>();

		Transform up;

		// Keeps the world position and rotation, as Unity does.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				float z = eulerAngles.z;
				if (up != null)
				{
					up.children.Remove(this);
				}
				up = value;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = world;
				eulerAngles = new Vector3(0f, 0f, z);
			}
		}

		public Vector3 position
		{
			get
			{
				if (up == null)
				{
					return local;
				}
				Vector3 origin = up.position;
				double r = up.eulerAngles.z * Math.PI / 180.0;
				return new Vector3(origin.x + (float)(local.x * Math.Cos(r) - local.y * Math.Sin(r)), origin.y + (float)(local.x * Math.Sin(r) + local.y * Math.Cos(r)), origin.z + local.z);
			}
			set
			{
				if (up == null)
				{
					local = value;
					return;
				}
				Vector3 origin = up.position;
				double r = -up.eulerAngles.z * Math.PI / 180.0;
				float x = value.x - origin.x;
				float y = value.y - origin.y;
				local = new Vector3((float)(x * Math.Cos(r) - y * Math.Sin(r)), (float)(x * Math.Sin(r) + y * Math.Cos(r)), value.z - origin.z);
			}
		}

		/// <summary>
		/// The z angle is not wrapped into 0 to 360 as Unity's are: a parent at 350 with a child at
		/// local 20 gives 370. The x and y angles are always 0.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return new Vector3(0f, 0f, up == null ? angle : up.eulerAngles.z + angle); }
			set { angle = up == null ? value.z : value.z - up.eulerAngles.z; }
		}
	}

	public struct Vector3
	{
		public float x;

		public float y;

		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
	}

	public struct Color
	{
		public float r;

		public float g;

		public float b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color white
		{
			get { return new Color(1f, 1f, 1f); }
		}

		public static Color red
		{
			get { return new Color(1f, 0f, 0f); }
		}

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t);
		}
	}

	public static class Mathf
	{
		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float PingPong(float t, float length)
		{
			float repeat = t - (float)Math.Floor(t / (length * 2f)) * length * 2f;
			return length - Math.Abs(repeat - length);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}

		// Both ends can come out.
		public static float Range(float min, float max)
		{
			return min + (max - min) * random.Next(16777217) / 16777216f;
		}

		// The top is left out.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Every frame counts as exactly 1/60 s, while Unity reports how long the last frame
		/// actually took.
		/// </summary>
		public static float deltaTime
		{
			get { return 1f / 60f; }
		}

		public static float time
		{
			get { return Engine.frameCount / 60f; }
		}
	}

	public enum KeyCode
	{
		Mouse0
	}

	public static class Input
	{
		internal static bool tapped;

		internal static float tapX;

		internal static float tapY;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyCode.Mouse0 && tapped;
		}
	}

	// A portrait phone.
	public static class Screen
	{
		public static int width
		{
			get { return 1080; }
		}

		public static int height
		{
			get { return 1920; }
		}
	}

	public struct Rect
	{
		public float x;

		public float y;

		public float width;

		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle
	{
		public int fontSize;

		public string name;
	}

	public static class GUI
	{
		public class Drawn
		{
			public Rect rect;

			public string text;

			public string style;

			public bool button;
		}

		// What the last frame drew, in order.
		public static List<Drawn> shown = new List<Drawn>();

		internal static List<Drawn> drawing = new List<Drawn>();

		internal static bool tapTaken;

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawing.Add(new Drawn { rect = position, text = text, style = style.name });
		}

		// The first button drawn under a tap takes it.
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			drawing.Add(new Drawn { rect = position, text = text, style = style.name, button = true });
			if (!Input.tapped || tapTaken || Input.tapX < position.x || Input.tapX > position.x + position.width || Input.tapY < position.y || Input.tapY > position.y + position.height)
			{
				return false;
			}
			tapTaken = true;
			return true;
		}
	}

	public enum EventType
	{
		Layout,
		Repaint
	}

	public class Event
	{
		public static Event current = new Event();

		public EventType type;
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		/// <summary>
		/// Only prints the address, while Unity opens it.
		/// </summary>
		public static void OpenURL(string url)
		{
			Console.WriteLine("Opening " + url);
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class Material
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	// A sphere about the object's world position.
	public class Collider : Component
	{
		public float radius;
	}
}
