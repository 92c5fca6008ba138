/*
 * Places the object at vStart on Awake. After StartTween is called, it eases the local position
 * toward vDest each frame and stops within 0.01.
 */
using UnityEngine;

public class PositionTween : MonoBehaviour {

	public Vector3 vStart;
	public Vector3 vDest;
	public float	Speed;

	protected bool 	m_is_start = false;

	// Use this for initialization
	void Awake () {
		Speed = Mathf.Clamp (Speed, float.Epsilon, float.PositiveInfinity);	
		transform.localPosition = vStart;
	}

	public void StartTween()
	{
		m_is_start = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (m_is_start)
		{
			// Moving a fixed fraction of the remaining distance shrinks each step, and the pace
			// depends on frame rate.
			transform.localPosition = Vector3.Lerp (transform.localPosition, vDest, Speed);
			if (Vector3.Distance (transform.localPosition, vDest) < 0.01f)
			{
				m_is_start	= false;				
			}
		}
	}
}
