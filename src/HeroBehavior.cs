/*
 * Controls one hero from keyboard input each physics step: it counts down cooldowns, jumps, moves,
 * attacks, dashes, and while C is held pulls toward the camera centre, dying at zero health.
 * ExplodeHero instead clears the hero's slot in the camera's list, halts its FixedUpdate and
 * destroys it 1.5 seconds later.
 */
using UnityEngine;

public class HeroBehavior : MonoBehaviour {
	
public float speed;
public int power;
public float jump;
public int health;
public int cooldownTime = 60;
public GameObject projectile;
public GameObject dieParticle;
public GameObject dashParticle;
/// <summary>
/// True for 0.3 seconds after a dash; dashing heroes hurt enemies on contact and are skipped by
/// enemy weapons.
/// </summary>
[HideInInspector] public bool dashing;
private bool reunite;
private bool dead;
private bool grounded;
private int dashCooldown;
private int projectileCooldown;
private float scaleSize;
private float randomPlace;
private HeroWeapon weapon;
private CameraBehavior cam;

	void Start () {
		cam = GameObject.Find("Main Camera").GetComponent<CameraBehavior>();
		// Offset from the camera centre that this hero regroups to, so heroes spread out.
		randomPlace = Random.Range(-0.8f, 0.8f);
		projectileCooldown = Random.Range(0, 60);
		jump += Random.Range(0.00f,0.1f);
		speed += Random.Range(-0.05f,0.05f);
		scaleSize = Random.Range(0.8f, 1.2f);
		transform.localScale = new Vector3(scaleSize, scaleSize, scaleSize);
		transform.position = new Vector3(transform.position.x, transform.position.y, Random.Range(0,200));
		weapon = transform.FindChild("Weapon_Pivot").GetComponent<HeroWeapon>();
	}
	
	void FixedUpdate () {
		if(dead){return;}
		dashCooldown--;
		dashCooldown = Mathf.Clamp(dashCooldown, 0, 1000);
		projectileCooldown--;
		projectileCooldown = Mathf.Clamp(projectileCooldown, 0, 1000);
		
		// Near-zero vertical speed counts as grounded, which is also true at a jump's apex.
		if(rigidbody2D.velocity.y > -0.01f && rigidbody2D.velocity.y < 0.01f)
		{
			grounded = true;
		}
		else
		{
			grounded = false;
		}
		
		//Jump
		if(Input.GetKeyDown(KeyCode.UpArrow) && grounded){
			rigidbody2D.velocity = new Vector2(rigidbody2D.velocity.x, jump*25);
		}
		if(!reunite){
		//Horizontal Movement
			rigidbody2D.AddForce(new Vector2(Input.GetAxisRaw("Horizontal")*50*speed, 0));
			
			if(rigidbody2D.velocity.x != 0){
				transform.localScale = new Vector3(Mathf.Sign(rigidbody2D.velocity.x)*scaleSize,scaleSize,scaleSize);
			}	
			//Spell
			if(Input.GetKeyDown(KeyCode.Z) && projectileCooldown == 0)
			{
				if(projectile != null)
				{	
					GameObject p = (GameObject)Instantiate(projectile, transform.position + Vector3.up*(0.4f), Quaternion.identity);
					p.SendMessage("SetDamage",power,SendMessageOptions.DontRequireReceiver);
					if(transform.localScale.x < 0){
						p.transform.RotateAround(p.transform.position,Vector3.up,180);
						p.SendMessage("Invert",SendMessageOptions.DontRequireReceiver);
					}
					// The default gives 60 to 119 steps, since integer Random.Range excludes 60.
					projectileCooldown = cooldownTime + Random.Range(0,60);
				}
				if(weapon)
				{
					weapon.Hit();
				}
			}

			//Dash
			if(Input.GetKeyDown(KeyCode.X) && dashCooldown == 0){
				// Direction comes from the current velocity; at x velocity 0 Mathf.Sign returns 1,
				// so the hero dashes right.
				rigidbody2D.velocity = new Vector2(50*Mathf.Sign(rigidbody2D.velocity.x), rigidbody2D.velocity.y);
				dashCooldown = 180;
				dashing = true;
				Invoke("EndDash", 0.3f);
			}
		}
		
		//Reunite
		if(Input.GetKey(KeyCode.C)){
			// It only pulls beyond one unit, but reunite stays set while C is held, so movement
			// input stays off once in range too.
			if(Mathf.Abs((cam.transform.position.x+randomPlace)-transform.position.x)>1){
				reunite = true;
				rigidbody2D.AddForce(new Vector2(50*Mathf.Sign(cam.transform.position.x+randomPlace-transform.position.x), 0));
			}
		}else if(reunite || Input.GetKeyUp(KeyCode.C)){
			reunite = false;
			rigidbody2D.AddForce(new Vector3(0.1f,0,0));
		}
		
		//Dies
		if(health <= 0)
		{
			KillHero();
		}
	}
	
	void EndDash(){
		dashing = false;
	}
	
	/// <summary>
	/// Called at zero health and by FallKill; the camera skips destroyed entries.
	/// </summary>
	public void KillHero(){
		Instantiate(dieParticle, transform.position, Quaternion.identity);
		for(int i = 0; i < cam.heroes.Length; i++){
			if(cam.heroes[i] == gameObject){
				Destroy(cam.heroes[i]);
			}
		}
		Destroy(gameObject);
	}
	
	public void ExplodeHero(){
		Destroy (weapon);
		gameObject.layer = 0;
		// The slot is nulled, not destroyed, so the body can fly off while the camera stops
		// following it.
		for(int i = 0; i < cam.heroes.Length; i++){
			if(cam.heroes[i] == gameObject){
				cam.heroes[i] = null;
			}
		}
		dead = true;
		Invoke("RemoveAfterExplosion", 1.5f);
	}
	
	void RemoveAfterExplosion()
	{
		Destroy(gameObject);
	}
	
	void OnCollisionEnter2D(Collision2D coll){
		if(coll.gameObject.layer == 11 && dashing){
			Instantiate(dashParticle, transform.position, Quaternion.identity);
			// Dash contact deals double power, e.g. power 3 removes 6 health.
			coll.gameObject.GetComponent<EnemyBehavior>().health -= power*2;
		}
	}
	
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.layer == 12){
			// Each entry into a layer 12 trigger costs one health.
			health--;
		}
	}
}
