using UnityEngine;

public class ArrowDirection : MonoBehaviour {
	public Transform[] target;
	public float rotationSpeed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Only the first target is followed; higher rotationSpeed turns faster per second.
		transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(target[0].position - transform.position), rotationSpeed*Time.deltaTime);
		
	}
}
