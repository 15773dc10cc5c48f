/*
 * GUI slot showing the sprite of an object to find. setGuiElement loads the sprite from Resources
 * under the scene name and scales it, fadeOut starts a fade whose end clears the sprite and asks
 * GameClass to refill the slot, and Update steps the alpha by 0.05 per frame.
 */
using UnityEngine;

public class GuiSockets : MonoBehaviour {

	string levelName;
	
	int nextObj;
	int mySocketNum;
	
	SpriteRenderer socketSprite;
	
	GameClass gRef;
	
	bool fadingIn;
	bool fadingOut;
	
	float step = 0.05f;
	
	// Use this for initialization
	void Start () {
	
		levelName = Application.loadedLevelName;
		socketSprite = gameObject.GetComponent<SpriteRenderer>();
		gRef = GameObject.Find("GameClass").GetComponent<GameClass>();
		// Each socket counts itself in; GameClass starts the round after four calls.
		gRef.checkGuiSockets();
	}
	
	public void setGuiElement(string spName, bool firstShow)
	{
	
		transform.localScale = new Vector3(1.0f, 1.0f);
		socketSprite.sprite = Resources.Load(levelName + "/" + spName, typeof(Sprite)) as Sprite;
		
		Vector2 socketSpriteSize = socketSprite.sprite.bounds.size;
		
		float spSizeX = socketSpriteSize.x;
		float spSizeY = socketSpriteSize.y;
		
		float tempX;
		
		// Both checks can apply: a 0.3 by 1.5 sprite becomes 1.2, then 0.96.
		if(spSizeX < 0.35f || spSizeY < 0.35f)
		{
			tempX = transform.localScale.x * 1.2f;
			transform.localScale = new Vector2(tempX, tempX);
		}
		if(spSizeX > 1.25 || spSizeY > 1.25)
		{
			tempX = transform.localScale.x * 0.8f;
			transform.localScale = new Vector2(tempX, tempX);
		}
		
		// Refills start invisible and fade in over about 20 frames; the first fill keeps its
		// alpha.
		if(!firstShow)
		{
			Color myColor = transform.GetComponent<Renderer>().material.color;
			myColor.a = 0.0f; 
			transform.GetComponent<Renderer>().material.color = myColor;
			fadingIn = true;
			fadingOut = false;
		}
	}
	
	public string getObjToHint()
	{
		// hintPressed finds the scene object by this name, so sprite names must match object
		// names; an empty result marks a cleared slot.
		if(socketSprite.sprite != null)
			return(socketSprite.sprite.name);
		else return (string.Empty);
	}
	
	public void fadeOut(int nextElement, int socketNumber)
	{
		fadingOut = true;
		fadingIn = false;
		nextObj = nextElement;
		mySocketNum = socketNumber;
	}
	
	void Update () {
	
		if(fadingIn)
		{
			Color myColor = transform.GetComponent<Renderer>().material.color;
			
			if(myColor.a < 1.0f)
			{
				myColor.a += step;
				transform.GetComponent<Renderer>().material.color = myColor;
			}
			else
			{
				fadingIn = false;
				myColor.a = 1.0f;
				transform.GetComponent<Renderer>().material.color = myColor;
			}
		
		}
		
		
		if(fadingOut)
		{
			Color myColor = transform.GetComponent<Renderer>().material.color;
			
			if(myColor.a > 0.0f)
			{
				myColor.a -= step;
				transform.GetComponent<Renderer>().material.color = myColor;
			}
			else
			{
				fadingOut = false;
				myColor.a = 0.0f;
				transform.GetComponent<Renderer>().material.color = myColor;
				
				socketSprite.sprite = null;
				gRef.fadeInNewElement(nextObj, mySocketNum);
			}
		
		}
	}
}
