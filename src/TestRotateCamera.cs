using UnityEngine;

public class TestRotateCamera : MonoBehaviour
{
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 newAngle = transform.localEulerAngles;
		// 5 degrees of local yaw per second, one turn every 72 seconds.
		newAngle.y += 5.0f * Time.deltaTime;
		transform.localEulerAngles = newAngle;
	}
}
