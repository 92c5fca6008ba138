/*
 * Every LateUpdate, puts this object DistFromCamera in front of the camera and turns it to face
 * the camera. It then shifts it up by Offset.y and against its right axis by Offset.x.
 */
using UnityEngine;

public class NTBillBoard_Effect : MonoBehaviour {

	public float DistFromCamera;
	public GameObject TargetObject;
	public Vector3 Offset;

	void LateUpdate ()
	{
		transform.position = CameraManager.shared.transform.position + CameraManager.shared.transform.forward*DistFromCamera;
		transform.forward = CameraManager.shared.transform.position - transform.position;
		transform.position = transform.position + transform.up*Offset.y - transform.right*Offset.x;
    }
}
