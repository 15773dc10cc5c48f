/*
 * Hint button that swaps sprites on press and release and, on a completed click, asks GameClass
 * for a hint, then ignores further clicks for five seconds.
 */
using UnityEngine;

public class BtnHint : MonoBehaviour {

	public Sprite btnNormal;
	public Sprite btnOver;
		
	private bool hintAvailable;
	
	private SpriteRenderer mySpRend;

	void Start () {
	
		mySpRend = GetComponent<SpriteRenderer>();
		mySpRend.sprite = btnNormal;
		hintAvailable = true;
	}

	void OnMouseExit()
	{
		mySpRend.sprite = btnNormal;
	}

	void OnMouseDown()
	{
		mySpRend.sprite = btnOver;                                
	}

	void OnMouseUpAsButton()
	{
		mySpRend.sprite = btnNormal;
		if (hintAvailable) {
		GameObject.Find("GameClass").GetComponent<GameClass>().hintPressed();
		hintAvailable = false;
		// resetHint re-enables hints once the delay has passed.
		Invoke("resetHint", 5.0f);
		}
	}

	void resetHint()
	{
		hintAvailable = true;
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
