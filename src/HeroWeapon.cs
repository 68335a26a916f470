using UnityEngine;

public class HeroWeapon : MonoBehaviour {

[HideInInspector] public bool hitting;
// The pivot rests raised behind; a swing turns it over the top and down through the front.
public float restAngle = 150;
public float swingAngle = 180;
public int swingSteps = 15;
private int step;

void Awake(){
	transform.localEulerAngles = new Vector3(0,0,restAngle);
}

public void Hit(){
	hitting = true;
	step = swingSteps;
}

void FixedUpdate(){
	if(step > 0){
		step--;
		transform.localEulerAngles = new Vector3(0,0,restAngle - swingAngle*(swingSteps-step)/swingSteps);
		if(step == 0){
			// The swing is over: back to rest, and it hurts no more.
			transform.localEulerAngles = new Vector3(0,0,restAngle);
			hitting = false;
		}
	}
}
}
