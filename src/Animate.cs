using UnityEngine;

public class Animate : MonoBehaviour {
	public AnimationClip idle;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI()
	{
		// OnGUI can run several times per frame, repeating this each time.
		animation[idle.name].wrapMode = WrapMode.Loop ;
		animation.Play(idle.name);
	}
}
