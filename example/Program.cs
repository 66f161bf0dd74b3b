// The start: plays Unity's and the phone's part. It builds the scenes, loads "Menu" and turns the
// commands typed on standard input into touches, keys and frames.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Names accepted after "key"; any other name throws KeyNotFoundException, which Command
	/// reports as an unknown command.
	/// </summary>
	static readonly Dictionary<string, KeyCode> Keys = new Dictionary<string, KeyCode>
	{
		{ "Left", KeyCode.LeftArrow }, { "Right", KeyCode.RightArrow }, { "Up", KeyCode.UpArrow }, { "Down", KeyCode.DownArrow }, { "Escape", KeyCode.Escape },
	};

	public static void Main(string[] args)
	{
		// "--editor" anywhere among the arguments makes Application.isEditor true for the run,
		// through Host.Reset.
		Scenes.Start(args.Contains("--editor"));
		Host.Load("Menu");
		// One frame runs before input is read, so the menu's behaviours have had Start and Update
		// before the first command.
		Host.Run(1);
		string line;
		// Ends at the end of input or once Application.Quit has set HasQuit.
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
	}

	// One typed command; an unknown one is said and skipped.
	public static void Command(string line)
	{
		// Empty entries are dropped, so "frames   3" gives two words, and a blank line gives none
		// and is skipped without a message.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			if (words.Length > 0 && !Act(words))
			{
				Console.WriteLine("Unknown command: " + line);
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is KeyNotFoundException || e is InvalidOperationException)
		{
			// Bad numbers, missing words, unknown key names and a tap that finds no button all
			// land here; any other exception propagates.
			Console.WriteLine("Unknown command: " + line);
		}
	}

	static bool Act(string[] words)
	{
		switch (words[0])
		{
			case "tap":
				// Searches all scene objects, active or not, by name and touches the inset's
				// centre for one frame; the menu's Play button at 720×1280 is touched at (360,
				// 704).
				var button = Host.Objects.Select(o => o.GetComponent<GUITexture>()).First(t => t != null && t.gameObject.name == words[1]);
				Host.Touch(button.pixelInset.center, 1);
				Host.Run(1);
				return true;
			case "touch":
				// "touch 100 200 30" holds a touch at pixel (100, 200) for 30 frames and runs
				// exactly those 30 frames.
				Host.Touch(new Vector2(float.Parse(words[1]), float.Parse(words[2])), int.Parse(words[3]));
				Host.Run(int.Parse(words[3]));
				return true;
			case "key":
				Host.Key(Keys[words[1]], int.Parse(words[2]));
				Host.Run(int.Parse(words[2]));
				return true;
			case "frames":
				Host.Run(int.Parse(words[1]));
				return true;
			case "screen":
				// Buttons already built keep their insets, since Scenes.Button reads the screen
				// size only while a scene is built.
				Screen.SetResolution(int.Parse(words[1]), int.Parse(words[2]), true);
				return true;
			case "show":
				Show();
				return true;
		}
		return false;
	}

	// The screen as text.
	static void Show()
	{
		var camera = Camera.main;
		Console.WriteLine("Camera " + camera.transform.position);
		// Goes in scene order and skips objects inactive in the hierarchy; newlines in a GUIText
		// print as spaces.
		foreach (var o in Host.Objects.Where(o => o.activeInHierarchy))
		{
			var text = o.GetComponent<GUIText>();
			if (text != null && text.enabled)
			{
				Console.WriteLine("GUIText " + o.name + ": " + text.text.Replace("\n", " ") + (text.font != null ? " [" + text.font.name + "]" : ""));
			}
			var texture = o.GetComponent<GUITexture>();
			if (texture != null && texture.enabled)
			{
				Console.WriteLine("GUITexture " + o.name);
			}
			var sprite = o.GetComponent<SpriteRenderer>();
			// A sprite is listed only when its bounds overlap the main camera's view, prefixed
			// with its parent's name, as in "Sprite Background/Pitch1 (0.00, -10.00, 0.00)".
			if (sprite != null && sprite.IsVisibleFrom(camera))
			{
				var parent = o.transform.parent;
				Console.WriteLine("Sprite " + (parent != null ? parent.gameObject.name + "/" : "") + o.name + " " + o.transform.position);
			}
		}
	}
}
