/*
 * Destroys its own object once the target's renderer is no longer visible.
 */
using UnityEngine;

public class DestroyOffScreen : MonoBehaviour {
	public GameObject target;
	void FixedUpdate () {
		if(!target.renderer.isVisible)
		{
			Destroy (gameObject);
		}
	}
}
