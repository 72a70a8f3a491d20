/*
 * Moves the object sideways by the Horizontal input axis scaled by mSpeed.
 */
using UnityEngine;

public class move: MonoBehaviour 
{
public float mSpeed;


	// Use this for initialization
	void Start () 
	{
	
	}
	
	void FixedUpdate () 
	{
		transform.Translate(Input.GetAxis("Horizontal")*Time.deltaTime*mSpeed,0,0);
	}
}
