using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, like Unity's.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the game through the example's host as a user would.
public static class Play
{
	// A fresh device with both scenes; what the stand-ins print is kept.
	public static StringWriter Start(bool editor = false)
	{
		var output = new StringWriter();
		Console.SetOut(output);
		Scenes.Start(editor);
		return output;
	}

	// Loads the scene and runs its first frame.
	public static void Load(string scene)
	{
		Host.Load(scene);
		Host.Run(1);
	}

	public static void Do(string command)
	{
		Program.Command(command);
	}

	public static T Find<T>(string name) where T : Component
	{
		return Host.Objects.First(o => o.name == name).GetComponent<T>();
	}

	public static bool Loaded(string name)
	{
		return Host.Objects.Any(o => o.name == name);
	}
}
