using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in has one scene for the whole process: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests {
	static void Run(int frames, params KeyCode[] keys) {
		for (int i = 0; i < frames; i++) Engine.Frame(keys);
	}

	// Return in the intro, then a second for the heroes' first cooldowns.
	static void Play() {
		Game.Start();
		Run(1);
		Run(1, KeyCode.Return);
		Run(60);
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static HeroBehavior Hero(string name) => Find(name).GetComponent<HeroBehavior>();
	static EnemyBehavior Enemy(string name) => Find(name).GetComponent<EnemyBehavior>();
	static HeroBehavior[] Heroes() => new[] { Hero("Knight"), Hero("Barbarian"), Hero("Mage") };
	static float X(Component c) => c.transform.position.x;

	static void Put(Component c, float x, float y = 0.5f) {
		c.transform.position = new Vector3(x, y, 0);
	}

	[Fact]
	public void Job01_intro_hides_the_cursor_and_Return_starts_the_game() {
		Game.Start();
		Run(1);
		Assert.False(Screen.showCursor);
		Run(1, KeyCode.Return);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Heroes").Length);
	}

	[Fact]
	public void Job02_Return_on_the_end_screen_goes_back_to_the_intro() {
		Game.Start();
		Engine.Load("EndScene");
		Run(1);
		Run(1, KeyCode.Return);
		Assert.Equal("IntroScene", Application.loadedLevelName);
	}

	[Fact]
	public void Job03_game_set_up_runs_60_physics_steps_a_second() {
		Time.fixedDeltaTime = 0.02f;
		Play();
		Assert.Equal(60, Application.targetFrameRate);
		Assert.Equal(1 / 60f, Time.fixedDeltaTime, 5);
	}

	[Fact]
	public void Job04_camera_follows_the_middle_zooms_out_and_holds_still_on_C() {
		Play();
		var cam = Find("Main Camera").GetComponent<Camera>();
		float size = cam.orthographicSize;
		Put(Hero("Mage"), 10);
		Run(30);
		Assert.InRange(X(cam), 5, 6);
		Assert.True(cam.orthographicSize > size + 1);
		float x = X(cam);
		Put(Hero("Mage"), 20);
		Run(20, KeyCode.C);
		Assert.Equal(x, X(cam));
	}

	[Fact]
	public void Job05_camera_passing_x_240_loads_EndScene() {
		Play();
		foreach (var h in Heroes()) Put(h, 250);
		Run(30);
		Assert.Equal("EndScene", Application.loadedLevelName);
	}

	[Fact]
	public void Job06_with_no_hero_left_DiedScene_loads_1_5_s_later() {
		Play();
		foreach (var h in Heroes()) Put(h, -2);
		Run(100);
		Assert.Equal("MainScene", Application.loadedLevelName);
		foreach (var h in Heroes()) h.health = 0;
		Run(80);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Run(20);
		Assert.Equal("DiedScene", Application.loadedLevelName);
	}

	[Fact]
	public void Job07_heroes_walk_with_the_arrows_and_face_where_they_move() {
		Play();
		var x = Heroes().Select(X).ToArray();
		Run(60, KeyCode.RightArrow);
		for (int i = 0; i < 3; i++) Assert.True(X(Heroes()[i]) > x[i] + 1 && Heroes()[i].transform.localScale.x > 0);
		Run(60, KeyCode.LeftArrow);
		Assert.All(Heroes(), h => Assert.True(h.transform.localScale.x < 0));
	}

	[Fact]
	public void Job08_heroes_jump_with_UpArrow_and_land_back() {
		Play();
		var knight = Find("Knight").transform;
		float y = knight.position.y;
		Run(1, KeyCode.UpArrow);
		Run(20);
		Assert.True(knight.position.y > y + 1);
		Run(120);
		Assert.Equal(y, knight.position.y, 1);
	}

	// Thrown facing left, it flies left and hurts an enemy put in its way; gives its rise.
	static float Throw(string name, string enemy, int health) {
		Play();
		Put(Hero("Knight"), 30);
		Run(2, KeyCode.LeftArrow);
		Run(1, KeyCode.Z);
		var thrown = Find(name).transform;
		float x = X(thrown), y = thrown.position.y;
		Run(5);
		Assert.True(X(thrown) < x - 0.3f);
		float rise = thrown.position.y - y;
		Put(Enemy(enemy), X(thrown), thrown.position.y);
		Run(2);
		Assert.Equal(health, Enemy(enemy).health);
		Assert.False(thrown);
		return rise;
	}

	[Fact]
	public void Job09_Barbarians_axe_flies_the_way_he_faces_and_hurts_the_enemy_it_hits() {
		Assert.True(Throw("Axe", "Soldier", 3) > 0);
	}

	[Fact]
	public void Job10_Mages_fireball_flies_straight_the_way_she_faces_and_hurts_the_enemy_it_hits() {
		Assert.Equal(0, Throw("Fireball", "Skeleton", 4));
	}

	[Fact]
	public void Job11_a_second_Z_inside_the_cooldown_throws_nothing_and_the_axe_goes_after_3_s() {
		Play();
		Run(1, KeyCode.Z);
		Run(1);
		Run(1, KeyCode.Z);
		Assert.Single(Engine.objects, o => o.name == "Axe");
		Run(170);
		Assert.NotNull(Find("Axe"));
		Run(10);
		Assert.Null(Find("Axe"));
	}

	[Fact]
	public void Job12_Knights_swing_hurts_one_enemy_once() {
		Play();
		Put(Hero("Knight"), 40);
		for (int swing = 1; swing <= 2; swing++) {
			Put(Enemy("Soldier"), 40.6f);
			Put(Enemy("Spiked"), 40.6f);
			Run(1, KeyCode.Z);
			Run(20);
			Assert.Equal(12 - 2 * swing, Enemy("Soldier").health + Enemy("Spiked").health);
		}
	}

	[Fact]
	public void Job13_a_dashing_hero_is_not_hurt_by_enemy_weapons_and_hurts_enemies_by_twice_its_power() {
		Play();
		var spiked = Enemy("Spiked");
		spiked.health = 100;
		Put(spiked, 5);
		Run(1, KeyCode.X);
		Run(8);
		Assert.Equal(100 - 4 - 6 - 4, spiked.health);
		Assert.All(Heroes(), h => Assert.Equal(10, h.health));
		// A dashing hero's touch holds the spikes back for 20 steps, and a second X waits 3 s.
		Run(10);
		var knight = Hero("Knight");
		int health = knight.health;
		Put(knight, X(spiked));
		Run(1, KeyCode.X);
		Assert.Equal(health, knight.health);
		Assert.False(knight.dashing);
	}

	[Fact]
	public void Job14_C_pushes_heroes_to_the_camera_and_holds_their_keys_until_released() {
		Play();
		Put(Hero("Mage"), 10);
		Run(30);
		Run(120, KeyCode.C);
		var x = Heroes().Select(X).ToArray();
		Assert.True(x.Max() - x.Min() < 4);
		Run(1, KeyCode.C, KeyCode.Z);
		Assert.Null(Find("Axe"));
		Run(1);
		Run(1, KeyCode.Z);
		Assert.NotNull(Find("Axe"));
	}

	[Fact]
	public void Job15_a_hero_at_health_0_dies_and_the_camera_follows_the_others() {
		Play();
		Hero("Mage").health = 0;
		Run(20);
		Assert.Null(Find("Mage"));
		Assert.NotNull(Find("Die"));
		Assert.InRange(X(Find("Main Camera").transform), 1.3f, 1.7f);
	}

	[Fact]
	public void Job16_a_layer_12_hazard_costs_a_hero_one_health_on_touch() {
		Play();
		Put(Hero("Knight"), 38.5f);
		Run(90, KeyCode.RightArrow);
		Assert.True(X(Hero("Knight")) > 40.5f);
		Assert.Equal(9, Hero("Knight").health);
	}

	[Fact]
	public void Job17_enemies_patrol_turning_every_2_s_with_random_size() {
		Play();
		var soldier = Enemy("Soldier");
		Assert.InRange(soldier.transform.localScale.x, 0.8f, 1.2f);
		float x = X(soldier);
		Run(50);
		Assert.True(X(soldier) > x);
		x = X(soldier);
		Run(120);
		Assert.True(X(soldier) < x && soldier.transform.localScale.x < 0);
	}

	[Fact]
	public void Job18_the_skeleton_throws_bombs_the_way_it_faces() {
		Play();
		var skeleton = Enemy("Skeleton").transform;
		var bombs = new HashSet<GameObject>();
		int left = 0;
		for (int i = 0; i < 900; i++) {
			Run(1);
			var bomb = Engine.objects.LastOrDefault(o => o.name == "Bomb");
			if (!bomb || !bombs.Add(bomb)) continue;
			Assert.Equal(Mathf.Sign(skeleton.localScale.x), Mathf.Sign(bomb.GetComponent<Rigidbody2D>().velocity.x));
			left += skeleton.localScale.x < 0 ? 1 : 0;
		}
		Assert.InRange(left, 1, bombs.Count - 1);
	}

	[Fact]
	public void Job19_enemy_weapons_hurt_a_hero_once_a_swing_and_spikes_once_in_20_steps() {
		Play();
		var knight = Hero("Knight");
		var barbarian = Hero("Barbarian");
		var soldier = Enemy("Soldier").transform;
		for (int i = 0; i < 60 && knight.health + barbarian.health == 20; i++) {
			Put(knight, soldier.position.x + soldier.localScale.x);
			Put(barbarian, soldier.position.x + soldier.localScale.x);
			Run(1);
		}
		Run(10);
		Assert.Equal(19, knight.health + barbarian.health);
		int health = knight.health;
		foreach (var (away, lost) in new[] { (0, 1), (1, 1), (20, 2) }) {
			Put(knight, 45);
			Run(away);
			Put(knight, X(Enemy("Spiked")));
			Run(1);
			Assert.Equal(health - lost, knight.health);
		}
	}

	[Fact]
	public void Job20_a_bomb_flings_near_heroes_the_camera_drops_them_and_they_go_1_5_s_later() {
		Play();
		for (int i = 0; i < 90 && !Find("Bomb"); i++) Run(1);
		var bomb = Find("Bomb").transform;
		var mage = Hero("Mage");
		Put(mage, X(bomb), bomb.position.y);
		Run(1);
		Assert.False(bomb);
		Assert.DoesNotContain(mage.gameObject, Find("Main Camera").GetComponent<CameraBehavior>().heroes);
		Assert.Equal(20, mage.renderer.sortingOrder);
		Assert.True(mage.rigidbody2D.velocity.y > 10);
		Run(80);
		Assert.NotNull(Find("Mage"));
		Run(10);
		Assert.Null(Find("Mage"));
	}

	[Fact]
	public void Job21_an_enemy_at_health_0_dies_with_its_die_particle() {
		Play();
		Enemy("Soldier").health = 0;
		Run(1);
		Assert.Null(Find("Soldier"));
		Assert.NotNull(Find("Die"));
	}

	[Fact]
	public void Job22_the_pits_trigger_kills_a_hero_or_an_enemy_at_once() {
		Play();
		Put(Hero("Knight"), 50.5f);
		Put(Enemy("Soldier"), 50.5f, -2.5f);
		Run(120);
		Assert.Null(Find("Knight"));
		Assert.Null(Find("Soldier"));
	}

	[Fact]
	public void Job23_an_object_whose_target_is_not_seen_destroys_itself() {
		Play();
		Assert.NotNull(Find("Sign"));
		foreach (var h in Heroes()) Put(h, 16);
		Run(30);
		Assert.Null(Find("Sign"));
	}

	[Fact]
	public void Job24_a_particle_removes_itself_when_its_clip_ends() {
		Play();
		Enemy("Soldier").health = 0;
		Run(20);
		Assert.NotNull(Find("Die"));
		Run(20);
		Assert.Null(Find("Die"));
	}
}
