using UnityEngine;

public class NeverSleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Stops the device screen dimming or locking while the game runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
}
