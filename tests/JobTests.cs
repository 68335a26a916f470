using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of shared/jobs.md, through the start's levels, with the rules the jobs rest on.
public class JobTests {
	static void Run(int frames, params KeyCode[] keys) {
		for (int i = 0; i < frames; i++) Engine.Frame(keys);
	}

	// The start's IntroScene, then Return, as a player begins; then a second for the heroes' cooldowns.
	static void Play() {
		Game.Start();
		Run(1);
		Run(1, KeyCode.Return);
		Run(60);
	}

	static GameObject Find(string name) => GameObject.Find(name);
	static HeroBehavior Hero(string name) => Find(name).GetComponent<HeroBehavior>();
	static EnemyBehavior Enemy(string name) => Find(name).GetComponent<EnemyBehavior>();
	static float X(Component c) => c.transform.position.x;
	static HeroBehavior[] Heroes() => new[] { Hero("Knight"), Hero("Barbarian"), Hero("Mage") };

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
		Assert.InRange(cam.transform.position.x, 5, 6);
		Assert.True(cam.orthographicSize > size + 1);
		float x = cam.transform.position.x;
		Run(20, KeyCode.C);
		Assert.Equal(x, cam.transform.position.x);
	}

	[Fact]
	public void Job05_camera_passing_x_240_loads_EndScene_once() {
		Play();
		foreach (var h in Heroes()) Put(h, 250);
		Run(30);
		Assert.Equal("EndScene", Application.loadedLevelName);
		Run(30);
		Assert.NotNull(Find("Menu"));
	}

	[Fact]
	public void Job06_with_no_hero_left_DiedScene_loads_1_5_s_later_once() {
		Play();
		foreach (var h in Heroes()) h.health = 0;
		Run(80);
		Assert.Equal("MainScene", Application.loadedLevelName);
		Run(20);
		Assert.Equal("DiedScene", Application.loadedLevelName);
		Run(100);
		Assert.NotNull(Find("Menu"));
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
}
