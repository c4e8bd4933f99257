using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time, each from a fresh start.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does and plays it with the start's commands, reading back what it
/// printed.
/// </summary>
public abstract class PlayTest {

	readonly StringWriter output = new StringWriter ();

	protected PlayTest()
	{
		PluginsInitialization.isRemoveAds = false;
		PluginsInitialization.isRewarded = false;
		Console.SetOut (output);
		Program.Start ();
	}

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run (line);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Program.Find (name).GetComponent<T> ();
	}

	protected static bool Shown(string name)
	{
		return Program.Find (name).activeInHierarchy;
	}

	/// <summary>
	/// What was printed since the last call.
	/// </summary>
	protected string Printed()
	{
		string printed = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return printed;
	}

	/// <summary>
	/// Saves the level reached, chooses the controls and plays a level until its scripts have started.
	/// </summary>
	protected static void Play(int level, int saved, string controls = "Dual")
	{
		Run ("data_storage DataStorage.Level " + saved, "control_selection ControlSelection.ControlsHandling " + controls, "frames 2",
			"level_selection LevelSelection.LevelSelect " + level, "frames 7");
	}
}
