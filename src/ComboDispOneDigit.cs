/*
 * Shows one digit by moving a window over the material's main texture. Awake sets the window to a
 * tenth of the texture width, and SetDigit slides it sideways one tenth per digit value at a fixed
 * vertical position.
 */
using UnityEngine;

public class ComboDispOneDigit : MonoBehaviour {
	
	protected Vector2 m_v_digit_size = Vector2.zero;
	protected Vector2 m_v_digit_offset = Vector2.zero;
	
	protected float m_digit_width_scale 		= 0.1f;
	protected float m_digit_height_scale 		= 0.59f;
	protected float m_combo_str_width_scale	= 0.3027f;
	protected float m_combo_str_height_scale	= 0.41f;
	
	// Use this for initialization
	void Awake () 
	{
		m_v_digit_size = new Vector2( m_digit_width_scale, m_digit_height_scale);
		renderer.material.SetTextureScale( "_MainTex", m_v_digit_size);
	}
	
	public void SetDigit(int _digit)
	{
		// Digit 7 gives offset (0.7, 0.41), so the window starts 70% of the way across the
		// texture.
		m_v_digit_offset = new Vector2(_digit*m_digit_width_scale, m_combo_str_height_scale);
		renderer.material.SetTextureOffset( "_MainTex", m_v_digit_offset);
	}
}
