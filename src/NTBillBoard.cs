/*
 * Each frame, yaws this object about world up so its horizontal forward faces the running pivot
 * fetched in Start. The sign of the cross product picks the turn direction.
 */
using UnityEngine;

public class NTBillBoard : MonoBehaviour {

	public GameObject TargetObject;

	void Start()
	{
		TargetObject = RunningManager.shared.RunningPivot;
	}
	// Update is called once per frame
	void Update ()
	{
		Vector3 myDir = transform.forward;
		myDir.y = 0.0f;

		Vector3	vDir  = (TargetObject.transform.position - transform.position);
		vDir.y = 0.0f;

		float CP = Vector3.Cross (myDir, vDir).y;
		if (CP != 0.0f)
		{
			CP = CP / Mathf.Abs(CP);
		}
		
		float dotAngle = Vector3.Angle(myDir, vDir);
		transform.forward = Quaternion.AngleAxis( CP*dotAngle, Vector3.up ) * transform.forward;
	}
}
