// Stand-in for the Unity engine (UnityEngine): not the engine, only what the game's scripts call, so
// that they run outside it. Objects, components and transforms live in memory; a frame clock that the
// host advances (Host) calls Start, Update, LateUpdate and OnPostRender as the engine does; GL and
// Material record what would be drawn; PlayerPrefs is kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI
{
}

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public string name;

		/// <summary>
		/// Destroys at once, children first, and calls OnDestroy on the spot, unlike Unity, which
		/// defers destruction to the end of the frame; a component passed here is ignored, where
		/// Unity would remove it.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject gameObject = obj as GameObject;
			if (gameObject == null || gameObject.destroyed)
			{
				return;
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				Destroy(child.gameObject);
			}
			gameObject.destroyed = true;
			Host.objects.Remove(gameObject);
			foreach (Component component in gameObject.components.ToArray())
			{
				Host.Call(component, "OnDestroy");
				component.destroyed = true;
			}
			gameObject.transform.parent = null;
		}

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public Camera camera
		{
			get { return GetComponent<Camera>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		private bool _ActiveSelf = true;

		public string tag = "Untagged";

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add(transform);
			Host.objects.Add(this);
		}

		public Transform transform { get; private set; }

		public bool activeSelf
		{
			get { return _ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get { return _ActiveSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value)
		{
			_ActiveSelf = value;
		}

		/// <summary>
		/// The component gets Awake at once and Start before the next frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			// Awake runs even when the object is inactive, unlike Unity, which waits until the
			// object becomes active.
			T component = new T { gameObject = this };
			components.Add(component);
			Host.Call(component, "Awake");
			Host.unstarted.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}

	public class Transform : Component
	{
		private Transform _Parent;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return _Parent; }
			set
			{
				if (_Parent != null)
				{
					_Parent.children.Remove(this);
				}
				_Parent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		/// <summary>
		/// The world position, summed up the parents (no parent is turned or scaled in the scene).
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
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

		public static Vector3 back
		{
			get { return new Vector3(0, 0, -1); }
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float d)
		{
			return new Vector3(a.x * d, a.y * d, a.z * d);
		}

		public override string ToString()
		{
			return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public static Quaternion identity
		{
			get { return new Quaternion { w = 1 }; }
		}

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			double half = angle * Math.PI / 360;
			float length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float s = (float)Math.Sin(half) / length;
			return new Quaternion { x = axis.x * s, y = axis.y * s, z = axis.z * s, w = (float)Math.Cos(half) };
		}

		/// <summary>
		/// The turn of z degrees, then x, then y, in the engine's order.
		/// </summary>
		public static Quaternion Euler(Vector3 euler)
		{
			return AngleAxis(euler.y, new Vector3(0, 1, 0)) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, new Vector3(0, 0, 1));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion
			{
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z
			};
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red
		{
			get { return new Color(1, 0, 0); }
		}
	}

	public struct Rect : IEquatable<Rect>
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

		public bool Equals(Rect other)
		{
			return x == other.x && y == other.y && width == other.width && height == other.height;
		}

		public override bool Equals(object obj)
		{
			return obj is Rect && Equals((Rect)obj);
		}

		public override int GetHashCode()
		{
			return HashCode.Combine(x, y, width, height);
		}

		public static bool operator ==(Rect a, Rect b)
		{
			return a.Equals(b);
		}

		public static bool operator !=(Rect a, Rect b)
		{
			return !a.Equals(b);
		}

		public override string ToString()
		{
			return string.Format("({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, width, height);
		}
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>
		/// The first live camera whose object is tagged MainCamera.
		/// </summary>
		public static Camera main
		{
			get { return Host.objects.Where(o => o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}

		/// <summary>
		/// An orthographic camera: the view is 2 * orthographicSize high, centred on the camera.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			float pixelWidth = rect.width * Screen.width;
			float pixelHeight = rect.height * Screen.height;
			float halfHeight = orthographicSize;
			float halfWidth = orthographicSize * pixelWidth / pixelHeight;
			Vector3 eye = transform.position;
			return new Vector3(
				rect.x * Screen.width + ((position.x - eye.x) / halfWidth + 1) / 2 * pixelWidth,
				rect.y * Screen.height + ((position.y - eye.y) / halfHeight + 1) / 2 * pixelHeight,
				position.z - eye.z);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed at 1280 by 720 here, where Unity reports the real display or
		/// window size.
		/// </summary>
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>
	/// Kept in a file of key and value lines, so that the values last from one start to the next.
	/// </summary>
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> _Values;
		private static string _FilePath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PlayerPrefs.txt");

		public static string FilePath
		{
			get { return _FilePath; }
			set
			{
				_FilePath = value;
				_Values = null;
			}
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (_Values == null)
				{
					_Values = new Dictionary<string, int>();
					if (File.Exists(FilePath))
					{
						foreach (string line in File.ReadAllLines(FilePath))
						{
							string[] parts = line.Split('\t');
							_Values[parts[0]] = int.Parse(parts[1]);
						}
					}
				}
				return _Values;
			}
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return Values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		/// <summary>
		/// Values reach the file only when Save is called, unlike Unity, which also writes them
		/// when the application quits.
		/// </summary>
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	/// <summary>
	/// There is no device to quit or store to open: both are recorded for the host.
	/// </summary>
	public static class Application
	{
		public static bool QuitRequested;
		public static readonly List<string> OpenedUrls = new List<string>();

		public static void Quit()
		{
			QuitRequested = true;
		}

		public static void OpenURL(string url)
		{
			OpenedUrls.Add(url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		None,
		Space
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Vector3 mousePosition;

		/// <summary>
		/// True in the frame after the host pressed the key.
		/// </summary>
		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public class Material : Object
	{
		/// <summary>
		/// Always returns true and activates nothing, unlike Unity's SetPass.
		/// </summary>
		public bool SetPass(int pass)
		{
			return true;
		}
	}

	/// <summary>
	/// The renderer's stand-in: what is drawn between Begin and End is kept as the last drawing.
	/// </summary>
	public static class GL
	{
		public const int LINES = 1;

		private static List<Vector3> _Vertices;
		private static Color _Color;

		public static Color LastColor;
		public static Vector3[] LastVertices;

		/// <summary>
		/// The matrix calls do nothing here, unlike Unity, which saves, restores and replaces the
		/// matrices; Begin also ignores its mode.
		/// </summary>
		public static void PushMatrix()
		{
		}

		public static void PopMatrix()
		{
		}

		public static void LoadOrtho()
		{
		}

		public static void Begin(int mode)
		{
			_Vertices = new List<Vector3>();
		}

		public static void Color(Color color)
		{
			_Color = color;
		}

		public static void Vertex(Vector3 vertex)
		{
			_Vertices.Add(vertex);
		}

		public static void End()
		{
			LastColor = _Color;
			LastVertices = _Vertices.ToArray();
		}
	}

	/// <summary>
	/// The engine's part that runs scripts, driven by the host: it starts the new components and runs
	/// frames of FrameMilliseconds on the clock, calling the scripts' methods by name as the engine does.
	/// </summary>
	public static class Host
	{
		public const int FrameMilliseconds = 50;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> unstarted = new List<Component>();
		internal static readonly List<Func<bool>> tickers = new List<Func<bool>>();
		private static readonly Dictionary<Tuple<Type, string>, MethodInfo> _Methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		public static long Milliseconds { get; private set; }

		public static IEnumerable<GameObject> Objects
		{
			get { return objects.ToArray(); }
		}

		/// <summary>
		/// Adds a ticker that runs every frame until it returns false.
		/// </summary>
		internal static void AddTicker(Func<bool> ticker)
		{
			tickers.Add(ticker);
		}

		internal static void Call(Component component, string method)
		{
			Tuple<Type, string> key = Tuple.Create(component.GetType(), method);
			MethodInfo info;
			if (!_Methods.TryGetValue(key, out info))
			{
				for (Type type = component.GetType(); type != null && info == null; type = type.BaseType)
				{
					info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				}
				_Methods[key] = info;
			}
			if (info != null && !component.destroyed)
			{
				info.Invoke(component, null);
			}
		}

		public static void StartPending()
		{
			while (unstarted.Count > 0)
			{
				Component component = unstarted[0];
				unstarted.RemoveAt(0);
				if (!component.destroyed)
				{
					Host.Call(component, "Start");
				}
			}
		}

		public static void PressKey(KeyCode key)
		{
			Input.keysDown.Add(key);
		}

		public static void Frame()
		{
			StartPending();
			Milliseconds += FrameMilliseconds;
			foreach (Func<bool> ticker in tickers.ToArray())
			{
				if (!ticker())
				{
					tickers.Remove(ticker);
				}
			}
			foreach (string method in new[] { "Update", "LateUpdate" })
			{
				foreach (Component component in ActiveBehaviours())
				{
					Host.Call(component, method);
				}
			}
			foreach (Camera camera in ActiveBehaviours().OfType<Camera>())
			{
				foreach (Component component in camera.gameObject.components.ToArray())
				{
					Host.Call(component, "OnPostRender");
				}
			}
			Input.keysDown.Clear();
		}

		public static void Run(double seconds)
		{
			for (long frames = (long)Math.Round(seconds * 1000 / FrameMilliseconds); frames > 0; frames--)
			{
				Frame();
			}
		}

		/// <summary>
		/// Destroys every object and clears the clock, for a new scene.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				Object.Destroy(gameObject);
			}
			unstarted.Clear();
			tickers.Clear();
			Input.keysDown.Clear();
			Input.mousePosition = new Vector3();
			Application.QuitRequested = false;
			Application.OpenedUrls.Clear();
			GL.LastVertices = null;
			Milliseconds = 0;
		}

		private static IEnumerable<Behaviour> ActiveBehaviours()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Behaviour>()).Where(b => b.enabled && !b.destroyed).ToArray();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: unlike Unity, adding a script with this attribute does not add the
		/// required component.
		/// </summary>
		public RequireComponent(Type type)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}
}
