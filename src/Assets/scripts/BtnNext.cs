/*
 * Next-level button: on scene start it syncs the shared music with Levels.musicEnabled and plays
 * the win sound, and a completed click loads the following scene or wraps back to scene 0; Escape
 * also returns to scene 0.
 */
using UnityEngine;

public class BtnNext : MonoBehaviour {

	public Sprite btnNormal;
	public Sprite btnOver;

	private SpriteRenderer mySpRend;
	
	void Start () {
		
		mySpRend = GetComponent<SpriteRenderer>();
		mySpRend.sprite = btnNormal;
		
		AudioSource musicObj = GameObject.Find("MusicObj").GetComponent<AudioSource>();
		
		
		if(Levels.musicEnabled){
		
			if(!musicObj.isPlaying)
				musicObj.Play();
		}
		else
		{
			musicObj.Pause();
		
		}
		
		if(Levels.musicEnabled){
			AudioSource lvlWonSnd = GameObject.Find("LvlWonSnd").GetComponent<AudioSource>();
			lvlWonSnd.Play();
		}
		
	}
	
	void OnMouseExit()
	{
		mySpRend.sprite = btnNormal;
	}

	void OnMouseDown()
	{
		if(Levels.musicEnabled)
		{
			AudioSource myBtnSnd = GetComponent<AudioSource>(); 
			myBtnSnd.Play();
		}
		mySpRend.sprite = btnOver;
	}

	void OnMouseUpAsButton()
	{
		int lvlNum = Levels.lvl;
		mySpRend.sprite = btnNormal;
		
		// Levels.lvl 3 loads scene 4; Levels.lvl 4 or above resets it to 1 and loads scene 0.
		if(lvlNum < 4)
			Application.LoadLevel(++lvlNum);
		else
		{
			Levels.lvl = 1;
			Application.LoadLevel(0);
		}
	}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel(0);
	}
}
