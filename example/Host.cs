// The start: does Unity's part for the game's scripts. It opens MainMenu, then reads one command a
// line from standard input and handles it inside the next frame, after that frame's Start calls
// and before its Update calls, as Unity's event system does.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Turns each input line into work for the Player loop. quit broadcasts OnApplicationQuit and
/// stops; wait advances whole frames with no command; every other command is run by Handle inside
/// the next frame. Handle finds scene objects through GameObject.Find, so an inactive object counts
/// as missing, and it prints a line when the object or button is missing. The constructor must run
/// before any command: it resets Player and registers Scenes, without which MainMenu could not
/// load.
/// </summary>
public class Host
{
	public static void Main()
	{
		var host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (!host.Command(line))
				return;
		}
		// Input that ends without a quit line still broadcasts OnApplicationQuit.
		host.Command("quit");
	}

	public Host()
	{
		Player.Reset();
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		// Player performs a requested load at the end of a frame, so this frame opens MainMenu
		// before the first command.
		Player.Frame();
	}

	/// <summary>Handles one command; false after quit.</summary>
	public bool Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		if (words[0] == "quit")
		{
			Player.Broadcast("OnApplicationQuit");
			return false;
		}
		if (words[0] == "wait")
		{
			// The seconds are rounded to whole frames. wait 1 runs 1 / 0.02 = 50 frames. wait 0.01
			// gives 0.5, which Math.Round takes to the even 0, so no frame runs.
			for (int n = (int)Math.Round(Number(words[1]) / Player.FrameTime); n > 0; n--)
				Player.Frame();
			return true;
		}
		Player.Frame(() => Handle(words));
		return true;
	}

	static void Handle(string[] words)
	{
		// A one-word command gets a null argument.
		string arg = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "click":
				Click(arg);
				break;
			case "key":
				Player.PressKey(Enum.Parse<KeyCode>(arg));
				break;
			case "touch":
				Collider other = GameObject.Find(arg)?.GetComponent<Collider>();
				// The tuktuk is always the first collider of a contact, which is how leave finds
				// it again.
				if (Tuktuk() == null || other == null)
					Console.WriteLine("nothing to touch: " + arg);
				else
					Player.Touch(Tuktuk(), other);
				break;
			case "leave":
				if (Tuktuk() == null || !Player.Leave(Tuktuk(), arg))
					Console.WriteLine("not touching: " + arg);
				break;
			case "mouse":
				Player.Mouse(arg == "up" ? null : Point(words));
				break;
			case "finger":
				Player.Finger(arg == "up" ? null : Point(words));
				break;
			case "show":
				Show(arg);
				break;
			case "load":
				Application.LoadLevel(arg);
				break;
			case "background":
			case "foreground":
				Player.Broadcast("OnApplicationPause", words[0] == "background");
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// This is null when the scene has no active object named tuktuk.
	/// </summary>
	static Collider Tuktuk() => GameObject.Find("tuktuk")?.GetComponent<Collider>();

	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

	static Vector2? Point(string[] words) => new Vector2(Number(words[1]), Number(words[2]));

	/// <summary>A UI button: the public parameterless method on the active behaviour that has it.</summary>
	static void Click(string method)
	{
		// Only a registered button can be shut, when it is inactive or not interactable. For
		// example, every level button in LevelSelection is made shut. A method with no registered
		// button skips this check.
		if (Scenes.buttons.TryGetValue(method, out GameObject button) && !(button.activeInHierarchy && button.GetComponent<Button>().interactable))
		{
			Console.WriteLine("button shut: " + method);
			return;
		}
		// GetMethod sees only public methods, and the search covers only active objects. The first
		// enabled behaviour that matches wins, so a second one with the same method is never
		// called.
		foreach (MonoBehaviour b in UnityEngine.Object.FindObjectsOfType(typeof(MonoBehaviour)))
		{
			if (b.enabled && b.GetType().GetMethod(method, Type.EmptyTypes) != null)
			{
				Player.Call(b, method);
				return;
			}
		}
		Console.WriteLine("no button calls " + method);
	}

	/// <summary>The scene's root objects, or the named object and its children.</summary>
	static void Show(string name)
	{
		var all = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>();
		// With no name, every root object is listed, active or not, without its children. With a
		// name, only the first match is printed, along with its whole subtree.
		foreach (GameObject o in name == null ? all.Where(o => o.transform.parent == null) : all.Where(o => o.name == name).Take(1))
			Print(o, "", name != null);
	}

	static void Print(GameObject o, string indent, bool children)
	{
		string line = indent + o.name + (o.activeSelf ? " active" : " inactive") + " position " + o.transform.position + " scale " + o.transform.localScale;
		if (o.GetComponent<Image>() is Image image)
			line += " fill " + image.fillAmount + " sprite " + image.sprite?.name + " alpha " + image.color.a;
		if (o.GetComponent<Button>() is Button button)
			line += " interactable " + button.interactable;
		if (o.GetComponent<Text>() is Text text)
			line += " text \"" + text.text + "\"";
		Console.WriteLine(line);
		for (int i = 0; children && i < o.transform.childCount; i++)
			Print(o.transform.GetChild(i).gameObject, indent + "  ", true);
	}
}
