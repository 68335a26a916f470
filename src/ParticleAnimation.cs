/*
 * Destroys the effect object when something calls KillAnimation by name.
 */
using UnityEngine;

public class ParticleAnimation : MonoBehaviour {

	void KillAnimation()
	{
		Destroy(gameObject);
	}	
}
