/*
 * Follows a reference object's height plus Offset every frame, but never drops below the starting
 * height.
 */
using UnityEngine;

public class ItemOnlyY : MonoBehaviour {
	public GameObject go_y_reference;
	
	protected float m_f_ref_height;
	
	public float Offset;
	// Use this for initialization
	void Start () {
		m_f_ref_height = go_y_reference.transform.position.y + Offset;
	}
	
	void LateUpdate()
	{
		Vector3 v_pos = transform.position;
		
		v_pos.y = go_y_reference.transform.position.y + Offset;
		
		// Heights below floor + 0.1 snap to the floor.
		if( v_pos.y < (m_f_ref_height + 0.1f ) )
		{
			v_pos.y = m_f_ref_height;
		}
		
		transform.position = v_pos;
	}
}
