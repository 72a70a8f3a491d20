/*
 * Each frame, moves the object five units per second toward whichever screen half the first touch
 * is held still on.
 */
using UnityEngine;

public class movetwo : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.touchCount > 0)
		{
			if (Input.GetTouch(0).phase == TouchPhase.Stationary)
			{
				var touchPos = Input.GetTouch(0).position;
				// Midpoint in pixels; a touch exactly on it moves nothing.
				var halfScreen = Screen.width / 2.0;

				if (touchPos.x < halfScreen)
				{
					transform.Translate (Vector2.left * 5.0f * Time.deltaTime);
					
				}
				else if (touchPos.x > halfScreen)
				{

					transform.Translate (Vector2.right * 5.0f * Time.deltaTime);
				}
			}
		}
	}
}
