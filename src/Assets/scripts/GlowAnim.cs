/*
 * Pooled glow effect: init restarts the animator's current state from the start, and after 49
 * Update calls the animator is disabled and the object moved to (-15, 0), where GameClass can
 * reuse it.
 */
using UnityEngine;

public class GlowAnim : MonoBehaviour {

	private Animator anim;
	
	public bool animIsPlaying;
	
	private int myFrames;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		anim.enabled = false;
	}
	
	public void init()
	{
		anim.Play(anim.GetCurrentAnimatorStateInfo(0).nameHash, -1, 0.0f);
		myFrames = 0;
		anim.enabled = true;
		animIsPlaying = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(animIsPlaying)
		{
			myFrames++;
			
			if(myFrames >= 49)
			{
				anim.enabled = false;
				animIsPlaying = false;
				transform.position = new Vector2(-15.0f, 0.0f);
			}
		}
	}
}
