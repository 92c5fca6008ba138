/*
 * Keeps the BGM and effect sound toggle buttons in step. Each button registers itself in a static
 * dictionary under its GameObject name. The four names work as two on/off pairs. Start draws each
 * button from the PlayerPrefs key "m_is_bgm" (0 means on) or from SoundManager.IsEffectSound, and
 * a click changes the sound and then redraws both buttons of its pair through the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;


public class GUI_Setting_On_Off : MonoBehaviour
{
	/// <summary>
	/// The dictionary is static, so it outlives scene loads. Entries are looked up by object name,
	/// so two buttons with the same name replace each other.
	/// </summary>
	public static Dictionary<string, GUI_Setting_On_Off> shared = new Dictionary<string, GUI_Setting_On_Off>();

	protected UISprite m_sprite = null;
	protected bool m_is_bgm = false;

	void Awake()
	{
		// Removing the key first lets a reloaded button replace the entry left behind by the
		// previous scene instead of making Add throw.
		if ( shared.ContainsKey(this.gameObject.name) )
			shared.Remove(this.gameObject.name);
			
		shared.Add(this.gameObject.name, this);
		
		// If no UISprite is found, the missing sprite is logged and ShowButton then does nothing
		// for this button.
		m_sprite = this.GetComponent<UISprite>();
		
		if ( null == m_sprite )
			Debug.Log("UISprite is null");
	}
	
	void Start()
	{
		if ( "btn_sound_BGM_on" == this.gameObject.name )
		{
			// A missing key reads as 0, so BGM counts as on by default: the "on" button is drawn
			// active and the "off" button inactive.
			if ( 0 == PlayerPrefs.GetInt("m_is_bgm"))
				ShowButton(true);
			else
				ShowButton(false);
		}
		else if ( "btn_sound_BGM_off" == this.gameObject.name )
		{
			if ( 0 != PlayerPrefs.GetInt("m_is_bgm"))
				ShowButton(true);
			else
				ShowButton(false);
		}
		else if ( "btn_sound_Effect_on" == this.gameObject.name )
		{
			if ( true == SoundManager.IsEffectSound )
				ShowButton(true);
			else
				ShowButton(false);
		}
		else if ( "btn_sound_Effect_off" == this.gameObject.name )
		{
			if ( false == SoundManager.IsEffectSound )
				ShowButton(true);
			else
				ShowButton(false);
		}
	}
	
	public void ShowButton(bool _is_on)
	{
		if ( null != m_sprite )
		{
			// The active button is white with its collider disabled, so it cannot be pressed
			// again. The inactive one is gray and clickable. For example, with BGM on, only the
			// "off" button takes clicks.
			if ( true == _is_on )
			{
				m_sprite.color = Color.white;
				m_sprite.collider.enabled = false;
			}
			else
			{
				m_sprite.color = Color.gray;
				m_sprite.collider.enabled = true;
			}
		}
	}
	
	
	// Input 처리
	private void Btn_click()
	{		
		
		if ( "btn_sound_BGM_on" == this.gameObject.name )
		{
			// The BGM source is found by object name each time, and GameObject.Find only returns
			// active objects.
			GameObject bgm = GameObject.Find("InGame_BGM");
			
			if ( null != bgm )
			{
				if ( null != bgm.audio)
					bgm.audio.Play();
				else
					Debug.Log("AudioSource is null!");
			}
			else
				Debug.Log("InGame_BGM is null");

			m_is_bgm = true;
			// 0 is written for on, which matches what Start reads.
			PlayerPrefs.SetInt("m_is_bgm", 0);

			// Both buttons of the pair must be registered; the dictionary indexer throws
			// KeyNotFoundException if either name is missing.
			shared["btn_sound_BGM_on"].ShowButton(true);
			shared["btn_sound_BGM_off"].ShowButton(false);
		}
		else if ( "btn_sound_BGM_off" == this.gameObject.name )
		{
			GameObject bgm = GameObject.Find("InGame_BGM");
			if ( null != bgm )
			{
				if ( null != bgm.audio)
					bgm.audio.Stop();
				else
					Debug.Log("AudioSource is null!");
			}
			else
				Debug.Log("InGame_BGM is null");
			
			m_is_bgm = false;
			PlayerPrefs.SetInt("m_is_bgm", 1);

			shared["btn_sound_BGM_on"].ShowButton(false);
			shared["btn_sound_BGM_off"].ShowButton(true);
		}
		else if ( "btn_sound_Effect_on" == this.gameObject.name )
		{
			// No PlayerPrefs key is written for effect sound here; Start reads this setting from
			// SoundManager.
			SoundManager.IsEffectSound = true;
			
			shared["btn_sound_Effect_on"].ShowButton(true);
			shared["btn_sound_Effect_off"].ShowButton(false);
		}
		else if ( "btn_sound_Effect_off" == this.gameObject.name )
		{
			SoundManager.IsEffectSound = false;

			shared["btn_sound_Effect_on"].ShowButton(false);
			shared["btn_sound_Effect_off"].ShowButton(true);
		}
	}
}
