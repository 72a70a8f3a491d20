/*
 * Moves the object horizontally while the first touch is held stationary, toward the screen half
 * being touched.
 */
using UnityEngine;

public class Touch : MonoBehaviour 
{
	void FixedUpdate ()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				var touchPos = Input.GetTouch(0).position;
				var halfScreen = Screen.width / 2.0;

				// A touch exactly at the midpoint moves nothing.
				if (touchPos.x < halfScreen)
				{

					transform.Translate (Vector2.left * 9.0f * Time.deltaTime);

				}
				else if (touchPos.x > halfScreen)
				{

					transform.Translate (Vector2.right * 9.0f * Time.deltaTime);
				}
			}
		}
	}
}
