// Stand-in for the Unity engine: the player loop that Unity runs. It is not part of Unity's API;
// the example program that does Unity's part registers the scenes and drives the frames with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> toStart = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<(Collider a, Collider b)> contacts = new List<(Collider, Collider)>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string pending;
		internal static double time, realtime;
		static double physics;
		static int frame;
		static bool building;

		/// <summary>Ends every object and coroutine and opens no scene, as a fresh start of the player.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray())
				Remove(o);
			toStart.Clear();
			coroutines.Clear();
			contacts.Clear();
			pending = null;
			time = realtime = physics = 0;
			Time.timeScale = 1f;
			Application.loadedLevelName = "";
			Input.Clear();
		}

		/// <summary>Registers the code that builds the scene of that name, as the build settings list a scene file.</summary>
		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		internal static bool HasScene(string name) => scenes.ContainsKey(name);

		/// <summary>
		/// One frame: Start calls, the host's command (input, clicks), physics steps with the trigger
		/// contacts, Update calls, coroutines, then a scene load asked for during the frame.
		/// </summary>
		public static void Frame(Action command = null)
		{
			frame++;
			time += FrameTime * Time.timeScale;
			realtime += FrameTime;
			foreach (MonoBehaviour b in toStart.ToArray())
			{
				if (Live(b))
				{
					toStart.Remove(b);
					b.started = true;
					Call(b, "Start");
				}
			}
			command?.Invoke();
			for (physics += FrameTime * Time.timeScale; physics >= FrameTime - 1e-9; physics -= FrameTime)
			{
				foreach ((Collider a, Collider b) in contacts.ToArray())
				{
					if (a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
						Trigger(a, b, "OnTriggerStay");
				}
			}
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started && Live(b))
					Call(b, "Update");
			}
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.stopped && c.frame < frame && time >= c.until - 1e-6)
					Step(c);
			}
			coroutines.RemoveAll(c => c.stopped);
			Input.EndFrame();
			if (pending != null)
				Load();
		}

		static void Load()
		{
			string name = pending;
			pending = null;
			foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.kept).ToArray())
				Remove(o);
			contacts.Clear();
			Application.loadedLevelName = name;
			Console.WriteLine("[scene] " + name);
			int first = objects.Count;
			building = true;
			scenes[name]();
			building = false;
			foreach (GameObject o in objects.Skip(first).Where(o => o.transform.parent == null).ToArray())
			{
				if (o.activeInHierarchy)
					Wake(o, false);
			}
		}

		/// <summary>Sends a message such as OnApplicationPause or OnApplicationQuit to every active behaviour.</summary>
		public static void Broadcast(string message, params object[] args)
		{
			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.gameObject.activeInHierarchy)
					Call(b, message, args);
			}
		}

		/// <summary>Two colliders start touching: OnTriggerEnter to both, OnTriggerStay each physics step after.</summary>
		public static void Touch(Collider a, Collider b)
		{
			contacts.Add((a, b));
			Trigger(a, b, "OnTriggerEnter");
		}

		/// <summary>The contact of a with the object of that name ends: OnTriggerExit to both.</summary>
		public static bool Leave(Collider a, string name)
		{
			int i = contacts.FindIndex(p => p.a == a && p.b.name == name);
			if (i < 0)
				return false;
			Collider b = contacts[i].b;
			contacts.RemoveAt(i);
			Trigger(a, b, "OnTriggerExit");
			return true;
		}

		static void Trigger(Collider a, Collider b, string message)
		{
			Send(a.gameObject, message, b);
			Send(b.gameObject, message, a);
		}

		static bool Live(MonoBehaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

		internal static void Added(Component c)
		{
			if (!building && c.gameObject.activeInHierarchy)
				Wake(c, false);
		}

		/// <summary>Awake (once) and OnEnable for the components of an object that is now active in the hierarchy.</summary>
		static void Wake(GameObject o, bool again)
		{
			foreach (Component c in o.components.ToArray())
				Wake(c, again);
			foreach (Transform child in o.transform.children.ToArray())
			{
				if (child.gameObject.activeInHierarchy)
					Wake(child.gameObject, again);
			}
		}

		static void Wake(Component c, bool again)
		{
			if (c is AudioSource s && !s.awoken)
			{
				s.awoken = true;
				if (s.playOnAwake && s.clip != null)
					s.Play();
			}
			if (!(c is MonoBehaviour b) || (b.awoken && !again) || !b.gameObject.activeInHierarchy)
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake");
			}
			if (b.enabled && b.gameObject.activeInHierarchy)
				Enable(b);
		}

		internal static void Enable(MonoBehaviour b)
		{
			Call(b, "OnEnable");
			if (!b.started && !toStart.Contains(b))
				toStart.Add(b);
		}

		internal static void ActiveChanged(GameObject o)
		{
			if (building)
				return;
			if (o.activeInHierarchy)
				Wake(o, true);
			else
				StopInactive();
		}

		/// <summary>A GameObject that is no longer active in the hierarchy stops its behaviours' coroutines.</summary>
		static void StopInactive()
		{
			foreach (Coroutine c in coroutines)
			{
				if (!c.owner.gameObject.activeInHierarchy)
					c.stopped = true;
			}
		}

		internal static void Remove(GameObject o)
		{
			if (o == null)
				return;
			foreach (Transform child in o.transform.children.ToArray())
				Remove(child.gameObject);
			o.destroyed = true;
			o.transform.parent = null;
			objects.Remove(o);
			contacts.RemoveAll(p => p.a.gameObject == o || p.b.gameObject == o);
			StopInactive();
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			c.frame = frame;
			try
			{
				if (!c.routine.MoveNext())
					c.stopped = true;
				else
					c.until = time + (c.routine.Current is WaitForSeconds w ? w.seconds : 0);
			}
			catch (Exception e)
			{
				c.stopped = true;
				Debug.LogException(e);
			}
		}

		/// <summary>Calls a message on every behaviour of an active object; false when none has it.</summary>
		internal static bool Send(GameObject o, string message, params object[] args)
		{
			bool received = false;
			if (o.activeInHierarchy)
			{
				foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
					received |= Call(b, message, args);
			}
			return received;
		}

		/// <summary>Calls the method of that name (any access) with those arguments; an exception is logged, as Unity does.</summary>
		public static bool Call(MonoBehaviour b, string method, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null)
				return false;
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
			return true;
		}

		/// <summary>The key is down for this frame; pressed again on the next frame, it is held.</summary>
		public static void PressKey(KeyCode key) => Input.keys.Add(key);

		/// <summary>The mouse's left button held at that pixel, or released with null.</summary>
		public static void Mouse(Vector2? position)
		{
			Input.mouseDown = position != null && !Input.mouseHeld;
			Input.mouseUp = position == null && Input.mouseHeld;
			Input.mouseHeld = position != null;
			if (position != null)
				Input.mousePosition = position.Value;
		}

		/// <summary>The finger with that id on the screen at that pixel, or lifted with null.</summary>
		public static void Finger(Vector2? position, int fingerId = 0)
		{
			int i = Input.touches.FindIndex(t => t.fingerId == fingerId);
			if (position == null)
			{
				if (i >= 0)
					Input.touches[i] = new Touch { position = Input.touches[i].position, fingerId = fingerId, phase = TouchPhase.Ended };
			}
			else if (i < 0)
				Input.touches.Add(new Touch { position = position.Value, fingerId = fingerId, phase = TouchPhase.Began });
			else
				Input.touches[i] = new Touch { position = position.Value, fingerId = fingerId, phase = TouchPhase.Moved };
		}
	}
}
