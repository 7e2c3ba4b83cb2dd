// Stand-in for the Unity engine: time, input, screen, application, preferences, logging, the
// device and its Java side. Each side effect prints one line on standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime => Player.FrameTime * timeScale;
		public static float fixedDeltaTime => Player.FrameTime;
		public static float time => (float)Player.time;
	}

	public enum KeyCode
	{
		D = 100,
		Escape = 27,
		Space = 32
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public int fingerId { get; set; }
		public TouchPhase phase { get; set; }
	}

	/// <summary>
	/// Input as the example program sets it through Player; keys last one frame, and a key pressed
	/// on consecutive frames is held, so GetKeyDown is true only on the first.
	/// </summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(), held = new HashSet<KeyCode>();
		internal static readonly List<Touch> touches = new List<Touch>();
		internal static bool mouseDown, mouseUp, mouseHeld;
		public static Vector3 mousePosition { get; internal set; }
		public static int touchCount => touches.Count;
		public static Touch GetTouch(int index) => touches[index];
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !held.Contains(key);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;
		public static bool GetMouseButtonUp(int button) => button == 0 && mouseUp;

		internal static void EndFrame()
		{
			held.Clear();
			held.UnionWith(keys);
			keys.Clear();
			mouseDown = mouseUp = false;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < touches.Count; i++)
				touches[i] = new Touch { position = touches[i].position, fingerId = touches[i].fingerId, phase = TouchPhase.Stationary };
		}

		internal static void Clear()
		{
			EndFrame();
			held.Clear();
			touches.Clear();
			mouseHeld = false;
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 480;
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork
	}

	public static class Application
	{
		/// <summary>Keeps the old name until the load at the end of the frame.</summary>
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		public static NetworkReachability internetReachability => NetworkReachability.NotReachable;

		public static void LoadLevel(string name)
		{
			if (Player.HasScene(name))
				Player.pending = name;
			else
				Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();

		public static void Save()
		{
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine("[log] " + message);
		public static void LogError(object message) => Console.WriteLine("[error] " + message);
		public static void LogException(Exception exception) => LogError(exception.GetType().Name + ": " + exception.Message + " " + exception.StackTrace?.Split('\n')[0].Trim());
	}

	public static class Handheld
	{
		public static void Vibrate() => Console.WriteLine("[vibrate]");
	}

	/// <summary>An object on the device's Java side; each call prints its class, method and arguments.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;

		internal AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args) => Print(methodName, args);

		protected void Print(string methodName, object[] args) =>
			Console.WriteLine("[android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default;
		}
	}

	public static class Resources
	{
		/// <summary>A Sprite when Resources/path.png lies beside the game, else null.</summary>
		public static Object Load(string path, Type systemTypeInstance) =>
			systemTypeInstance == typeof(Sprite) && File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Sprite { name = path } : null;

		/// <summary>Every object of that type, active or not.</summary>
		public static Object[] FindObjectsOfTypeAll(Type type) => Player.objects.SelectMany(o => o.components.Prepend<Object>(o)).Where(type.IsInstanceOfType).ToArray();
	}
}
