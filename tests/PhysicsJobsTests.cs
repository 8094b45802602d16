using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PhysicsJobsTests : SceneTest
{
	static Collider Box(string name, string tag, Vector3 position, bool trigger)
	{
		Collider box = Make<Collider>(name);
		box.gameObject.tag = tag;
		box.transform.position = position;
		box.isTrigger = trigger;
		return box;
	}

	[Fact]
	public void ArrowDirection_turns_toward_its_first_target_faster_with_more_speed()
	{
		float Turned(float speed)
		{
			Scene.New();
			ArrowDirection arrow = Make<ArrowDirection>("Arrow");
			arrow.target = new[] { new GameObject("Exit").transform, new GameObject("Other").transform };
			arrow.target[0].position = new Vector3(10, 0, 0);
			arrow.target[1].position = new Vector3(-10, 0, 0);
			arrow.rotationSpeed = speed;
			RunUntil(0.5f);
			return arrow.transform.eulerAngles.y;
		}
		float slow = Turned(1), fast = Turned(4);
		Assert.InRange(slow, 10, 80);
		Assert.InRange(fast, slow + 10, 90);
	}

	[Fact]
	public void Enemy_runs_toward_a_goal_inside_the_square_at_its_speed()
	{
		Enemy enemy = Make<Enemy>("Enemy");
		enemy.Myself = enemy.gameObject.AddComponent<Animation>().transform;
		Vector3 start = new Vector3(300, 2, 300);
		enemy.transform.position = start;
		Scene.Frame(0.5f);
		Assert.True(enemy.Myself.animation.IsPlaying("Run"));
		Assert.InRange(enemy.targetPosition.x, -200, 199);
		Assert.InRange(enemy.targetPosition.z, -200, 199);
		Assert.Equal(2, enemy.transform.position.y);
		Assert.Equal(1.5f, Vector3.Distance(start, enemy.transform.position), 3);
		Vector3 facing = enemy.transform.TransformDirection(0, 0, 1), toGoal = (enemy.targetPosition - start).normalized;
		Assert.Equal(1, facing.x * toGoal.x + facing.z * toGoal.z, 3);
	}

	[Fact]
	public void Escape_registers_the_exit_once_and_not_a_health_box()
	{
		Escape player = Make<Escape>("Player");
		player.gameObject.AddComponent<Collider>();
		Box("Health", "Helathbox", new Vector3(0, 0, 5), true);
		Collider exit = Box("Exit", "Escape", new Vector3(0, 0, 10), true);
		Escape.Escape_Bool = true;
		player.transform.position = new Vector3(0, 0, 5);
		RunUntil(0.2f);
		Assert.False(Escape.Escape_Bool);
		player.transform.position = new Vector3(0, 0, 10);
		RunUntil(0.4f);
		Assert.True(Escape.Escape_Bool);
		Assert.False(exit.gameObject);
		Assert.DoesNotContain(exit.gameObject, Scene.objects);
	}

	[Fact]
	public void Triggers_send_exit_on_parting_and_nothing_to_an_inactive_object()
	{
		Escape player = Make<Escape>("Player");
		player.gameObject.AddComponent<Collider>();
		Collider box = Box("Box", "Helathbox", new Vector3(), true);
		Scene.Frame(0.1f);
		player.transform.position = new Vector3(5, 0, 0);
		Scene.Frame(0.1f);
		box.gameObject.tag = "Escape";
		Scene.Frame(0.1f);
		Assert.False(Escape.Escape_Bool);
		box.gameObject.SetActive(false);
		player.transform.position = new Vector3();
		Scene.Frame(0.1f);
		Scene.Frame(0.1f);
		Assert.False(Escape.Escape_Bool);
		box.gameObject.SetActive(true);
		Scene.Frame(0.1f);
		Scene.Frame(0.1f);
		Assert.True(Escape.Escape_Bool);
	}

	static Renderer Marked(GameObject root)
	{
		GameObject mm = new GameObject("MM");
		mm.transform.parent = root.transform;
		Renderer marker = Make<Renderer>("headCube");
		marker.transform.parent = mm.transform;
		marker.enabled = false;
		return marker;
	}

	[Fact]
	public void FollowEnemy_shows_the_marker_of_the_enemy_ahead_not_of_the_player_holding_the_camera()
	{
		Collider player = Box("Player", "Enemy", new Vector3(), false);
		Renderer own = Marked(player.gameObject);
		Camera camera = Make<Camera>("Camera");
		camera.gameObject.tag = "MainCamera";
		camera.transform.parent = player.transform;
		camera.gameObject.AddComponent<FollowEnemy>();
		GameObject soldier = new GameObject("Soldier");
		soldier.transform.position = new Vector3(0, 0, 10);
		Renderer marker = Marked(soldier);
		Collider body = Box("Body", "Untagged", new Vector3(), false);
		body.transform.parent = soldier.transform;
		Scene.Frame(0.1f);
		Assert.False(marker.enabled);
		body.gameObject.tag = "head";
		Scene.Frame(0.1f);
		Assert.True(marker.enabled);
		Assert.False(own.enabled);
	}

	[Fact]
	public void Health_draws_its_bar_over_the_target_only_when_shot()
	{
		Make<Camera>("Camera").gameObject.tag = "MainCamera";
		Health health = Make<Health>("Health");
		health.target = new GameObject("Target");
		health.target.transform.position = new Vector3(0, 0, 10);
		health.clockFG = new Texture { width = 100 };
		Health.shot = false;
		Health.playerHealth = 105;
		Scene.Frame(0.1f);
		Assert.Empty(GUI.screen);
		Assert.Equal(Screen.width / 2f, health.left, 2);
		Assert.Equal((1 / (10 * TanHalfView) + 1) * Screen.height / 2, health.top, 2);
		Health.shot = true;
		Scene.Frame(0.1f);
		float full = 0.332f * Screen.width / 3.23f;
		Assert.Equal(full, Assert.Single(GUI.screen).rect.width, 3);
		Health.playerHealth = 50;
		Scene.Frame(0.1f);
		Assert.Equal(full / 2, Assert.Single(GUI.screen).rect.width, 3);
	}

	static readonly float TanHalfView = (float)System.Math.Tan(System.Math.PI / 6);

	[Fact]
	public void Instantiate_shows_the_kidnappers_when_the_car_arrives()
	{
		Instantiate zone = Make<Instantiate>("Kidnap");
		zone.gameObject.AddComponent<Collider>().isTrigger = true;
		zone.kidnaper = new GameObject("Kidnapper");
		zone.kidnaper2 = new GameObject("Kidnapper 2");
		Box("Bike", "Enemy", new Vector3(), false);
		Scene.Frame(0.1f);
		Assert.False(zone.kidnaper.activeSelf || zone.kidnaper2.activeSelf);
		Box("Car", "player_gari", new Vector3(), false);
		Scene.Frame(0.1f);
		Assert.True(zone.kidnaper.activeSelf && zone.kidnaper2.activeSelf);
	}

	static (MarineTroopHitDownToRun soldier, Animation model) Soldier()
	{
		new GameObject("Player").transform.position = new Vector3(10, 0, 0);
		MarineTroopHitDownToRun soldier = Make<MarineTroopHitDownToRun>("Soldier");
		soldier.gameObject.AddComponent<Rigidbody>();
		soldier.gameObject.AddComponent<AudioSource>();
		Animation model = Make<Animation>("Model");
		model.transform.parent = soldier.transform;
		model.gameObject.AddComponent<CapsuleCollider>();
		soldier.model = model.transform;
		soldier.moveAnim = new AnimationClip { name = "walk" };
		soldier.attackAnim = new AnimationClip { name = "fire" };
		soldier.idleAnim = new AnimationClip { name = "idle" };
		soldier.player = GameObject.Find("Player").transform;
		soldier.bulletPosition = soldier.gameObject;
		soldier.flamePos = soldier.transform;
		soldier.bullet = Scene.Prefab("Bullet");
		soldier.bullet.AddComponent<Rigidbody>();
		soldier.bulletSpeed = 10;
		soldier.destPoint = new GameObject("Dest").transform;
		soldier.destPoint.position = new Vector3(0, 0, 20);
		return (soldier, model);
	}

	[Fact]
	public void MarineTroop_walks_to_its_destination_then_faces_the_player_and_fires()
	{
		(MarineTroopHitDownToRun soldier, Animation model) = Soldier();
		RunUntil(1);
		Assert.True(model.IsPlaying("walk"));
		Assert.Equal(7.5f, soldier.transform.position.z, 1);
		RunUntil(3);
		Assert.True(model.IsPlaying("fire"));
		Assert.Equal(146.3f, soldier.transform.eulerAngles.y, 0);
		CapsuleCollider capsule = model.GetComponent<CapsuleCollider>();
		Assert.Equal((1, 0f, 1f, 0.14f), (capsule.direction, capsule.center.x, capsule.center.y, capsule.center.z));
		Assert.Equal((RigidbodyConstraints)126, soldier.rigidbody.constraints);
		List<GameObject> earlier = Scene.objects.Where(g => g.name == "Bullet(Clone)").ToList();
		HashSet<GameObject> bullets = new HashSet<GameObject>();
		for (int frame = 0; frame < 30; frame++)
		{
			Scene.Frame(1 / 30f);
			bullets.UnionWith(Scene.objects.Where(g => g.name == "Bullet(Clone)").Except(earlier));
		}
		Assert.Equal(30, bullets.Count);
		Assert.InRange(bullets.Count(b => b.rigidbody.velocity.x > 0), 4, 5);
		Assert.InRange(Scene.objects.Count(g => g.name == "Bullet(Clone)"), 5, 7);

		soldier.zombieAttack1 = new AudioClip { name = "attack" };
		soldier.gameObject.SendMessage("SoliderHitPlayer");
		AudioSource oneShot = GameObject.Find("One shot audio").GetComponent<AudioSource>();
		Assert.Equal((0.7f, 20f), (oneShot.volume, oneShot.minDistance));
		Assert.Equal(new[] { soldier.zombieAttack1 }, oneShot.played);
		Assert.Equal(new[] { soldier.zombieAttack1 }, soldier.audio.played);
	}

	[Fact]
	public void MarineTroop_boss_goes_through_its_points_in_order_and_never_attacks()
	{
		(MarineTroopHitDownToRun boss, Animation model) = Soldier();
		boss.isBoss = true;
		boss.bossDestPointOne = new[] { new GameObject("A").transform, new GameObject("B").transform };
		boss.bossDestPointOne[0].position = new Vector3(0, 0, 5);
		boss.bossDestPointOne[1].position = new Vector3(0, 0, 10);
		RunUntil(0.5f);
		Assert.Same(boss.bossDestPointOne[0], boss.destPoint);
		RunUntil(1.2f);
		Assert.Same(boss.bossDestPointOne[1], boss.destPoint);
		RunUntil(4);
		Assert.True(model.IsPlaying("walk"));
		Assert.DoesNotContain(Scene.objects, g => g.name == "Bullet(Clone)");
	}

	[Fact]
	public void RagdollForce_launches_every_rigidbody_in_the_ragdoll()
	{
		RagdollForce ragdoll = Make<RagdollForce>("Ragdoll");
		ragdoll.startingVelocity = new Vector3(0, 2, 1);
		Rigidbody[] bones = { Make<Rigidbody>("Arm"), Make<Rigidbody>("Leg") };
		foreach (Rigidbody bone in bones) bone.transform.parent = ragdoll.transform;
		RunUntil(1);
		Assert.All(bones, bone => Assert.Equal((0f, 2f, 1f), (bone.velocity.x, bone.velocity.y, bone.velocity.z)));
		Assert.All(bones, bone => Assert.Equal(0, Vector3.Distance(bone.transform.position, new Vector3(0, 2, 1)), 3));
	}
}
