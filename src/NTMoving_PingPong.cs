/*
 * Moves this object back and forth between its start position and vTargetPos. It advances a 0-to-1
 * ratio by Speed per second and reverses at each end; the ratio is clamped at each turn so Lerp
 * never overshoots.
 */
using UnityEngine;

public class NTMoving_PingPong : MonoBehaviour {

	protected Vector3 vStartPos;
	public Vector3 vTargetPos;
	
	private float ratio ;
	public float Speed = 0.1f;
	private bool dir = true;

	// Use this for initialization
	void Start ()
	{
		vStartPos = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if( dir )
		{
			ratio += Time.deltaTime*Speed;
			if( ratio > 1.0f )
			{
				dir = false;
				ratio = 1.0f;
			}
			
		}
		else
		{
			ratio -= Time.deltaTime*Speed;
			if( ratio <= 0.0f )
			{
				dir = true;
				ratio = 0.0f;
			}
			
		}
		
		transform.position = Vector3.Lerp( vStartPos, vTargetPos, ratio );
	}
}
