/*
 * Loads the scene whose name is passed to Menu_goto.
 */
using UnityEngine;

public class startgame : MonoBehaviour
	{
	public void Menu_goto(string sceneName)
	{
		
		Application.LoadLevel(sceneName);
	}



}
