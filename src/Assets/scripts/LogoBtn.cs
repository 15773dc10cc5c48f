using UnityEngine;

public class LogoBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Opens the link only on release over the logo.
	/// </summary>
	void OnMouseUpAsButton()
	{
	Application.OpenURL("http://www.studio.example/");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
