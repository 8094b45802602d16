using UnityEngine;

public class Animations : MonoBehaviour {
	
	public GameObject Chracters;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	 // Runs every frame, so activation first happens two seconds after start.
	 Invoke("People",2f);
	}
	
	void People()
	{
		Chracters.SetActive(true);
	}
}
