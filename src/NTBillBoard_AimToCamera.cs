using UnityEngine;

public class NTBillBoard_AimToCamera : MonoBehaviour {

	public GameObject TargetObject;

	void Awake()
	{
		TargetObject = Camera.mainCamera.gameObject;
	}
	// Update is called once per frame

	void Update ()
	{
		// Forward aims straight at the camera, including any height difference.
		transform.forward = TargetObject.transform.position - transform.position;
	}
}
