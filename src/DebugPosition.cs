using UnityEngine;

public class DebugPosition : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

		// Logs the world position every frame, so output grows with frame rate.
		Debug.Log ("[ "
			+ this.transform.position.x + ","
			+ this.transform.position.y + ","
			+ this.transform.position.z + " ]");

	}


}
