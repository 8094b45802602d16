/*
 * Drives an enemy soldier that walks toward a destination and then shoots at the player. Each
 * Update either moves it with its rigidbody toward destPoint or, once within attackDist, stops it,
 * fully freezes the rigidbody and calls Attack, which turns it toward the player and spawns
 * bullets through BulletFire. Bosses instead walk through the bossDestPointOne waypoints in order.
 * The static flags isEnemyHitDown and isZombieHitPlayer are shared by every instance.
 */
using UnityEngine;
using System.Collections;

public class MarineTroopHitDownToRun : MonoBehaviour {
	
	public float healthreduce;
	public Camera stopHealthCamera;
	public float attackDist = 5.0f;
	public float reloadDistance = 5f;
	public int zombieActivationDistance = 30;
	public float localSpeed = 7.5f;
	private bool takeCover = true;
	public float fireRate = 0.2f;
	public Transform player;
	public AnimationClip moveAnim;
	public AnimationClip attackAnim;
	public AnimationClip idleAnim;
	public AudioClip zombieFootStep;
	public AudioClip zombieAttack1;
	public AudioClip zombieAttack2;
	public AudioClip playerHit1;
	public AudioClip playerHit2;
	public bool attack;
	public Transform model;
	Transform _me;
	public Transform zombieForDist;
	public Transform playerForDist;
	float walkSpeed;
	private bool isZombieHit;
	private bool isZombieRun;
	private float damage = .5f;
	public static bool isZombieHitPlayer;
	public bool isDrawBloodTexture;
	public static bool isEnemyHitDown; 
	bool isEnemyReloadComplete;
	public Transform destPoint;
	public Transform destPoint2;
	float time;
	float alpha;
	public GameObject flame;
	public Transform flamePos;
	public bool isBoss;
	public Transform[] bossDestPointOne;
	int bossDestCounter;
	public GameObject bullet;
	public GameObject bulletPosition;
	public int bulletSpeed;
	public float bulletLifeTime;
	bool hasFired;
	private float nextFire =0.1f;
	public static float playerHealth = 1000f;
	
	// Use this for initialization
	void Start () 
	{
		hasFired = false;
		// Keeps the inspector speed so the walking branch can restore it after the attack branch
		// sets localSpeed to 0.
		walkSpeed = localSpeed;
		if (!_me) 
		{
			_me = transform;
		}
			
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		model.animation.Stop(attackAnim.name);
		model.animation[attackAnim.name].wrapMode = WrapMode.Loop;
		model.animation[idleAnim.name].wrapMode = WrapMode.Once ;
		
	}
	
	void Spark()
	{	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Precedence groups this as (far && !isEnemyHitDown) || isBoss, so a boss always walks and
		// never attacks; a non-boss that is far away while the shared isEnemyHitDown is true takes
		// neither branch and stands still.
		if(Vector3.Distance(_me.position, destPoint.position) > attackDist && !isEnemyHitDown || isBoss==true)
		{
			rigidbody.useGravity = true;
			model.animation.Stop(attackAnim.name);
			localSpeed = walkSpeed;
			rigidbody.constraints = RigidbodyConstraints.None;
			isZombieHitPlayer = false;
			if(isBoss==true)
			{
				destPoint = bossDestPointOne[bossDestCounter];
				
				// A boss moves to the next waypoint once within 0.5 units, and the counter stops
				// at the last index; with three points it stops at 2.
				if(Vector3.Distance(_me.position, destPoint.position) <= 0.5 && bossDestPointOne.Length - 1 > bossDestCounter)
				{
					bossDestCounter++;
				}
			}
			// Turns smoothly toward the target, then zeroes pitch and roll so that only yaw
			// changes.
			_me.rotation = Quaternion.Slerp( _me.rotation, Quaternion.LookRotation( destPoint.position - _me.position ), Time.deltaTime * 9.0f );
			_me.eulerAngles = new Vector3( 0, _me.eulerAngles.y, 0 );
			// Moves forward in local space, scaled by deltaTime so the speed does not depend on
			// frame rate.
			Vector3 velocity = _me.TransformDirection(0f, 0f, localSpeed);
			rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);
			model.animation.Play(moveAnim.name);
		}
		
		
		else if(Vector3.Distance(_me.position, destPoint.position) <= attackDist)
		{
			// Zero speed makes the MovePosition in Attack a no-op, so Attack only rotates the
			// enemy.
			localSpeed = 0f;
			Attack();
			rigidbody.constraints = ((((RigidbodyConstraints.FreezeRotationX |RigidbodyConstraints.FreezeRotationY ) 
				| RigidbodyConstraints.FreezeRotationZ) 
				| RigidbodyConstraints.FreezePositionX) 
				| RigidbodyConstraints.FreezePositionY
				| RigidbodyConstraints.FreezePositionZ);
		}
		
	}
	
	
	void Attack()
	{		
		_me.rotation = Quaternion.Slerp( _me.rotation, Quaternion.LookRotation( player.position - _me.position ), Time.deltaTime * 9.0f );
		_me.eulerAngles = new Vector3( 0, _me.eulerAngles.y, 0 );
		Vector3 velocity = _me.TransformDirection(0f, 0f, localSpeed);
		rigidbody.MovePosition(rigidbody.position + velocity * Time.deltaTime);
		
		// Capsule direction 1 is the Y axis, standing the collider upright, with its centre raised
		// one unit.
		model.GetComponent<CapsuleCollider>().direction = 1;
		Vector3 center;
		center.x = 0;
		center.y = 1;
		center.z = 0.14f;
		model.GetComponent<CapsuleCollider>().center = center;
		model.animation.Play(attackAnim.name,PlayMode.StopAll);
		
		isZombieRun = false;
		
		// While the attack clip is playing, BulletFire runs on every Update that reaches this
		// branch.
		if(model.animation.IsPlaying(attackAnim.name))
		{
			
			hasFired = true;
			BulletFire();
			
			Vector3 forward = player.transform.position - flamePos.position;
			RaycastHit hit;
			int randomChance = Random.Range(0, 5);
		}
	}
	
	public void BulletFire()
	{	
		// A bullet is spawned on every call, but it gets force only once fireRate seconds have
		// passed since the last push; with fireRate 0.2, a shot at t=1.0 sets nextFire to 1.2, and
		// bullets spawned before then stay unpushed.
		GameObject newBullet = (GameObject) Instantiate(bullet, bulletPosition.transform.position, bulletPosition.transform.rotation);
		Vector3 direction = GameObject.Find("Player").transform.position - newBullet.transform.position;
		// Aims 0.45 units above the pivot of the object named Player.
		direction.y = direction.y + 0.45f;
		
		if (Time.time > nextFire)
		{
			nextFire = Time.time + fireRate;
			// The direction is not normalized, so the force grows with distance; 10 units at
			// bulletSpeed 50 gives a force of 500.
			newBullet.rigidbody.AddForce(direction * bulletSpeed);		
		}
		
		// Every bullet is removed 0.2 seconds after it is spawned, whether it was pushed or not.
		Destroy(newBullet.gameObject, 0.2f);
	}
	
	/// <summary>
	/// Waits one second, cross-fades this object's own animation (not the model's) to the attack
	/// clip, then waits for the clip's length.
	/// </summary>
	IEnumerator AttackAnimation()
	{
		yield return new WaitForSeconds(1);
		
		animation.CrossFade(attackAnim.name); 
		
		yield return new WaitForSeconds(animation[attackAnim.name].length);
	}
	
	void SoliderHitPlayer()
	{
		PlayAudioClip(zombieAttack1, transform.position, .7f);
	}
	
	void DelayIt()
	{
	}
	
	void go_to_destination()
	{
		
	}
	
	void PlayAudioClip(AudioClip clip, Vector3 position, float volume)
	{
		// The clip plays twice: once from a new positioned object with its own AudioSource, and
		// once at volume 2 on this object's audio source.
		GameObject audioGameObject = new GameObject("One shot audio");
		audioGameObject.transform.position = position;
		AudioSource audioSource = (AudioSource) audioGameObject.AddComponent(typeof(AudioSource));
		audioSource.clip = clip;
		audioSource.volume = volume;
		audioSource.minDistance = 20;
		audioSource.Play();
		
		
		audio.PlayOneShot(clip, 2f);
		isZombieHit = false;
		}
		}
