/*
 * Scrolls this object's material texture continuously, offsetting it by elapsed time times the
 * per-axis scroll rates.
 */
using UnityEngine;

public class TexureMove : MonoBehaviour
{

	public float ScrollX = 0.5f;
	public float ScrollY = 0.5f;

	// Update is called once per frame
	void Update()
	{
		float OffsetX = Time.time * ScrollX;
		float OffsetY = Time.time * ScrollY;
		GetComponent<Renderer>().material.mainTextureOffset = new Vector2(OffsetX, OffsetY);


	}
}
