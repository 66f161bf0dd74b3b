using UnityEngine;

public class CameraSetup : MonoBehaviour
{

	public GUITexture soundOnButton;
	public GUITexture soundOffButton;
	
	// Use this for initialization
	private void Start ()
	{
		/* Calculate how much to adjust our orthographic so we always see all of the playarea. The area, in particular, is a 5x8 based on a play area
		 * design that is based on a device that is 5 pixels wide and 8 pixels tall. That is, we want to always be able to see all 5 pixels in the horizontal dimension,
		 * but we may see more in the vertical direction.  Also, we're using pixels instead of units here because we use an orthographic camera for this scene, meaning
		 * there's no perspective, so distances from the camera don't display like you would expect, so it just makes it easier to use pixels as the coordinate system in 
		 * this scene
		 */
		var desiredRatio = 5.0f / 8.0f;
		var currentRatio = (float)Screen.width / (float)Screen.height;
		
		var currentDeltaRatio = currentRatio - desiredRatio;
		// Wider than 5:8 shrinks the view gently, taller grows it faster. At 9:16 the delta is
		// -0.0625, giving 5 + 0.625 = 5.625.
		if(currentDeltaRatio > 0)
		{
			Camera.main.orthographicSize = 5 - currentDeltaRatio / 0.325f;
		}
		
		else
		{
			Camera.main.orthographicSize = 5 - currentDeltaRatio / 0.1f;
		}
		
		ScreenFade.FadeDown(0.5f, 0);
		// Only the button for the action that is not current stays visible, so a tap flips the
		// setting.
		if( SoundsHelper.Instance.GetSoundEnabled() )
		{
			soundOnButton.enabled = false;
		}
		
		else
		{
			soundOffButton.enabled = false;
		}
	}
}
