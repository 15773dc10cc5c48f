/*
 * Music toggle: its sprite mirrors the on or off state, a completed click pauses or resumes the
 * shared music source, and the new state is written to Levels.musicEnabled so other scenes follow
 * it.
 */
using UnityEngine;

public class MusicBtn : MonoBehaviour {

	public Sprite sndOnNormal;
	
	public Sprite sndOnOver;
	public Sprite sndOffNormal;
	public Sprite sndOffOver;
	
	private AudioSource musicObj;
	
	private SpriteRenderer mySpRend;
	private bool sndEnabled;

	void Start () {
		
		mySpRend = GetComponent<SpriteRenderer>();
		
		// Read on each scene start so the button matches a setting changed in an earlier scene.
		sndEnabled = Levels.musicEnabled;
		
		if(sndEnabled)
		{
			mySpRend.sprite = sndOnNormal;
		}
		else
		{
			mySpRend.sprite = sndOffNormal;

		}
		
		musicObj = GameObject.Find("MusicObj").GetComponent<AudioSource>();
	}

	void OnMouseExit()
	{
		if(sndEnabled == true)
			mySpRend.sprite = sndOnNormal;
		else
			mySpRend.sprite = sndOffNormal;
	}

	void OnMouseDown()
	{
		if(sndEnabled == true)
		{
			mySpRend.sprite = sndOnOver;
			
		}
		else
		{
			mySpRend.sprite = sndOffOver;
			
		}
	}

	void OnMouseUpAsButton()
	{
		if(sndEnabled == true)
		{
			sndEnabled = false;
			musicObj.Pause();
			
			mySpRend.sprite = sndOffNormal;

		}
		else
		{
			sndEnabled = true;
			musicObj.Play();
			mySpRend.sprite = sndOnNormal;

		 }
		Levels.musicEnabled = sndEnabled;
		

	}

	// Update is called once per frame
	void Update () {
	
	}
}
