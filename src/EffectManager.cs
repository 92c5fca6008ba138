/*
 * Manages screen and world effects: pooled particle prefabs moved to a position on demand, looping
 * 2D effects for magnet and invisibility, the character outline colour per item level, a
 * full-screen boost overlay drawn in OnGUI, and a timed popup built from three NGUI sprites. Awake
 * loads the boost textures; Start instantiates the particle prefabs under the camera and hides the
 * popup sprites, so EmitEffect needs Start to have run. Update counts down the popup and boost
 * timers, and OnGUI draws only while the boost flag is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectManager : MonoBehaviour 
{
	public static EffectManager shared = null;	
	
	private const int MAX_EFFECT_TEXTURES = 4;  
	
	/// <summary>
	/// Frames of the boost overlay, filled by loadTextures and cycled by OnGUI.
	/// </summary>
	private Texture2D[] m_BoostEffectSequence;
    private int m_TextureIndex = 0;  
	
	protected bool m_IsPlay = false;
	/// <summary>
	/// Seconds left on the boost overlay; BoostEffectOn sets it and Update counts it down.
	/// </summary>
	private float m_SpendTime = 0.0f;
	
	protected Texture2D m_tex_master_scold;
	protected Texture2D m_tex_master_good;
	protected Texture2D m_tex_master_fail;
	protected Texture2D m_tex_master;
	protected bool m_is_master_on;
	protected float m_master_timer;
	// HIT_PREFAB
	protected string[] m_effect_path = new string[]
			{
			string.Empty,
			 "Effect/HIT/HIT_Debris_Blue_Jar"
			,"Effect/HIT/HIT_Debris_Red_Jar"
			,"Effect/HIT/HIT_Debris_Wood"
			,"Effect/TEXT/EFFECT_TEXT_GREAT"
			,"Effect/TEXT/EFFECT_TEXT_GOOD"
			,"Effect/TEXT/EFFECT_TEXT_BAD"
			};
	/// <summary>
	/// One entry per path in m_effect_path, null where loading failed, so an index still matches
	/// its path.
	/// </summary>
	protected List<GameObject> list_effect = new List<GameObject>();
	
	// MASTER
	protected Rect m_rect_master = new Rect(Screen.width * 0.6f, Screen.height * 0.45f, Screen.width * 0.4f, Screen.width * 0.4f);  
		
	void Awake () 
	{
		shared = this;
		// Starting value for the boost countdown before any BoostEffectOn call.
		m_SpendTime = 3.0f;
		loadTextures();
	}
		
	void Start () 
	{
		loadEffect();
		init_MasterEffect();
	}
	
	protected void loadEffect()
	{
		Object effect_obj = null;
		GameObject instanciated_obj = null;
		for(int i = 0; i <m_effect_path.Length; i++)
		{
			effect_obj = Resources.Load(m_effect_path[i]);
			if(effect_obj != null)
			{
				instanciated_obj = (GameObject)GameObject.Instantiate(effect_obj);
				// Each effect object is parented to the camera.
				instanciated_obj.transform.parent = CameraModeBase.cam.transform;
			}
			else
			{
				instanciated_obj = null;
			}
			list_effect.Add(instanciated_obj);
		}
	}
	
	public void EmitEffect(Vector3 _pos, enEFFECT_TYPE _eff_type)
	{
		// The enum value is used as a direct index, so the order of m_effect_path must match
		// enEFFECT_TYPE.
		GameObject g = list_effect[(int)_eff_type];
		if(g != null)
		{
			g.transform.position = _pos;
			ParticleSystem pe = g.GetComponent<ParticleSystem>();
			if(pe != null)
			{
				pe.Play(true);
			}
		}
	}

	public void EmitEffect(Vector3 _pos, enEFFECT_TYPE _eff_type, float _f_size)
	{
		GameObject g = list_effect[(int)_eff_type];
		if(g != null)
		{
			g.transform.position = _pos;
			ParticleSystem[] pe = g.GetComponentsInChildren<ParticleSystem>();
			if(pe != null)
			{
				foreach(ParticleSystem p in pe)
				{
					// Every particle system under the effect gets the size; the first one is then
					// played along with its children.
					p.startSize = _f_size;
				}
				pe[0].Play(true);
			}
		}
	}
		
	public void Effect2D_Magnetic(bool _is_start)
	{
		if(_is_start)
		{
			// Each named player is touched only if registered, so missing prefabs are skipped
			// silently.
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Magnetic_down"))
			{						
				EffectPlayer.shared["pref_Effect_Magnetic_down"].StartAnimationLoop();				
			}
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Magnetic_mid"))
			{						
				EffectPlayer.shared["pref_Effect_Magnetic_mid"].StartAnimationLoop();				
			}
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Magnetic"))
			{						
				EffectPlayer.shared["pref_Effect_Magnetic"].StartAnimationLoop();				
			}				
		}
		else
		{
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Magnetic_down"))
			{						
				EffectPlayer.shared["pref_Effect_Magnetic_down"].StopAnimation();				
			}
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Magnetic_mid"))
			{						
				EffectPlayer.shared["pref_Effect_Magnetic_mid"].StopAnimation();				
			}
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Magnetic"))
			{						
				EffectPlayer.shared["pref_Effect_Magnetic"].StopAnimation();				
			}			
		}
	}
		
	public void Effect2D_Invisible(bool _is_start)
	{
		if(_is_start)
		{
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Invisible"))
			{						
				EffectPlayer.shared["pref_Effect_Invisible"].StartAnimationLoop();				
			}
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Invisible_down"))
			{						
				EffectPlayer.shared["pref_Effect_Invisible_down"].StartAnimationLoop();				
			}
		}
		else
		{
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Invisible"))
			{						
				EffectPlayer.shared["pref_Effect_Invisible"].StopAnimation();				
			}
			if(EffectPlayer.shared.ContainsKey("pref_Effect_Invisible_down"))
			{						
				EffectPlayer.shared["pref_Effect_Invisible_down"].StopAnimation();				
			}
		}
	}
	
	public void Effect2D_Death()
	{
		// Death uses the EffectSeqTime registry, while revival below uses EffectSequencer.
		if(EffectSeqTime.shared.ContainsKey("Effect_Death"))
		{						
			EffectSeqTime.shared["Effect_Death"].StartAnimation();						
		}	
	}
		
	public void Effect2D_Revival()
	{
		if(EffectSequencer.shared.ContainsKey("Effect_Revive"))
		{						
			EffectSequencer.shared["Effect_Revive"].StartAnimation();					
		}	
	}
		
	public void EffectItemGettingLevel(int _level)
	{		
		if(CharacterManager.shared != null)
		{
			Color color = Color.black;
			if(_level == 1)
			{
				// Level colours are 0-255 channels scaled to Unity's 0-1 range; level 2 gives
				// about (0.894, 0.549, 0.102).
				color = new Color(35.0f/255.0f, 124.0f/255.0f, 46.0f/255.0f);
			}
			else if(_level == 2)
			{
				color = new Color(228.0f/255.0f, 140.0f/255.0f, 26.0f/255.0f);
			}
			else if(_level == 3)
			{
				color = new Color(211.0f/255.0f, 153.0f/255.0f, 206.0f/255.0f);
			}
			else if(_level == 4)
			{
				color = new Color(244.0f/255.0f, 225.0f/255.0f, 109.0f/255.0f);
			}
			else if(_level == 5)
			{
				color = new Color(255.0f/255.0f, 246.0f/255.0f, 88.0f/255.0f);
			}
			else
			{
				// Any level outside 1 to 5 keeps the black default.
				Debug.Log("Not defined Outline color!");
			}
			CharacterManager.shared.SetOutlineColor(color);
		}			
	}
	
	public void BoostEffectOn(bool isOn, float play_time)
	{
		m_IsPlay = isOn;
		// Called with (true, 0.5) from the character's boost event and (false, 0) from DoRun.
		m_SpendTime = play_time;
	}
	
	protected void loadTextures()
	{  		
        m_BoostEffectSequence = new Texture2D[MAX_EFFECT_TEXTURES];  
		int index = 0;
        for(int i=0;i<MAX_EFFECT_TEXTURES;i++)  
        {  
			index = i;
			// Loop indexes 0 to 3 give names ending _00 to _03; each loaded texture is
			// instantiated as a copy.
			m_BoostEffectSequence[i] = (Texture2D)Object.Instantiate(Resources.Load("Effect/Boost/BoostNormal_0"+index));			
        }  
	}
	
	//-----------------------------
	// MASTER
	//-----------------------------
	protected void init_MasterEffect()
	{		
		NGUIHelper_Mono_Trigger.shared["Master_Scold"].EnabledUISprite(false);				
		NGUIHelper_Mono_Trigger.shared["Master_Fail"].EnabledUISprite(false);				
		NGUIHelper_Mono_Trigger.shared["Master_Good"].EnabledUISprite(false);				
	}
	/// <summary>
	/// Index 0 shows scold, 1 good and 2 fail; any other index only resets the timer without
	/// showing anything.
	/// </summary>
	public void MasterEvent(int evt_index)
	{
		if(evt_index == 0)
		{
			NGUIHelper_Mono_Trigger.shared["Master_Scold"].EnabledUISprite(true);
			m_is_master_on = true;
		}
		else if(evt_index == 1)
		{
			NGUIHelper_Mono_Trigger.shared["Master_Good"].EnabledUISprite(true);
			m_is_master_on = true;
		}
		else if(evt_index == 2)
		{
			NGUIHelper_Mono_Trigger.shared["Master_Fail"].EnabledUISprite(true);
			m_is_master_on = true;
		}
		m_master_timer = 1.0f;
	}
	
	public void Reset()
	{
		if(CharacterManager.shared != null)
		{
			// Stops every EffectPlayer under the character, which includes the looping slide
			// effects.
			EffectPlayer[] effects = CharacterManager.shared.GetComponentsInChildren<EffectPlayer>();
			if(effects != null)
			{
				for(int i = 0 ; i < effects.Length ; i++)
				{
					effects[i].StopAnimation();
				}
			}
		}
	}
	
	void OnGUI()
	{	
		if(!m_IsPlay)
			return;
		 
		Rect ScreenRect = new Rect(0,0,Screen.width,Screen.height);
		
		GUI.DrawTexture(ScreenRect,m_BoostEffectSequence[m_TextureIndex]);

		// Advances once per OnGUI call, which Unity can make several times per frame, wrapping
		// after the last of the four frames.
		m_TextureIndex++;
			
		if(m_TextureIndex >= m_BoostEffectSequence.Length)
		{
			m_TextureIndex = 0 ;
		}
	}
	
	void Update () 
	{		
		if(m_is_master_on)
		{
			m_master_timer -= Time.deltaTime;
			// After one second all three popup sprites are hidden again through init_MasterEffect.
			if(m_master_timer <= 0.0f)
			{
				m_is_master_on = false;
				init_MasterEffect();
			}
		}
		
		if(!m_IsPlay)
			return;
		
		m_SpendTime = m_SpendTime - Time.deltaTime;
		
		if(m_SpendTime <= 0.0f)
		{
			m_IsPlay = false;
			// The counter is reloaded to 10 once the boost ends.
			m_SpendTime = 10.0f;
		}
	}
}
