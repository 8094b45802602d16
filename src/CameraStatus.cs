/*
 * Starts the scene on the patrolling camera with the radar flag raised. On any key press it
 * switches to the main and gun-view cameras, clears the radar flag and raises the static touch and
 * crosshair flags.
 */
using UnityEngine;

public class CameraStatus : MonoBehaviour 
{
	public GameObject patrolingCamera;
	public GameObject mainCamra;
	public GameObject gunViewCamra;
	public GameObject gun;
	bool changeCamera = false;
	bool firstLook = false;
	bool enemyActive = false;
	bool loopCamera = false;
	bool isCamraActiveReload = true;
	bool isCamraActiveHitDown = true;
	bool isCamraActiveFire = true;
	
	/// <summary>
	/// These are static, so they are shared by all instances and can be read without a reference to
	/// this component.
	/// </summary>
	public static bool isScreenTouchr = false;
	
    public static bool isCrosshair = false;
	public static bool isHealthStop = false;
	public static bool isReadarActive = false;
	
	void Start () 
	{
		isReadarActive = true;
		patrolingCamera.SetActive(true);
		mainCamra.SetActive(false);
		gunViewCamra.SetActive(false);
	}
	
	void Update () 
	{
		if (Input.anyKeyDown == true)
        {
			firstLook = true;
			isReadarActive = false;
			isScreenTouchr = true;
			patrolingCamera.SetActive(false);
			mainCamra.SetActive(true);
			gunViewCamra.SetActive(true);
			isCrosshair = true;
        }
	}
}
