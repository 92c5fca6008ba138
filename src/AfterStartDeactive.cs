using UnityEngine;

public class AfterStartDeactive : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		// Deactivates itself on its first frame, so the object stays enabled through Awake and
		// then turns off.
		this.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
