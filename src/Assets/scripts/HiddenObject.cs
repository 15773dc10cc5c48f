/*
 * A scene object that becomes clickable only after GameClass assigns it a socket; one click plays
 * a glow, reports the socket to GameClass, then fades the object out and destroys it.
 */
using UnityEngine;

public class HiddenObject : MonoBehaviour {
	
	bool clickable;
	int socketNum;
	
	GameClass gRef;
	
	bool fadingOut;
	
	float step = 0.05f;
	
	// Use this for initialization
	void Start () {
		 gRef = GameObject.Find("GameClass").GetComponent<GameClass>();
	}
	
	public void initHiddenObject(int socketNumber)
	{
		socketNum = socketNumber;
		clickable = true;
	}
	 
	void OnMouseUpAsButton()
	{
		if(clickable)
		{
			// Cleared first so repeat clicks during the fade report nothing.
			clickable = false;
						
			gRef.initGlowAnim(transform.position);
			
			gRef.objectFound(socketNum);
			
			fadingOut = true;
		}
	}	  

	// Update is called once per frame
	void Update () {
		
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
				Destroy(gameObject);
			}
		}
	}
}
