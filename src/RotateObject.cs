/*
 * Spins this object about world Y at 120 degrees per second.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour {

	void LateUpdate () {
		Vector3 newAngle = transform.eulerAngles;
		newAngle.y += 120.0f * Time.deltaTime;
		transform.eulerAngles = newAngle;
	}
}
