// Stand-in for the UniRate rating plug-in: counts main-menu visits and prints the rating prompt.
using System;
using UnityEngine;

public class UniRate
{
	// The visit on which the prompt shows.
	public const int VisitsUntilPrompt = 10;

	private static UniRate instance;

	public static UniRate Instance { get { return instance ?? (instance = new UniRate()); } }

	public void LogMainMenu(bool canPrompt)
	{
		int visits = PlayerPrefs.GetInt("UniRate Visits", 0) + 1;
		PlayerPrefs.SetInt("UniRate Visits", visits);
		Console.WriteLine("UniRate: main menu visit " + visits);
		if (canPrompt && visits == VisitsUntilPrompt)
		{
			ShowPrompt();
		}
	}

	public void ShowPrompt()
	{
		Console.WriteLine("UniRate: rating prompt");
	}
}
