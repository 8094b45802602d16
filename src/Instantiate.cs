using UnityEngine;

public class Instantiate : MonoBehaviour {

	public GameObject kidnaper;
	public GameObject kidnaper2;
		
	// Use this for initialization
	void Start () {
		// The enemies start hidden until the trigger fires.
		kidnaper.SetActive(false);
		kidnaper2.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Both hidden enemies appear only when an object tagged player_gari enters.
	/// </summary>
	void OnTriggerEnter(Collider other) 
	{
		if(other.gameObject.tag == "player_gari")
		{
			kidnaper2.SetActive(true);
			kidnaper.SetActive(true);
		}
	}
}
