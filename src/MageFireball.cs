/*
 * Fireball flying straight that damages the first layer 11 enemy and vanishes, or vanishes after
 * three seconds.
 */
using UnityEngine;

public class MageFireball : MonoBehaviour {

public GameObject particle;
private float speed = 0.18f;
private HeroBehavior HB;
private int damage;

void Awake(){
	Invoke("Kill", 3f);
}
void SetDamage(int dm){
	damage = dm;
}

void FixedUpdate(){
	// Subtracting Vector3.left moves it right; Invert flips the sign for leftward shots.
	transform.position -= Vector3.left*speed;
}
void Invert(){
	speed = -speed;
}

void Kill(){
	Destroy(gameObject);
}

void OnCollisionEnter2D(Collision2D coll){
	if(coll.gameObject.layer == 11){
		Instantiate(particle, transform.position, Quaternion.identity);
		coll.gameObject.GetComponent<EnemyBehavior>().health -= damage;
		Destroy(gameObject);
	}
}
}
