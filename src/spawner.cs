/*
 * Spawns endless waves after startWait: each wave places hazardCount copies of hazard, spawnWait
 * apart, then waits waveWait.
 */
using UnityEngine;
using System.Collections;

public class spawner : MonoBehaviour 
{
	public GameObject hazard;
	public Vector3 spawnValues;
	public int hazardCount;


	public float spawnWait;
	public float startWait;
	public float waveWait;

	// Use this for initialization
	void Start () 
	{
		StartCoroutine (SpawnWaves ());

	}

	IEnumerator SpawnWaves()
	{
		yield return new WaitForSeconds (startWait);
		while (true) 
		{
			for(int i = 0; i < hazardCount; i ++) 
			{
				// Float Random.Range is inclusive; a spawnValues.x of 6 places hazards anywhere
				// from -6 to 6, with y and z fixed.
				Vector3 spawnPosition = new Vector3 (Random.Range(-spawnValues.x, spawnValues.x),spawnValues.y,spawnValues.z);
				Quaternion spawnRotation = Quaternion.identity;
				Instantiate(hazard, spawnPosition, spawnRotation);
				yield return new WaitForSeconds (spawnWait);
			}

			yield return new WaitForSeconds (waveWait);

		}

	}
}
