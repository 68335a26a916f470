/*
 * Drives one enemy: it pushes itself in a direction flipped every two seconds, attacks every 0.6
 * seconds with a projectile or a child weapon, and dies with a particle once other scripts drop
 * its health to zero.
 */
using UnityEngine;

public class EnemyBehavior : MonoBehaviour {

public float speed;
public int power;
public int health;
public int cooldownTime = 60;
private bool grounded;
private int projectileCooldown;
private float scaleSize;
private int walkDirection = 1;
public GameObject projectile;
public GameObject dieParticle;
private EnemyWeapon weapon;

void Start(){
	// A random start value staggers the first shot across enemies.
	projectileCooldown = Random.Range(0, 60);
	speed += Random.Range(-0.1f, 0.1f);
	scaleSize = Random.Range(0.8f, 1.2f);
	transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
	// Integer Random.Range excludes 200, so z is 0 to 199.
	transform.position = new Vector3(transform.position.x, transform.position.y, Random.Range(0,200));
	if(transform.FindChild("Weapon_Pivot")){
		weapon = transform.FindChild("Weapon_Pivot").GetComponent<EnemyWeapon>();
	}
	InvokeRepeating("InvertWalk",2,2);
	if(weapon || projectile)
	{
		InvokeRepeating("DoHit", 0.6f, 0.6f);
	}
}

void InvertWalk(){
	walkDirection = -walkDirection;
}

void DoHit(){
	if(projectile != null)
	{
		// This counts down in FixedUpdate; after a shot it waits cooldownTime plus 0 to 59 steps,
		// e.g. 60 to 119 with the default.
		if(projectileCooldown == 0)
		{
			GameObject p = (GameObject)Instantiate(projectile, transform.position + Vector3.up*(0.4f), Quaternion.identity);
			// Negative x scale means facing left, so the projectile is turned and told to reverse.
			if(transform.localScale.x < 0){
				p.transform.RotateAround(p.transform.position,Vector3.up,180);
				p.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);
			}
			projectileCooldown = cooldownTime + Random.Range(0,60);
		}
	}
	else{
		weapon.Hit();
	}
}

void FixedUpdate () {
	projectileCooldown--;
	projectileCooldown = Mathf.Clamp(projectileCooldown, 0, 1000);
	rigidbody2D.AddForce(new Vector2(walkDirection*50*speed, 0));
	transform.localScale = new Vector3(scaleSize*Mathf.Sign(walkDirection),scaleSize,scaleSize);
	
	if(health <= 0)
	{
		KillEnemy();
	}
}

public void KillEnemy(){
	Instantiate(dieParticle, transform.position, Quaternion.identity);
	Destroy(gameObject);
}
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.layer == 8){
			grounded = true;
		}
	}
}
