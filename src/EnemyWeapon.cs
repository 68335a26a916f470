using UnityEngine;

// Swings as a hero's weapon does; EnemyWeaponCollision reads and clears its hitting.
public class EnemyWeapon : HeroWeapon {
}
