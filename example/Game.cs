// The start: builds the four levels that the scripts load by name and runs frames, one line of standard
// input "<frames> [KeyCode ...]" at a time, printing a status line after each.
using System;
using System.Linq;
using UnityEngine;

public static class Game {
	public static void Main() {
		Start();
		for (string line; (line = Console.ReadLine()) != null;) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			var keys = words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray();
			for (int i = int.Parse(words[0]); i > 0; i--) Engine.Frame(keys);
			Console.WriteLine(Status());
		}
	}

	public static void Start() {
		Level("IntroScene", () => new GameObject("Menu").AddComponent<MENU_Intro>());
		Action menu = () => new GameObject("Menu").AddComponent<MENU_End>();
		Level("EndScene", menu);
		Level("DiedScene", menu);
		Level("MainScene", MainScene);
		Engine.Load("IntroScene");
	}

	static void Level(string name, Action build) => Engine.levels[name] = () => {
		Console.WriteLine("level " + name);
		build();
	};

	public static string Status() {
		var status = $"frame {Time.frameCount} {Application.loadedLevelName}";
		var cam = GameObject.Find("Main Camera");
		if (cam) status += $" camera {cam.transform.position.x:0.00} {cam.GetComponent<Camera>().orthographicSize:0.00}";
		foreach (var h in Engine.objects.Select(o => o.GetComponent<HeroBehavior>()).Where(h => h))
			status += $" | {h.gameObject.name} {h.transform.position.x:0.00} {h.transform.position.y:0.00} {h.health}";
		foreach (var e in Engine.objects.Select(o => o.GetComponent<EnemyBehavior>()).Where(e => e))
			status += $" | {e.gameObject.name} {e.transform.position.x:0.00} {e.health}";
		return status;
	}

	static GameObject hit, die, dash;

	// From x 1 right past three enemies, a hazard and a pit to the level's end at x 240.
	static void MainScene() {
		new GameObject("GameManager").AddComponent<GameManager>();
		var cam = new GameObject("Main Camera");
		cam.transform.position = new Vector3(2, 1, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<CameraBehavior>();
		Box("Ground", 22, -0.5f, 54, 1, 8);
		Box("Ground", 157, -0.5f, 210, 1, 8);
		Box("Pit", 50.5f, -4, 3, 2, 0, true).AddComponent<FallKill>();
		Box("Hazard", 40, 0.3f, 0.6f, 0.6f, 12, true);
		var sign = new GameObject("Sign");
		sign.transform.position = new Vector3(6, 1, 0);
		sign.AddComponent<Renderer>();
		sign.AddComponent<DestroyOffScreen>().target = sign;

		hit = Particle("Hit");
		die = Particle("Die");
		dash = Particle("Dash");
		var axe = Prefab("Axe", 2);
		axe.AddComponent<BarbarianAxe>().particle = hit;
		var fireball = Prefab("Fireball", 0);
		fireball.GetComponent<Rigidbody2D>().isKinematic = true;
		fireball.AddComponent<MageFireball>().particle = hit;
		var bomb = Prefab("Bomb", 2).AddComponent<SkeletonBomb>();
		bomb.particle = hit;
		bomb.hitMask = 1 << 9;

		var knight = Hero("Knight", 1, 2, null);
		var blade = Swing<HeroWeapon>(knight.gameObject).AddComponent<WeaponCollision>();
		blade.HB = knight;
		blade.particle = hit;
		Hero("Barbarian", 2, 3, axe);
		Hero("Mage", 3, 2, fireball);

		var soldier = Enemy("Soldier", 12);
		Hurts(Swing<EnemyWeapon>(soldier.gameObject), soldier);
		Enemy("Skeleton", 20).projectile = bomb.gameObject;
		var spiked = Enemy("Spiked", 28);
		Hurts(Box("Spikes", 0, 0, 1.4f, 1.4f, 0, true, spiked.gameObject), spiked).continuous = true;
	}

	static GameObject Box(string name, float x, float y, float width, float height, int layer = 0, bool trigger = false, GameObject parent = null) {
		var o = new GameObject(name) { layer = layer };
		o.transform.parent = parent?.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		var box = o.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return o;
	}

	static GameObject Body(string name, float x, int layer) {
		var o = Box(name, x, 0.5f, 1, 1, layer);
		var body = o.AddComponent<Rigidbody2D>();
		body.drag = 3;
		body.fixedAngle = true;
		o.AddComponent<Renderer>();
		return o;
	}

	static HeroBehavior Hero(string name, float x, int power, GameObject projectile) {
		var o = Body(name, x, 9);
		o.tag = "Heroes";
		var hero = o.AddComponent<HeroBehavior>();
		hero.speed = 0.2f;
		hero.jump = 0.4f;
		hero.health = 10;
		hero.power = power;
		hero.projectile = projectile;
		hero.dieParticle = die;
		hero.dashParticle = dash;
		if (projectile) new GameObject("Weapon_Pivot").transform.parent = o.transform;
		return hero;
	}

	static EnemyBehavior Enemy(string name, float x) {
		var enemy = Body(name, x, 11).AddComponent<EnemyBehavior>();
		enemy.speed = 0.15f;
		enemy.power = 1;
		enemy.health = 6;
		enemy.dieParticle = die;
		return enemy;
	}

	static EnemyWeaponCollision Hurts(GameObject weapon, EnemyBehavior owner) {
		var hurts = weapon.AddComponent<EnemyWeaponCollision>();
		hurts.EB = owner;
		hurts.particle = hit;
		return hurts;
	}

	// A Weapon_Pivot holding the weapon, and a blade before it that the pivot sweeps.
	static GameObject Swing<T>(GameObject owner) where T : HeroWeapon, new() {
		var pivot = new GameObject("Weapon_Pivot");
		pivot.transform.parent = owner.transform;
		pivot.AddComponent<T>();
		return Box("Blade", 0.8f, 0, 0.8f, 0.2f, 0, true, pivot);
	}

	static GameObject Prefab(string name, float drag) {
		var o = Box(name, 0, 0, 0.4f, 0.4f);
		o.AddComponent<Rigidbody2D>().drag = drag;
		Engine.objects.Remove(o);
		return o;
	}

	static GameObject Particle(string name) {
		var o = new GameObject(name);
		o.AddComponent<ParticleAnimation>();
		o.AddComponent<Animation>().eventName = "KillAnimation";
		Engine.objects.Remove(o);
		return o;
	}
}
