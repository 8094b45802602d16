/*
 * Each GUI pass casts a ray through the centre of the main camera's view. When the ray hits an
 * Enemy or head collider, the object at headPath under that collider's root is made visible and
 * stays visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class FollowEnemy : MonoBehaviour 
{
	
	private Vector2 guiPosition;
	public Texture tex;
	private string headPath = "MM/headCube";
	
	void Start () 
	{
		
	}
	
	void OnGUI()
	{
	
		Ray ray = Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0));
		RaycastHit hit;
		
		if (Physics.Raycast (ray, out hit)) 
		{
			if(hit.collider.tag == "Enemy" || hit.collider.tag == "head")
			{
				if(hit.collider.transform.root != null && hit.collider.transform.root.Find(headPath) != null) hit.collider.transform.root.Find(headPath).gameObject.renderer.enabled = true;
			}
		}
		
	}

}
