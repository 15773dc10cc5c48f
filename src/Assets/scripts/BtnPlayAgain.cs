/*
 * Replay button that plays a click sound when music is on and reloads the scene index in
 * Levels.lvl, which GameClass sets whenever a game scene starts.
 */
using UnityEngine;

public class BtnPlayAgain : MonoBehaviour {

	public Sprite btnNormal;
	public Sprite btnOver;
	
	private SpriteRenderer mySpRend;

	void Start () {
		
		mySpRend = GetComponent<SpriteRenderer>();
		mySpRend.sprite = btnNormal;
		

	}
	void OnMouseExit()
	{
		mySpRend.sprite = btnNormal;
	}

	void OnMouseDown()
	{
		if(Levels.musicEnabled){
			AudioSource myBtnSnd = GetComponent<AudioSource>(); 
			myBtnSnd.Play();
		}
		
		mySpRend.sprite = btnOver;
	}

	void OnMouseUpAsButton()
	{
		int lvlNum = Levels.lvl;
		mySpRend.sprite = btnNormal;
		
		
		Application.LoadLevel(lvlNum);

	}
}
