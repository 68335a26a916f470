/*
 * Returns to the intro scene when Return is pressed.
 */
using UnityEngine;

public class MENU_End : MonoBehaviour {
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Return))
		{
			Application.LoadLevel("IntroScene");
		}
	}
}
