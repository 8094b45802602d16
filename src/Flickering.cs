/*
 * Collects the lights of all Light-tagged objects into a six-slot array. It then flips each
 * light's enabled state once a second, starting 0.1 seconds after Start.
 */
using UnityEngine;

public class Flickering : MonoBehaviour {
	
	[SerializeField]
	private Light[] _lights = new Light[6];
	// Use this for initialization
	void Start () {

		GameObject[]lightObjs = GameObject.FindGameObjectsWithTag("Light");
		for(int i =0 ; i<lightObjs.Length; i++)
		{
			_lights[i] = lightObjs[i].GetComponent<Light>();
		}

		InvokeRepeating("Blink" , 0.1f , 1f);

	}

	void Blink()
	{
		foreach(Light light in _lights)
		{
		light.enabled = !light.enabled;
		}
	}
}
