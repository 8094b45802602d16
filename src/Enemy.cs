/*
 * Makes a running character wander. Whenever the frame countdown runs out, it picks a random point
 * within -200 to 200 on X and Z, then turns toward that point and moves there at Speed units per
 * second.
 */
using UnityEngine;
public class Enemy : MonoBehaviour 
{
	public float Speed = 3.0f;
	public Transform Myself;
	public AudioClip[] footstepSound;
	public Vector3 targetPosition = new Vector3();
	public int timethink = 0;
		
	
	void Start () 
	{
		Myself.animation.CrossFade("Run", 0.3f);
	}
	
	void Update () 
	{
		Myself.animation.CrossFade ("Run", 0.3f);
		if (timethink <=0)
		{
			targetPosition = new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
			// The countdown is in frames: 100 to 499 frames, about 1.7 to 8.3 seconds at 60 fps.
			timethink = Random.Range(100,500);
		}
		else
		{
			timethink--;
		}
		// Matching the height keeps the look rotation level.
		targetPosition.y = transform.position.y;
		Quaternion rot = Quaternion.LookRotation((targetPosition-transform.position).normalized);
		transform.rotation = Quaternion.Lerp (transform.rotation,rot,Time.deltaTime*5);
		transform.position = Vector3.MoveTowards(transform.position,targetPosition,Time.deltaTime*Speed);
	}

}
