/*
 * Draws a health bar that floats above a target object. Update projects a point above the target
 * into GUI coordinates each frame, and OnGUI sizes the bar from the public static playerHealth and
 * draws it only while the public static shot flag is set. Because both are static, every Health
 * instance reads the same values, and other scripts can change them.
 */
using UnityEngine;

public class Health : MonoBehaviour {

	public Vector3 pos;
	public float xOffset;
	public float yOffset;
	public Texture aTexture; 
	public float tisekato = 0;
	float clockFGMaxWidth;
	public float currentHealth = 0;
	public Texture clockBG;
	public static float playerHealth = 105f;
	private float btnHealthX;
	private float btnHealthY;
	private float btnHealthWidth;
	private float btnHealthHeight;
	float newBarWidth; 
	public static bool shot;
	public GameObject target;
	public Texture clockFG;
	public float top;
	public float left;
	// Use this for initialization
	void Start () {
		clockFGMaxWidth = clockFG.width;
		currentHealth = 100;
		btnHealthWidth = Screen.width*0.332f;
		btnHealthHeight = Screen.height*0.043f;
		btnHealthX = Screen.width*0.12f;
		btnHealthY = Screen.height*0.048f;
	}
	
	// Update is called once per frame
	void Update () {
		// Aims one local-scale height above the target's pivot, so the bar sits over the object
		// rather than at its centre.
		Vector3 newPos = target.transform.position + new Vector3(0,target.transform.localScale.y,0);
		print(target.transform.position.y);
		Vector2 newGUIPos = Camera.main.WorldToScreenPoint(newPos);
		print (tisekato);
		left = newGUIPos.x;
		// Screen points grow upward while GUI rectangles grow downward, so y is flipped against
		// the screen height.
		top = Screen.height - newGUIPos.y;
	}


	void OnGUI ()
	{
		if(Health.playerHealth > 0)
		{
			// A value of 105 acts as the untouched starting health, and the bar then uses the 100
			// set in Start; for example, with btnHealthWidth at 332 the width is 100/100*332/3.23,
			// about 102.8 pixels.
			if(Health.playerHealth == 105)
			{
				newBarWidth = (currentHealth/100)*btnHealthWidth/3.23f;
			}
			else
			{
				// Any other positive health replaces currentHealth, so 50 gives half the full
				// width.
				currentHealth = Health.playerHealth;
				newBarWidth = (currentHealth/100)*btnHealthWidth/3.23f;
			}
		}	
		if(Health.playerHealth <= 105 && Health.playerHealth >= 0 && shot )
		{
			GUI.DrawTexture(new Rect(left,top,newBarWidth,btnHealthHeight-btnHealthHeight*1.6f ),clockFG);
		}
	}	
}
