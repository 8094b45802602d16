/*
 * Alternates a character between an idle clip and a clap clip. Update reads Anim_bool each frame
 * and plays the matching clip, and a callback scheduled 2.5 seconds later flips the flag so the
 * other clip takes over.
 */
using UnityEngine;

public class Animate1 : MonoBehaviour {

	public AnimationClip idle;
	public AnimationClip clap;
	/// <summary>
	/// True selects idle and false selects clap.
	/// </summary>
	public bool Anim_bool = true;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Anim_bool==true)
		{ idle_anim(); }
	    if (Anim_bool==false)
	    { clap_anim(); }
	
	}
	
	void idle_anim()
	{
		animation[idle.name].wrapMode = WrapMode.Once ;
		animation.Play(idle.name);
		animation.Stop(clap.name);
		 Invoke("switch_to_clap",2.5f);
		
	}
	void clap_anim()
	{
		animation[clap.name].wrapMode = WrapMode.Once ;
		animation.Play(clap.name);
		animation.Stop(idle.name);
		Invoke("switch_to_idle",2.5f);
		
	}
	void switch_to_clap()
	{
		Anim_bool = false;
	}
		void switch_to_idle()
	{
		Anim_bool = true;
	}
	
	
	
}
