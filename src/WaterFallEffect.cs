/*
 * Moves the main texture's vertical offset by 5 units per second; because sharedMaterial is used,
 * every renderer sharing this material scrolls together.
 */
using UnityEngine;

public class WaterFallEffect : MonoBehaviour {
	
	protected Vector2 m_v_digit_offset = Vector2.zero;
	
	void Update()
	{
		m_v_digit_offset.y += 5f * Time.deltaTime;
		//*************************************SetTextureOffset********//
		renderer.sharedMaterial.SetTextureOffset("_MainTex", m_v_digit_offset);
		//*************************************************************//	
	}
}
