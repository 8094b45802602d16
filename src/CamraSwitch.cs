using UnityEngine;

/// <summary>
/// Holds no behaviour; attaching it changes nothing in a scene.
/// </summary>
public class CamraSwitch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
