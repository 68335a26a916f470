/*
 * Spinning thrown projectile: it launches up and forward, hurts the first layer 11 enemy it
 * touches and vanishes, or vanishes after three seconds.
 */
using UnityEngine;

public class BarbarianAxe : MonoBehaviour {

public GameObject particle;
private int damage;

void Awake(){
	Invoke("Kill", 3f);
	rigidbody2D.velocity = new Vector3(6, 13, 0);
}
/// <summary>
/// Set through SendMessage by the thrower; damage is 0 until then.
/// </summary>
void SetDamage(int dm){
	damage = dm;
}

void FixedUpdate(){
	transform.localEulerAngles -= new Vector3(0,0,20);
}
void Invert(){
	rigidbody2D.velocity = new Vector2(-rigidbody2D.velocity.x, rigidbody2D.velocity.y);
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
