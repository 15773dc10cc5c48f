/*
 * Play button: it syncs music and moves the splash holder to the origin, delayed 0.2 seconds only
 * on the app's first run, and a click loads the scene stored in Levels.lvl; Escape quits.
 */
using UnityEngine;

public class BtnPlay : MonoBehaviour {

	public Sprite btnNormal;
	public Sprite btnOver;
	
	private SpriteRenderer mySpRend;

	void Start () {
		
		mySpRend = GetComponent<SpriteRenderer>();
		mySpRend.sprite = btnNormal;
		
		if(Levels.firstTime)
		{
			// Clearing the flag before the delay makes later returns to this scene run setSplash
			// at once.
			Levels.firstTime = false;
			Invoke("setSplash", 0.2f);
		
		}else 
			setSplash();

	}
	void setSplash()
	{
		AudioSource musicObj = GameObject.Find("MusicObj").GetComponent<AudioSource>();
		
		if(Levels.musicEnabled){
		
			if(!musicObj.isPlaying)
				musicObj.Play();
		}
		else
		{
			musicObj.Pause();
		
		}
		GameObject.Find("SplashHolder").transform.position = new Vector2(0.0f, 0.0f);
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
		mySpRend.sprite = btnNormal;
		Application.LoadLevel(Levels.lvl);
	}

	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.Quit();
	}
}
