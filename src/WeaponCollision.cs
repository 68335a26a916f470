/*
 * Hero weapon hitbox: a layer 11 enemy entering during a swing loses the hero's power, and
 * clearing hitting stops further hits until it is set again.
 */
using UnityEngine;

public class WeaponCollision : MonoBehaviour {

public GameObject particle;
public HeroBehavior HB;
private HeroWeapon HW;

void Awake () {
	HW = transform.parent.GetComponent<HeroWeapon>();
}

void OnTriggerEnter2D(Collider2D coll){
	if(coll.gameObject.layer == 11 && HW.hitting)
	{
		Instantiate(particle, transform.position, Quaternion.identity);
		coll.gameObject.GetComponent<EnemyBehavior>().health -= HB.power;
		HW.hitting = false;
	}
}
}
