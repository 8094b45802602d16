/*
 * Drives the game's scripts through simulated frames on a newly built level and checks what they
 * do over game time. The constructor calls Fresh before every test, which resets the global scene
 * and the static flags the scripts share, then builds a Level whose fields give the tests handles
 * on objects and components. Tests advance time with Scene.Frame directly or through RunUntil and
 * RunFor, then inspect active flags, positions, animations, drawn GUI items, prefs and level
 * loads. Scene, Time, Input, GUI and the static flags are process-wide, so the assembly attribute
 * below keeps tests from overlapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine's state is global: the tests run one at a time, each on a fresh level 2 as the example builds it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	/// <summary>
	/// Rebuilt by Fresh, and each test reads the scene's objects and scripts through its fields.
	/// </summary>
	Level level;

	/// <summary>
	/// xUnit makes a new instance for each test, so this constructor resets everything before every
	/// test.
	/// </summary>
	public LevelTests() { Fresh(); }

	/// <summary>
	/// The static flags (shot off, health 105, touch and crosshair off) live on past one test, so
	/// they are reset by hand before the level is built.
	/// </summary>
	void Fresh()
	{
		Scene.New();
		(Health.shot, Health.playerHealth, CameraStatus.isScreenTouchr, CameraStatus.isCrosshair) = (false, 105, false, false);
		level = new Level();
	}

	// Runs frames of 1/30 s until the game time reaches the given second.
	static void RunUntil(float seconds)
	{
		while (Time.time < seconds) Scene.Frame(1 / 30f);
	}

	/// <summary>
	/// The target second is fixed once from the current time, so frames keep running until that
	/// second is reached.
	/// </summary>
	static void RunFor(float seconds) { RunUntil(Time.time + seconds); }

	[Fact]
	public void Animate_loops_idle()
	{
		// One frame is enough for idle to be playing, with its wrap mode already set to loop.
		Scene.Frame(0.1f);
		Assert.True(level.characters.animation.IsPlaying("idle"));
		Assert.Equal(WrapMode.Loop, level.characters.animation["idle"].wrapMode);
	}

	[Fact]
	public void Animate1_plays_idle_and_clap_by_turns()
	{
		// Each pair is a time and the clip expected then: idle up to 2.4 s, clap from 2.7 s to 4.9
		// s, then idle again from 5.2 s.
		foreach ((float until, string playing) in new[] { (2.4f, "idle"), (2.7f, "clap"), (4.9f, "clap"), (5.2f, "idle"), (7.4f, "idle") })
		{
			RunUntil(until);
			Assert.Equal(playing, level.clapper.animation.playing);
		}
	}

	[Fact]
	public void Animations_shows_the_characters_after_two_seconds()
	{
		// The people object stays hidden until some moment between 1.9 s and 2.1 s.
		RunUntil(1.9f);
		Assert.False(level.people.activeSelf);
		RunUntil(2.1f);
		Assert.True(level.people.activeSelf);
	}

	[Fact]
	public void ArrowDirection_turns_toward_its_target_faster_with_more_speed()
	{
		// Turned rebuilds the level for every call, so each speed starts on a new level, then
		// reads the yaw after half a second.
		float Turned(float speed)
		{
			Fresh();
			level.arrow.rotationSpeed = speed;
			RunUntil(0.5f);
			return level.arrow.transform.eulerAngles.y;
		}
		Assert.InRange(Turned(1), 10, 80);
		// Turned(1) rebuilds the level once more here: speed 4 must turn at least 10 degrees
		// further than speed 1 and stay at or under 90.
		Assert.InRange(Turned(4), Turned(1) + 10, 90);
	}

	[Fact]
	public void CameraStatus_patrols_then_switches_to_the_player_on_a_key()
	{
		// The order matches the flags below: the patrol camera first, then the main and gun view
		// cameras.
		GameObject[] cameras = { level.rig.patrolingCamera, level.rig.mainCamra, level.rig.gunViewCamra };
		Scene.Frame(0.1f);
		Assert.Equal(new[] { true, false, false }, cameras.Select(c => c.activeSelf));
		Assert.True(CameraStatus.isReadarActive);
		// A key press ends the patrol, so both player cameras come on, the touch and crosshair
		// flags rise and the radar flag drops.
		Input.PressKey();
		Scene.Frame(0.1f);
		Assert.Equal(new[] { false, true, true }, cameras.Select(c => c.activeSelf));
		Assert.Equal((true, true, false), (CameraStatus.isScreenTouchr, CameraStatus.isCrosshair, CameraStatus.isReadarActive));
	}

	[Fact]
	public void Enemy_runs_toward_a_goal_inside_the_square_at_its_speed()
	{
		Enemy enemy = level.wanderer;
		Vector3 start = enemy.transform.position;
		// This is one half-second frame. The 1.5 distance checked below means 1.5 / 0.5 = 3 units
		// per second, with y unchanged and the target within -200..199 on x and z.
		Scene.Frame(0.5f);
		Assert.True(enemy.Myself.animation.IsPlaying("Run"));
		Assert.InRange(enemy.targetPosition.x, -200, 199);
		Assert.InRange(enemy.targetPosition.z, -200, 199);
		Assert.Equal(start.y, enemy.transform.position.y);
		Assert.Equal(1.5f, Vector3.Distance(start, enemy.transform.position), 3);
		// The enemy's local forward (0,0,1), turned into world space, must equal the unit vector
		// from its start to its target, to three decimals.
		Assert.Equal(0, Vector3.Distance(enemy.transform.TransformDirection(0, 0, 1), (enemy.targetPosition - start).normalized), 3);
	}

	[Theory]
	[InlineData("Player", "True", true, true)]
	[InlineData("Player", "False", true, false)]
	[InlineData("Terrain", "True", true, false)]
	[InlineData("Untagged", "True", true, false)]
	[InlineData("Enemy", "True", false, false)]
	public void EnemyRocketBullet_explodes_on_the_player_or_the_ground(string tag, string soundOn, bool explodes, bool sounds)
	{
		// SoundOn is a string pref, so only "True" together with a Player hit leaves a one-shot
		// audio object.
		PlayerPrefs.SetString("SoundOn", soundOn);
		level.player.tag = tag;
		// By one second the rocket has reached the player. Player, Terrain and Untagged make it
		// hide itself and spawn an explosion at exactly its position, while Enemy leaves it
		// active.
		RunUntil(1);
		Assert.Equal(!explodes, level.rocket.gameObject.activeSelf);
		GameObject explosion = GameObject.Find("Explosion(Clone)");
		Assert.Equal(explodes, explosion != null && Vector3.Distance(explosion.transform.position, level.rocket.transform.position) == 0);
		Assert.Equal(sounds, GameObject.Find("One shot audio") != null);
		// Three more seconds let the explosion clone be destroyed.
		RunFor(3);
		Assert.Null(GameObject.Find("Explosion(Clone)"));
	}

	// Leaving a trigger clears Escape's hold on it, and an inactive trigger is not entered.
	[Fact]
	public void Escape_registers_the_exit_once_and_not_a_health_box_left_or_an_inactive_exit()
	{
		// With the exit disabled, the player is moved to x 5, then 0, then 10, entering and
		// leaving triggers, and nothing may count as an escape.
		level.exit.SetActive(false);
		foreach (float x in new[] { 5, 0, 10 })
		{
			level.player.transform.position = new Vector3(x, 0, 0);
			RunFor(0.1f);
		}
		// Retagging the health box as Escape after the player has left it must not register.
		level.healthBox.tag = "Escape";
		RunFor(0.1f);
		Assert.False(Escape.Escape_Bool);
		// Turning the exit on under the player registers the escape and takes the exit object out
		// of the scene.
		level.exit.SetActive(true);
		RunFor(0.1f);
		Assert.True(Escape.Escape_Bool);
		Assert.DoesNotContain(level.exit, Scene.objects);
	}

	[Theory]
	[InlineData(false, 2, "Level1", 1)]
	[InlineData(true, 3, "Level2", 0)]
	public void Fail_screen_shows_on_its_tag_and_its_buttons_load_levels(bool tank, int loaded, string key, int ads)
	{
		Application.LoadLevel(loaded);
		// The tank case uses the checkpoint screen, the other case the failed screen. In each list
		// the first toucher must leave the screen empty, and only the second one triggers it.
		Component screen = tank ? level.checkpoint : level.failed;
		foreach (GameObject toucher in tank ? new[] { level.foe, level.tank } : new[] { level.healthBox, level.foe })
		{
			Assert.Empty(GUI.screen);
			toucher.transform.position = screen.transform.position;
			RunFor(0.1f);
		}
		// Triggering sets the case's pref key to 1, and the first two drawn items are the failed
		// screen's backGround and levelFail at full screen size. One ad is shown after a failure
		// and none at the checkpoint.
		Assert.Equal(1, PlayerPrefs.GetInt(key));
		Assert.Equal(new object[] { level.failed.backGround, level.failed.levelFail }, GUI.screen.Take(2).Select(drawn => drawn.drawn));
		Assert.All(GUI.screen.Take(2), drawn => Assert.Equal((Screen.width, Screen.height), (drawn.rect.width, drawn.rect.height)));
		Assert.Equal(ads, Advertisement.shown);
		// The controls are turned off first, so the click at 0.55 of the width must turn all of
		// them back on, reload the current level and clear isHideCrossOver.
		Array.ForEach(level.controls, control => control.enabled = false);
		GUI.Click(0.55f * Screen.width, 0.75f * Screen.height);
		Scene.Frame(0.1f);
		Assert.Equal(new[] { 2, loaded, loaded }, Application.loads);
		Assert.All(level.controls, control => Assert.True(control.enabled));
		Assert.False((bool)screen.GetType().GetField("isHideCrossOver").GetValue(null));
		// isPause is set through reflection because the field belongs to whichever screen type is
		// in use. The click at 0.79 of the width then loads level 1 and clears the pause.
		screen.GetType().GetField("isPause").SetValue(null, true);
		GUI.Click(0.79f * Screen.width, 0.75f * Screen.height);
		Scene.Frame(0.1f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.False((bool)screen.GetType().GetField("isPause").GetValue(null));
	}

	[Fact]
	public void Flickering_toggles_the_six_lights_at_a_tenth_of_a_second_then_every_second()
	{
		// The lights are on at the start, off by 0.15 s, back on by 1.15 s and off again by 2.15
		// s.
		Light[] lights = GameObject.FindGameObjectsWithTag("Light").Select(g => g.GetComponent<Light>()).ToArray();
		foreach ((float until, bool on) in new[] { (0.09f, true), (0.15f, false), (1.05f, false), (1.15f, true), (2.15f, false) })
		{
			RunUntil(until);
			Assert.All(lights, light => Assert.Equal(on, light.enabled));
		}
	}

	// The ray starts inside the player's own box, which it passes by.
	[Fact]
	public void FollowEnemy_shows_the_marker_of_an_aimed_at_enemy_only()
	{
		Renderer marker = level.sniper.transform.Find("MM/headCube").gameObject.renderer;
		RunUntil(1);
		// After one second the press aims at the sniper: untagged, its headCube marker stays
		// hidden; tagged Enemy, the marker shows.
		level.sniper.tag = "Untagged";
		Input.PressKey();
		RunFor(0.1f);
		Assert.False(marker.enabled);
		level.sniper.tag = "Enemy";
		RunFor(0.1f);
		Assert.True(marker.enabled);
	}

	[Fact]
	public void Health_draws_its_bar_over_the_target_only_when_shot()
	{
		// Nothing is drawn before a shot, yet the anchor is already set. With tan 30° ≈ 0.577,
		// 15·0.577 ≈ 8.66, so top ≈ (1 − 0.115)·h/2 ≈ 0.885·h/2.
		Input.PressKey();
		RunFor(0.1f);
		Assert.Empty(GUI.screen);
		Assert.Equal(Screen.width / 2f, level.health.left, 2);
		Assert.Equal((1 - 1 / (15 * MathF.Tan(MathF.PI / 6))) * Screen.height / 2, level.health.top, 2);
		Health.shot = true;
		// 50 draws exactly half of full and 105 draws full, so the width is not linear in 105: 50
		// counts as half and 105 does not go past full.
		float full = 0.332f * Screen.width / 3.23f;
		foreach ((float playerHealth, float width) in new[] { (105, full), (50, full / 2) })
		{
			Health.playerHealth = playerHealth;
			Scene.Frame(0.1f);
			Assert.Equal(width, Assert.Single(GUI.screen).rect.width, 3);
		}
	}

	[Fact]
	public void Instantiate_shows_the_kidnappers_when_the_car_arrives()
	{
		// The foe reaching the spot leaves both kidnappers hidden, and only the car shows them.
		GameObject[] kidnappers = { level.kidnap.kidnaper, level.kidnap.kidnaper2 };
		foreach ((GameObject arriving, bool shown) in new[] { (level.foe, false), (level.car, true) })
		{
			arriving.transform.position = level.kidnap.transform.position;
			RunFor(0.1f);
			Assert.All(kidnappers, kidnapper => Assert.Equal(shown, kidnapper.activeSelf));
		}
	}

	[Fact]
	public void MarineTroop_walks_to_its_destination_then_faces_the_player_and_fires()
	{
		// The soldier is walking at 1 s near z -12.5. By 3 s it fires, facing a yaw between 62 and
		// 65 degrees.
		MarineTroopHitDownToRun soldier = level.soldier;
		RunUntil(1);
		Assert.True(soldier.model.animation.IsPlaying("walk"));
		Assert.Equal(-12.5f, soldier.transform.position.z, 1);
		RunUntil(3);
		Assert.True(soldier.model.animation.IsPlaying("fire"));
		Assert.InRange(soldier.transform.eulerAngles.y, 62, 65);
		CapsuleCollider capsule = soldier.model.GetComponent<CapsuleCollider>();
		// Direction 1 is the Y axis, so the model's capsule stands upright with its centre at (0,
		// 1, 0.14).
		Assert.Equal((1, 0f, 1f, 0.14f), (capsule.direction, capsule.center.x, capsule.center.y, capsule.center.z));
		Assert.Equal((RigidbodyConstraints)126, soldier.rigidbody.constraints);
		// Each 1/30 s frame must add a bullet clone not seen before while only 6 or 7 exist at
		// once, and 4 or 5 of the 30 move toward +x.
		HashSet<GameObject> bullets = new HashSet<GameObject>();
		for (int frame = 0; frame < 30; frame++)
		{
			Scene.Frame(1 / 30f);
			Assert.True(bullets.Add(Scene.objects.Last(g => g.name == "Bullet(Clone)")));
			Assert.InRange(Scene.objects.Count(g => g.name == "Bullet(Clone)"), 6, 7);
		}
		Assert.InRange(bullets.Count(b => b.rigidbody.velocity.x > 0), 4, 5);

		// The earlier one-shot object is renamed, so Find returns only the hit's clip:
		// zombieAttack1 at volume 0.7 and min distance 20, played on the soldier's own source too.
		GameObject.Find("One shot audio").name = "Rocket sound";
		soldier.gameObject.SendMessage("SoliderHitPlayer");
		AudioSource oneShot = GameObject.Find("One shot audio").GetComponent<AudioSource>();
		Assert.Equal((0.7f, 20f), (oneShot.volume, oneShot.minDistance));
		Assert.Equal(new[] { soldier.zombieAttack1 }, oneShot.played);
		Assert.Equal(new[] { soldier.zombieAttack1 }, soldier.audio.played);
	}

	[Fact]
	public void MarineTroop_boss_goes_through_its_points_in_order_and_never_attacks()
	{
		MarineTroopHitDownToRun boss = level.soldier;
		// With two boss points the destination is the first at 0.5 s and the second at 1.2 s. At 4
		// s it is still walking and has fired no bullet.
		boss.isBoss = true;
		boss.bossDestPointOne = new[] { new GameObject("A").transform, new GameObject("B").transform };
		boss.bossDestPointOne[0].position = new Vector3(-10, 0, -15);
		boss.bossDestPointOne[1].position = new Vector3(-10, 0, -10);
		RunUntil(0.5f);
		Assert.Same(boss.bossDestPointOne[0], boss.destPoint);
		RunUntil(1.2f);
		Assert.Same(boss.bossDestPointOne[1], boss.destPoint);
		RunUntil(4);
		Assert.True(boss.model.animation.IsPlaying("walk"));
		Assert.DoesNotContain(Scene.objects, g => g.name == "Bullet(Clone)");
	}

	[Fact]
	public void RagdollForce_launches_every_rigidbody_in_the_ragdoll()
	{
		Rigidbody[] bones = level.ragdoll.gameObject.GetComponentsInChildren<Rigidbody>();
		Vector3[] start = bones.Select(bone => bone.position).ToArray();
		RunUntil(1);
		// By one second both rigidbodies move at startingVelocity and have covered exactly one
		// second of it from their start positions.
		Assert.Equal(2, bones.Length);
		Assert.All(bones, bone => Assert.Equal(0, Vector3.Distance(bone.velocity, level.ragdoll.startingVelocity)));
		Assert.All(bones.Zip(start), bone => Assert.Equal(0, Vector3.Distance(bone.First.position - bone.Second, level.ragdoll.startingVelocity), 3));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ShellDrop_rings_on_landing_and_leaves_a_hit_effect(bool withSounds)
	{
		ShellDrop shell = level.shell;
		// An empty clip array must still spawn the hit effect, play no clip and leave the pitch at
		// 1.
		if (!withSounds) shell.Sounds = new AudioClip[0];
		// At time scale 0.2 the landing plays one clip at pitch 0.5. Back at scale 1, the effect
		// is gone within 3 s and the pitch returns to 1.
		Time.timeScale = 0.2f;
		RunUntil(0.3f);
		Assert.Equal(withSounds ? 1 : 0, shell.audio.played.Count(shell.Sounds.Contains));
		Assert.Equal(withSounds ? 0.5f : 1, shell.audio.pitch);
		Assert.NotNull(GameObject.Find("ShellHit(Clone)"));
		Time.timeScale = 1;
		RunFor(3);
		Assert.Null(GameObject.Find("ShellHit(Clone)"));
		Assert.Equal(1, shell.audio.pitch);
	}
}
