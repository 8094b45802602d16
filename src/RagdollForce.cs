/*
 * Once, at Start, sets every rigidbody on this object and its children to startingVelocity.
 */
using UnityEngine;
public class RagdollForce : MonoBehaviour 
{

	public Vector3 startingVelocity = new Vector3(0, 0, 0);
    
    void Start()
	{	
		foreach(Rigidbody rig in gameObject.GetComponentsInChildren<Rigidbody>())
		{
			rig.velocity = startingVelocity;
		}
		
	}
	void Update()
	{

	    
	}
}
