using UnityEngine;

[ExecuteInEditMode()]
public class GUITextScaler : MonoBehaviour
{
	public Font fontHuge2048;
	public Font fontLarge1024;
	public Font fontMedium768;
	public Font fontSmall;
	
	void Awake()
	{
		/* Depending on the device's resolution (height), assign the correct fonts to scale text based on the resolution size  */
		var screenHeight = Screen.height;
		// Thresholds are checked from largest down, so a 1080 high screen gets the 1024 font.
		if(screenHeight >= 2048)
		{
			guiText.font = fontHuge2048;
		}
		
		else if(screenHeight >= 1024)
		{
			guiText.font = fontLarge1024;
		}
		
		else if(screenHeight >= 768)
		{
			guiText.font = fontMedium768;
		}
		
		else
		{
			guiText.font = fontSmall;
		}
	}
}
