/*
 * Reads player input: arrow keys give a fixed -100 or 100; otherwise the first touch's world x is
 * returned.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public static class ControlUtils
	{
		private static float touchDirection;
		public static float GetHorizontalInput()
		{
			Vector3 touchPosition = Vector3.zero;
			if (Input.touchCount > 0)
			{
				touchPosition = Input.GetTouch(0).position;
				touchPosition.z = 0;
			}
				
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				return -100;
			}
			else if (Input.GetKey(KeyCode.RightArrow))
			{
				return 100;
			}

			// With no touch, this converts the screen origin (0,0).
			return Camera.main.ScreenToWorldPoint(touchPosition).x;
		}
		public static float GetVerticalInput()
		{
			return Input.GetAxis("Vertical");
		}
	}
}
