using UnityEngine;

public class Star : MonoBehaviour {

	SpriteRenderer mySpRend;
	
	public Sprite emptyStar;
	public Sprite fullStar;
	
	public int starNum;
	
	int hintsUsed;

	// Use this for initialization
	void Start () {
		mySpRend = GetComponent<SpriteRenderer>();
		hintsUsed = Levels.hintsUsed;
		
		// Stars numbered above the hint count are full; one hint empties star 1 only.
		if(starNum > hintsUsed)
			mySpRend.sprite = fullStar;
		else
			mySpRend.sprite = emptyStar;
			
	}


	
	// Update is called once per frame
	void Update () {
	
	}
}
