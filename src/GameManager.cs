/*
 * Targets 60 fps and sets physics to 60 steps per second.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	void Awake(){
        Application.targetFrameRate = 60;
        Time.fixedDeltaTime = 0.016666668f;
	}
}
