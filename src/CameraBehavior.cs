/*
 * Frames the hero group: every two physics steps it records the leftmost and rightmost hero x, and
 * each frame it eases toward their midpoint and zooms with their spread. With no heroes left it
 * loads the death scene after 1.5 seconds; passing x 240 loads the end scene.
 */
using UnityEngine;

public class CameraBehavior : MonoBehaviour {
	
	private float front;
	private float back;
	private float xAxis;
	private bool ended;
	private Vector3 VY;
	public GameObject[] heroes;
	private bool alive = true;
	
	
	void Start () {
		heroes = GameObject.FindGameObjectsWithTag("Heroes");
		InvokeRepeating("FindAverage", 0.01f, Time.fixedDeltaTime*2);
	}
	void FindAverage()
	{
		back = Mathf.Infinity;
		front = -Mathf.Infinity;
		float pos = 0;
		foreach(GameObject h in heroes){
			if(h)
			{
				pos = h.transform.position.x;
				if(pos < back){
					back = pos;
				}
				if(pos > front){
					front = pos;
				}
			}
		}
		// Still infinity means every entry was null or destroyed; the alive flag makes EndGame get
		// scheduled only once.
		if(back == Mathf.Infinity)
		{
			front = transform.position.x;
			back = transform.position.x;
			if(alive)
			{
				alive = false;
				Invoke("EndGame", 1.5f);
			}
		}
	}
	
	void EndGame()
	{
		Application.LoadLevel("DiedScene");
	}
	
	void Update () {
		// A spread of 7 gives target size 7/3.5+4 = 6, clamped to the range 3 to 12.
		camera.orthographicSize = Mathf.SmoothStep(camera.orthographicSize, Mathf.Clamp(((front-back)/3.5f)+4, 3, 12), 0.3f);
		if(!Input.GetKey(KeyCode.C))
		{	
			xAxis = Mathf.SmoothStep(xAxis, (front+back)/2, 0.5f);
			
			transform.position = new Vector3(xAxis, transform.position.y, transform.position.z);
		}
		if(transform.position.x > 240 && !ended)
		{
			ended = true;
			Application.LoadLevel("EndScene");
		}
	}
}
