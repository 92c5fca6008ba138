/*
 * Each frame moves the main texture's vertical offset down one unit per second and pins the
 * object's height to the character pivot plus the height it had in Start.
 */
using UnityEngine;

public class ItemEffectController : MonoBehaviour {
	
	
	protected float m_f_offset;
	protected float m_f_y_offset;
	protected Vector3 m_v_pos = Vector3.zero;
	
	void Start()
	{
		m_f_y_offset = transform.position.y;
	}
	
	void Update()
	{
		m_f_offset -= Time.deltaTime;
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0f, m_f_offset));
		
		m_v_pos = transform.position;
		m_v_pos.y = CharacterManager.shared.CharacterPivot.y + m_f_y_offset;
		
		transform.position = m_v_pos;
	}
	
}
