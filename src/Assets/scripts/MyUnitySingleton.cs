/*
 * Keeps the first instance's GameObject alive across scene loads and destroys the GameObject of
 * any later duplicate.
 */
using UnityEngine;

public class MyUnitySingleton : MonoBehaviour {
	public static MyUnitySingleton Instance {
		get {
			return instance;
		}
	}
	
	static MyUnitySingleton instance;
 
	void Awake () {
		if (instance != null && instance != this) {
			Destroy(this.gameObject);
			return;
		} else {
			instance = this;
		}
 
		DontDestroyOnLoad(this.gameObject);
	}
}
