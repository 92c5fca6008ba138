/*
 * Makes a fire flicker by swapping the renderer's texture about every 0.05 seconds among six
 * textures loaded from Resources in Awake. The last instance to wake becomes shared.
 */
using UnityEngine;

public class FireEffectController : MonoBehaviour {
	
	//// singleton Instance
	//******************************************//
	public static FireEffectController shared = null;
	//******************************************//
	
	protected Texture[] m_tex_fire;
	
	
	
	protected float m_f_timeout;
	protected int m_i_count;
	protected Vector3 m_v_pos = Vector3.zero;
	
	protected string[] m_path_effect = 
	new string[]{
		"Effect/COMBO/effect_fire01",
		"Effect/COMBO/effect_fire02",
		"Effect/COMBO/effect_fire03",
		"Effect/COMBO/effect_fire04",
		"Effect/COMBO/effect_fire05",
		"Effect/COMBO/effect_fire06"
	};
	
	void Awake()
	{
		
		//// singleton Instance
		//******************************************//
		shared = this;
		//******************************************//
		if(m_path_effect.Length > 0)
		{
			m_tex_fire = new Texture[m_path_effect.Length];
			for(int loop = 0 ; loop < m_path_effect.Length ; loop++)
			{
				m_tex_fire[loop] = Resources.Load(m_path_effect[loop]) as Texture;
			}
			
			renderer.material.mainTexture = m_tex_fire[0];
		}
		
		m_f_timeout = 0f;
	}
	
	void Update()
	{
		m_f_timeout += Time.deltaTime;
		
		
		if(m_f_timeout > 0.05f)
		{
			// Even and odd results are equally likely, so each step picks index m_i_count or
			// m_i_count+3 at even odds. m_i_count cycles 0, 1, 2, so indices run 0 to 5 and six
			// textures are needed.
			if(Random.Range(0,100) % 2 == 0)
			{
				renderer.material.mainTexture = m_tex_fire[m_i_count+3];
				
			}
			else
			{
				renderer.material.mainTexture = m_tex_fire[m_i_count];	
			}
			
			
			
			m_i_count++;
		
			if(m_i_count > 2)
				m_i_count = 0;
		
			m_f_timeout = 0;
		}
	
	}
	
}
