using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game afresh through the example's host, with what it prints captured.</summary>
public abstract class GameTest : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;
	readonly Host host;

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Main_Menu_Script.once = false;
		rikshawSelection.Body_no = 0;
		host = new Host();
	}

	public void Dispose() => Console.SetOut(console);

	protected void Do(params string[] commands)
	{
		foreach (string command in commands)
			host.Command(command);
	}

	/// <summary>The lines printed since the last call.</summary>
	protected string[] Lines()
	{
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}

	protected static GameObject Get(string name) =>
		Resources.FindObjectsOfTypeAll(typeof(GameObject)).Cast<GameObject>().First(o => o.name == name);

	protected static T Get<T>(string name) where T : Component => Get(name).GetComponent<T>();

	/// <summary>Opens the level, waits out its loading screen and presses OK.</summary>
	protected void Play(string level) => Do("load " + level, "wait 1.5", "click Ok_dailoug_pressed", "wait 0.5");
}
