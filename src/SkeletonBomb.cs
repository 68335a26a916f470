/*
 * Spinning lobbed bomb: on touching layer 8 or 9 it spawns a blast just below itself, explodes
 * each collider matched by hitMask within a one-unit radius, and is destroyed; otherwise it is
 * destroyed after three seconds.
 */
using UnityEngine;

public class SkeletonBomb : MonoBehaviour {

public GameObject particle;
private int damage;
public LayerMask hitMask;

void Awake(){
	Invoke("Kill", 3f);
	rigidbody2D.velocity = new Vector3(6, 13, 0);
}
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
	if(coll.gameObject.layer == 8 || coll.gameObject.layer == 9){
		Instantiate(particle, transform.position - Vector3.up*(0.8f), Quaternion.identity);
		Collider2D[] cols = Physics2D.OverlapCircleAll(transform.position, 1, hitMask);
		foreach(Collider2D col in cols)
		{
			// Each hit collider must carry HeroBehavior; the hero is then flung along the bomb's
			// horizontal direction at 8 to 20 sideways and 15 to 25 up, free to spin, and drawn at
			// sorting order 20.
			col.gameObject.GetComponent<HeroBehavior>().ExplodeHero();
				col.rigidbody2D.drag = 0.6f;
				col.rigidbody2D.angularDrag = 0.1f;
				col.rigidbody2D.fixedAngle = false;
				col.rigidbody2D.velocity = new Vector2(Random.Range(8f,20f)*Mathf.Sign(rigidbody2D.velocity.x),Random.Range(15f,25f));
				col.rigidbody2D.AddTorque(Random.Range(-20f,20f));
				col.renderer.sortingOrder = 20;
		}
		Destroy(gameObject);
	}
}
}
