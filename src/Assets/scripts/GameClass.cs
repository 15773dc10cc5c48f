/*
 * Runs one hidden-object round. Each GuiSockets reports in through checkGuiSockets, and after four
 * reports initGame fills the four sockets with random children of Elements. A found object's
 * socket fades out, then fadeInNewElement moves a fresh object from the pool into it or, once the
 * pool is empty, counts the socket as empty until all four are and the win scene loads.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameClass : MonoBehaviour {
	
	/// <summary>
	/// Hidden objects not yet shown in any socket; entries are removed as they are assigned.
	/// </summary>
	private System.Collections.ArrayList hiddenObjArray = new System.Collections.ArrayList();
	
	GameObject hiddenHolder;
	GameObject socketHolder;
	
	int emptySockets;
	int spawnedSockets;
	
	// Use this for initialization
	void Start () {
		
		socketHolder = GameObject.Find("GuiObjects");
		
		// Recorded so the replay and next-level buttons know which scene is current.
		Levels.lvl = Application.loadedLevel;
		Levels.hintsUsed = 0;
		
		AudioSource musicObj = GameObject.Find("MusicObj").GetComponent<AudioSource>();
		
		
		if(Levels.musicEnabled){
		
			if(!musicObj.isPlaying)
				musicObj.Play();
		}
		else
		{
			musicObj.Pause();
		
		}
	}
	
	public void checkGuiSockets()
	{
		spawnedSockets++;
		// 4 sockets
		if(spawnedSockets >= 4)
		{
			if (socketHolder)
			{
				initGame();
			}
			else
			{
				// Retried until the socket holder exists; each retry also raises the count.
				Invoke("checkGuiSockets", 0.01f);
			}
		}
	}
	
	
	void initGame()
	{
		hiddenHolder = GameObject.Find("Elements");
		
		byte sNum = 0;
		
		foreach(Transform child in hiddenHolder.transform)
		{
			hiddenObjArray.Add (child.gameObject);
		}
		
		// Needs at least four children under Elements; each pass removes its pick, so no object
		// fills two sockets.
		for(int i = 0; i < 4; i++)
		{
			int rndInd = UnityEngine.Random.Range(0, hiddenObjArray.Count);
			
			GameObject hiddenCurr = hiddenObjArray[rndInd] as GameObject;
			hiddenCurr.GetComponent<HiddenObject>().initHiddenObject(sNum);
			
			socketHolder.transform.GetChild(sNum).GetComponent<GuiSockets>().setGuiElement(hiddenCurr.name, true);
			
			sNum++;
			hiddenObjArray.RemoveAt(rndInd);
			
		}
		
	}
	
	public void objectFound(int socketNum)
	{
		if(Levels.musicEnabled){
			AudioSource findSnd = GameObject.Find("FindSnd").GetComponent<AudioSource>();
			findSnd.Play();
		}
		
		int nextObjInd;
		// Only the index is chosen here; the object stays in the pool until the socket finishes
		// fading.
		if(hiddenObjArray.Count > 0)
			nextObjInd = UnityEngine.Random.Range(0, hiddenObjArray.Count);
		else nextObjInd = -1;
		
		socketHolder.transform.GetChild(socketNum).GetComponent<GuiSockets>().fadeOut(nextObjInd, socketNum);

	}
	
	public void fadeInNewElement(int objInd, int socketInd)
	{
		// another socket may have taken an object since objInd was picked
		objInd = Math.Min(objInd, hiddenObjArray.Count - 1);
		if(objInd >= 0)
		{
			GameObject currObj = hiddenObjArray[objInd] as GameObject;
			
			currObj.GetComponent<HiddenObject>().initHiddenObject(socketInd);
			socketHolder.transform.GetChild(socketInd).GetComponent<GuiSockets>().setGuiElement(currObj.name, false);
		
			hiddenObjArray.RemoveAt(objInd);
		}
		else
		{
			emptySockets++;

			if(emptySockets >= 4) // 4 sockets
				Application.LoadLevel(5); // WIN LEVEL
		}
		
	}
	
	public void initGlowAnim(Vector2 pos)
	{
		Transform glowAnimHolder = GameObject.Find("AnimHolder").transform;
		
		foreach(Transform gAnim in glowAnimHolder)
		{
			GlowAnim ga = gAnim.GetComponent<GlowAnim>();
			
			if(!ga.animIsPlaying)
			{
				ga.init();
				ga.transform.position = pos;
				break;
			}
		}
	}
	
	 public void hintPressed()
	{
		// An empty name means that socket holds no sprite right now, so another random socket is
		// tried.
		int rndSock = UnityEngine.Random.Range(0, 4);
	
		GuiSockets gs = socketHolder.transform.GetChild(rndSock).GetComponent<GuiSockets>();
		string objName = gs.getObjToHint();
			
			if(objName != string.Empty)
			{
				if(Levels.musicEnabled){
				AudioSource findSnd = GameObject.Find("FindSnd").GetComponent<AudioSource>(); 
				findSnd.Play();
				}
				Levels.hintsUsed++;
				
				GameObject hintGO = GameObject.Find(objName);
				
				initGlowAnim(hintGO.transform.position);
			}
			else
			{
				hintPressed();
			}
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
			Application.LoadLevel(0);
	}
}
