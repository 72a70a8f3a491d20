/*
 * Shrinks the player each physics step, grows or shrinks it when it touches tagged colliders, and
 * ends the round once its scale leaves a set range. Ending stops the shared score, shows an end
 * object, destroys Pug, then after three seconds loads Home and resets the score.
 */
using UnityEngine;
using System.Collections;

public class game : MonoBehaviour 
{
	public GameObject player;
	public GameObject Pug;
	public GameObject afterPug;
	public GameObject afterPugtwo;
	public GameObject[] enemies;
	public Vector3 spwanValues;
	public float spwanWait;
	public float spwanMostWait;
	public float spwanLeastWait;
	public int startWait;
	public AudioClip eatsonuds;
	AudioSource audioSource;

	private score theScore;


	// Use this for initialization
	void Start ()
	{
		theScore = FindObjectOfType<score> ();

	}
	
	void FixedUpdate () 
	{
	player.transform.localScale -= new Vector3 (0.002f,0.002f,0.002f);
		// Shrinking continues, but the end checks run only while scoring, so each end branch
		// starts its coroutine once.
		if (!theScore.scoreIncreasing) return;


		if (player.transform.localScale.magnitude <= 0.1)
		{
			theScore.scoreIncreasing = false;
			StartCoroutine ("waitThreeSeconds");
			afterPugtwo.SetActive (true);
			Destroy (Pug);

		}

		// Magnitude of a uniform scale s is s times √3, so 16 means about 9.24 per axis.
		if (player.transform.localScale.magnitude >= 16)
		{
			theScore.scoreIncreasing = false;
			StartCoroutine ("waitThreeSeconds");
			afterPug.SetActive (true);
			Destroy (Pug);


		}



	}

	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "Eat") {
			AudioSource.PlayClipAtPoint (eatsonuds, new Vector3 (-3f, -11f, -11f));
			player.transform.localScale += new Vector3 (0.3f,0.3f,0.3f);
		}

		if (other.tag == "donteat")
		{
			player.transform.localScale +=  new Vector3 (-0.1f,-0.1f,-0.1f);

		}


	}

	IEnumerator waitThreeSeconds()
	{
		yield return new WaitForSeconds (3);
		print ("boom!");
		Application.LoadLevel("Home");
		theScore.scoreCount = 0;
		theScore.scoreIncreasing = true;
			
		
		
	}
		
				
	
}
