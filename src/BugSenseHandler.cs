/*
 * Starts a BugSense crash-reporting session when the scene starts. It fetches the current Android
 * activity through UnityPlayer and passes it with the API key, logging and stopping early if no
 * activity is found.
 */
using UnityEngine;

using BugSenseMiniJSON;

public class BugSenseHandler : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		try
		{   
			AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
			
			if (activity == null) 
			{
				Debug.Log("BugSenseHandler: Failed to get current activity!");
				return;
			} 
			
			using (AndroidJavaClass javaClass = new AndroidJavaClass("com.bugsense.trace.BugSenseHandler"))
			{
				javaClass.CallStatic("initAndStartSession",activity,"YOUR_BUGSENSE_API_KEY");
			}
			
		} finally
		{
			unityPlayer.Dispose();
		}
	}
}
