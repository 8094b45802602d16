/*
 * Builds level 2 in code: Place makes each object, then the constructor adds the components the
 * game scripts expect and fills their public fields with placed objects, prefabs from Scene.Prefab
 * or named empty assets from Asset. No Start or Update runs here; those and all contacts come
 * later from Scene.Frame, so every reference is set before a script reads it. The public fields
 * keep what a host moves or switches. Failed on the player and Failed1 on the checkpoint share the
 * textures, the six-style skin and the three control scripts.
 */
using System.Linq;
using UnityEngine;

// Level 2, built in code as its scene would be, with each script placed once and blank placeholder art.
public class Level
{
	public GameObject player, exit, healthBox, sniper, car, foe, tank, people;
	public Behaviour[] controls;
	public Failed failed;
	public CameraStatus rig;
	public Health health;
	public MarineTroopHitDownToRun soldier;
	public Enemy wanderer;
	public EnemyRocketBullet rocket;
	public ShellDrop shell;
	public RagdollForce ragdoll;
	public Instantiate kidnap;
	public Animate characters;
	public Animate1 clapper;
	public ArrowDirection arrow;
	public Failed1 checkpoint;

	/// <summary>
	/// Creates an object with the given name and tag at (x, y, z), local to parent, or in world
	/// space when parent is null; parent is set first, so the coordinates stay local. A box above
	/// zero adds a cube collider of that edge, centred on the object; with box 0 the trigger flag
	/// has no effect.
	/// </summary>
	static GameObject Place(string name, float x, float z, string tag = "Untagged", Transform parent = null, float y = 0, float box = 0, bool trigger = false)
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, z);
		if (box > 0)
		{
			Collider collider = g.AddComponent<Collider>();
			(collider.size, collider.isTrigger) = (new Vector3(box, box, box), trigger);
		}
		return g;
	}

	/// <summary>
	/// An asset of type T with only its name set; each call makes a new object, so the two "idle"
	/// clips below are distinct.
	/// </summary>
	static T Asset<T>(string name) where T : Object, new() => new T { name = name };

	public Level()
	{
		Application.LoadLevel(2);
		PlayerPrefs.SetString("SoundOn", "True");
		(Texture back, Texture fail) = (Asset<Texture>("backGround"), Asset<Texture>("levelFail"));
		// Styles button0 to button5; GUI.Button records the style it is given, so a drawn button
		// shows in the screen state under this name.
		GUISkin skin = new GUISkin { customStyles = Enumerable.Range(0, 6).Select(i => new GUIStyle { name = "button" + i }).ToArray() };

		player = Place("Player", 0, 0, "Player", box: 1);
		player.AddComponent<Rigidbody>();
		player.AddComponent<Escape>();
		failed = player.AddComponent<Failed>();
		// Each control is both stored on failed and put in controls, so disabling the array
		// switches off the very components that Failed and Failed1 hold.
		controls = new Behaviour[] { failed.fpsController = player.AddComponent<FPSController>(), failed.fpsInputController = player.AddComponent<FPSInputController>(), failed.gunHandle = player.AddComponent<GunHanddle>() };
		(failed.backGround, failed.levelFail, failed.guiSkin) = (back, fail, skin);
		rig = Place("CameraRig", 0, 0, parent: player.transform).AddComponent<CameraStatus>();
		(rig.patrolingCamera = Place("PatrolCamera", 0, -20, parent: rig.transform, y: 20)).AddComponent<Camera>();
		(rig.mainCamra = Place("MainCamera", 0, 0, "MainCamera", rig.transform)).AddComponent<Camera>();
		rig.mainCamra.AddComponent<FollowEnemy>();
		rig.gunViewCamra = Place("GunCamera", 0, 0, parent: rig.transform);
		health = rig.mainCamra.AddComponent<Health>();
		(health.target, health.clockFG) = (sniper = Place("Sniper", 0, 15, "Enemy", box: 1), new Texture { name = "healthBar", width = 100 });
		// headCube sits one unit above the sniper, at (0, 1, 15), under a child named MM; its
		// Renderer starts disabled.
		Place("headCube", 0, 0, parent: Place("MM", 0, 0, parent: sniper.transform).transform, y: 1).AddComponent<Renderer>().enabled = false;

		soldier = Place("Soldier", -10, -20).AddComponent<MarineTroopHitDownToRun>();
		soldier.gameObject.AddComponent<Rigidbody>();
		soldier.gameObject.AddComponent<AudioSource>();
		soldier.model = Place("SoldierModel", 0, 0, parent: soldier.transform).AddComponent<CapsuleCollider>().transform;
		soldier.model.gameObject.AddComponent<Animation>();
		(soldier.moveAnim, soldier.attackAnim, soldier.idleAnim, soldier.zombieAttack1) = (Asset<AnimationClip>("walk"), Asset<AnimationClip>("fire"), Asset<AnimationClip>("idle"), Asset<AudioClip>("zombieAttack1"));
		(soldier.player, soldier.flamePos, soldier.bulletPosition) = (player.transform, soldier.transform, soldier.gameObject);
		(soldier.destPoint, soldier.bullet, soldier.bulletSpeed) = (Place("SoldierDestination", -10, 0).transform, Scene.Prefab("Bullet"), 10);
		// The prefab stays out of Scene.objects, so it never moves; each Instantiate copy carries
		// its own Rigidbody and is named Bullet(Clone).
		soldier.bullet.AddComponent<Rigidbody>();
		wanderer = Place("Wanderer", 300, 300).AddComponent<Enemy>();
		wanderer.Myself = wanderer.gameObject.AddComponent<Animation>().transform;

		rocket = Place("Rocket", 0, 10, box: 1).AddComponent<EnemyRocketBullet>();
		// If nothing changes this velocity, the rocket moves 1/3 unit per 1/30 s frame, and its
		// box first overlaps the player's once its centre is under z 1, after about 0.9 s. Neither
		// box is a trigger and both have a Rigidbody, so both objects get OnCollisionEnter.
		rocket.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, 0, -10);
		(rocket.bullet, rocket.prefebExplosion, rocket.HeliRocketFireSound) = (rocket.transform, Scene.Prefab("Explosion"), Asset<AudioClip>("rocketFire"));
		shell = Place("Shell", 5, -5, y: 2, box: 0.2f).AddComponent<ShellDrop>();
		shell.gameObject.AddComponent<AudioSource>();
		// Unless a script changes it, the 0.2 shell falls 1/6 unit a frame onto the Ground box,
		// whose top is at y 0.5; it overlaps once its centre drops below y 0.6, after 1.4 units,
		// on the ninth frame.
		shell.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(0, -5, 0);
		(shell.Sounds, shell.ParticleHit) = (new[] { Asset<AudioClip>("shell1"), Asset<AudioClip>("shell2") }, Scene.Prefab("ShellHit"));
		Place("Ground", 5, -5, "Terrain", box: 1);
		ragdoll = Place("Ragdoll", 10, -5).AddComponent<RagdollForce>();
		ragdoll.startingVelocity = new Vector3(0, 3, 1);
		Place("RagdollArm", 0, 0, parent: ragdoll.transform, y: 1).AddComponent<Rigidbody>();
		Place("RagdollLeg", 0, 0, parent: ragdoll.transform).AddComponent<Rigidbody>();
		for (int i = 0; i < 6; i++) Place("Light" + i, 20 + i, 0, "Light", y: 3).AddComponent<Light>();
		Place("Lights", 20, 0).AddComponent<Flickering>();

		kidnap = Place("KidnapTrigger", -20, 10, box: 4, trigger: true).AddComponent<Instantiate>();
		(kidnap.kidnaper, kidnap.kidnaper2) = (Place("Kidnapper", -21, 12), Place("Kidnapper2", -19, 12));
		car = Place("Car", -20, 30, "player_gari", box: 1);
		(characters = Place("Characters", 30, 10).AddComponent<Animate>()).idle = Asset<AnimationClip>("idle");
		clapper = Place("Clapper", 32, 10).AddComponent<Animate1>();
		(clapper.idle, clapper.clap) = (Asset<AnimationClip>("idle"), Asset<AnimationClip>("clap"));
		characters.gameObject.AddComponent<Animation>();
		clapper.gameObject.AddComponent<Animation>();
		(people = Place("People", 34, 10)).SetActive(false);
		Place("Crowd", 34, 8).AddComponent<Animations>().Chracters = people;
		healthBox = Place("HealthBox", 5, 0, "Helathbox", box: 1, trigger: true);
		exit = Place("Exit", 10, 0, "Escape", box: 1, trigger: true);
		arrow = Place("Arrow", 0, 0, y: 2).AddComponent<ArrowDirection>();
		(arrow.target, arrow.rotationSpeed) = (new[] { exit.transform }, 2);
		foe = Place("Foe", 0, -20, "Enemy", box: 1, trigger: true);
		tank = Place("Tank", 30, -40, "Tank", box: 1);
		checkpoint = Place("Checkpoint", 30, -30, box: 1, trigger: true).AddComponent<Failed1>();
		(checkpoint.backGround, checkpoint.levelFail, checkpoint.guiSkin) = (back, fail, skin);
		(checkpoint.fpsController, checkpoint.fpsInputController, checkpoint.gunHandle) = (failed.fpsController, failed.fpsInputController, failed.gunHandle);
	}
}
