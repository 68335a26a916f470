/*
 * Hides the cursor, then starts the main scene on Return.
 */
using UnityEngine;

public class MENU_Intro : MonoBehaviour {
	
	void Awake()
	{
		Screen.showCursor = false;
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Return))
		{
			Application.LoadLevel("MainScene");
		}
	}
}
