/*
 * Spins this object about its local Y axis by m_f_deltaTime degrees each frame.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour
{
	public float m_f_deltaTime = 0.0f;

	void Update ()
	{
		transform.localEulerAngles = transform.localEulerAngles + new Vector3( 0.0f, m_f_deltaTime, 0.0f );
	}
}
