using UnityEngine;

/// <summary>
/// Empty behaviour; its presence on an object is the only effect.
/// </summary>
public class ItemCheckPoint : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
