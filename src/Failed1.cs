using UnityEngine;
using UnityEngine.Advertisements;

public class Failed1 : MonoBehaviour {
	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	public GameObject FPSCamera;
	public static bool isHideCrossOver ;

	public GUIText guiScore;
	public bool army;
	public GUISkin guiSkin;

	public bool army5;
	int timeReload;

	public Texture levelFail;
	public static bool isPause = false;
	public Texture failtex;
	public Texture backGround;
	bool levelClearAd = true;

	public bool collison_ocur;
	// Use this for initialization
	void Start () {
		
		#if UNITY_ANDROID

		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	
		#endif
	}
	
	// Update is called once per frame
	void Update () {






	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag == "Tank")
		{
			collison_ocur = true;
		}
	}

	void OnGUI()
	{
		if (collison_ocur)
		{
			if (Application.loadedLevel == 2) {
				PlayerPrefs.SetInt ("Level1", 1);
			}
			if (Application.loadedLevel == 3) {
				PlayerPrefs.SetInt ("Level2", 1);
			}
			if (Application.loadedLevel == 4) {
				PlayerPrefs.SetInt ("Level3", 1);
			}
			if (Application.loadedLevel == 5) {
				PlayerPrefs.SetInt ("Level4", 1);
			}


			GUI.DrawTexture(new Rect(Screen.width *0.001f,Screen.height*0,Screen.width * 1f,Screen.height*1.0f),backGround);
			GUI.DrawTexture(new Rect(Screen.width *0.001f,Screen.height*0,Screen.width * 1f,Screen.height*1.0f),levelFail);


			Time.timeScale = 1;
			if (GUI.Button(new Rect(Screen.width * 0.78f ,Screen.height * 0.701f , Screen.width *  0.2f, Screen.height * 0.124f), "",guiSkin.customStyles[4]))
			{
				Time.timeScale = 1;
				isPause = false;
				Application.LoadLevel(1);
				Time.timeScale = 1;



			}
			if (GUI.Button(new Rect(Screen.width * 0.54f,Screen.height * 0.701f,Screen.width *  0.2f, Screen.height * 0.124f), "",guiSkin.customStyles[5]))
			{
				Time.timeScale = 1;
				Application.LoadLevel(Application.loadedLevel);
				fpsController.enabled = true;
				fpsInputController.enabled = true;
				gunHandle.enabled = true;
				isHideCrossOver = false;
				Time.timeScale = 1;



			}

		}






	}
}
