/*
 * Static settings and progress that outlive scene loads: current level, hint count, music and
 * first-run flags.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

	public static int lvl = 1;
	public static int hintsUsed;
	public static bool musicEnabled = true;
	public static bool firstTime = true;
	public static bool cameraFirstTime = true;

	// Use this for initialization
	void Start () {
	
	}
	

}
