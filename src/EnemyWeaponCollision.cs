/*
 * Enemy weapon hitbox: a non-dashing layer 9 hero entering the trigger loses the owner's power,
 * either every 20 physics steps for continuous weapons or once per swing while the parent weapon
 * is hitting.
 */
using UnityEngine;

public class EnemyWeaponCollision : MonoBehaviour {
	public bool continuous;
	public GameObject particle;
	public EnemyBehavior EB;
	private EnemyWeapon EW;
	private int timeout;
	
	void Awake () {
		EW = transform.parent.GetComponent<EnemyWeapon>();
	}
	
	void FixedUpdate () {
		timeout--;
		timeout = Mathf.Clamp(timeout, 0, 10000);
	}
	
	void OnTriggerEnter2D(Collider2D coll){
		if(coll.gameObject.layer == 9 && timeout == 0)
		{
			if(!coll.GetComponent<HeroBehavior>().dashing){
				if(continuous)
				{
					coll.gameObject.GetComponent<HeroBehavior>().health -= EB.power;
					timeout = 20;
				}
				else if(EW.hitting)
				{
					Instantiate(particle, transform.position, Quaternion.identity);
					coll.gameObject.GetComponent<HeroBehavior>().health -= EB.power;
					EW.hitting = false;
				}
			}
			else
			{
				// A dashing hero also starts the timeout, blocking hits for 20 steps.
				timeout = 20;
			}
		}
	}
}
