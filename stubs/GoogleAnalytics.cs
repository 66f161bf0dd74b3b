// Stand-in for the Google Analytics plug-in: each screen logged is printed.
using System;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	public static GoogleAnalytics instance;

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		Console.WriteLine("GoogleAnalytics: screen " + title);
	}
}
