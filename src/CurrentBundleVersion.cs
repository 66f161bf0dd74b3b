/*
 * Exposes the app's version string, which the menu's feedback email subject uses.
 */
using UnityEngine;

public static class CurrentBundleVersion
{
	public static readonly string version = "1.2.2";
}
