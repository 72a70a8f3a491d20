/*
 * Adds pointsPerSecond to the score over time while scoreIncreasing is set, saving any new best
 * under HighScore and showing both rounded. A frame counter fills the slider; at 2000 it shows two
 * objects and speeds time to 1.5 until a coroutine restores it.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class score : MonoBehaviour 
{
	public Text scoreText;
	public Text hiScoreText;
	public Text Farts;
	public Slider slider;

	public float scoreCount;
	public float hiScoreCount;
	public float fart;

	public float pointsPerSecond;

	public bool scoreIncreasing;

	 public GameObject ppFarts;
	public GameObject Fartstext;


	// Use this for initialization
	void Start () 
	{
		if (PlayerPrefs.HasKey ("HighScore")) {
			hiScoreCount = PlayerPrefs.GetFloat ("HighScore");
		}

		// Time scale is global, so a boost still active when the scene reloads would persist
		// without this reset.
		Time.timeScale = 1f;

	ppFarts.SetActive (false);
	Fartstext.SetActive (false);

	}
	
	// Update is called once per frame
	void Update () 
	{




		if (scoreIncreasing) 
		{
			scoreCount += pointsPerSecond * Time.deltaTime;
			fart = fart + 1f;
			if(fart >= 2000)
			{
				ppFarts.SetActive (true);
				Fartstext.SetActive (true);
				Time.timeScale = 1.5f;
				fart = 0;

				StartCoroutine ("waitfiveSeconds");
			}
			slider.value = fart;
		}

		if (scoreCount > hiScoreCount) 
		{
			hiScoreCount = scoreCount;
		
			PlayerPrefs.SetFloat ("HighScore", hiScoreCount);
		}

		scoreText.text = "Score\n" + Mathf.Round (scoreCount);
		hiScoreText.text = "Best\n" + Mathf.Round (hiScoreCount);

	}

	IEnumerator waitfiveSeconds()
	{
		// Scaled time, so during the 1.5 boost this lasts about 6.7 real seconds.
		yield return new WaitForSeconds (10);
		print ("fast");
		Time.timeScale = 1f;
		ppFarts.SetActive (false);
		Fartstext.SetActive (false);

	}

}
