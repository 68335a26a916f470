/*
 * Kills any hero or enemy entering this trigger, chosen by layer 9 or 11.
 */
using UnityEngine;

public class FallKill : MonoBehaviour {
	
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.layer == 9)
		{
			coll.GetComponent<HeroBehavior>().KillHero();
		}else if(coll.gameObject.layer == 11){
			coll.GetComponent<EnemyBehavior>().KillEnemy();
		}
	}
}
