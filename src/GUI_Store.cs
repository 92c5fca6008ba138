using UnityEngine;

/// <summary>
/// Has no behaviour of its own; the store screens are driven by the GUI_System_* components.
/// </summary>
public class GUI_Store : MonoBehaviour {
	
	// Use this for initialization
	void Start () {	
		
	}
	
	// Update is called once per frame
	void Update () {
	}

}
