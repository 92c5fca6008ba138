/*
 * Plays a flipbook effect by stepping a MeshRenderer's main texture through effectTexture, one
 * step every Speed frames. Awake registers the component by GameObject name, hides the renderer
 * and turns itself off. A start method shows the renderer and turns Update on. A one-shot run ends
 * by sending CallbackName to EventReciever and hiding everything again.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffectPlayer : MonoBehaviour {
	/// <summary>
	/// Keyed by GameObject name, so a later Awake with the same name replaces the earlier entry
	/// instead of throwing on a duplicate key.
	/// </summary>
	public static Dictionary<string,EffectPlayer> shared = new Dictionary<string,EffectPlayer>();
	
	public Texture[] effectTexture;
	public bool		AutoPlay;
	public int		Speed = 1;
	public float	StartDelay;
	public bool		Loop;
	
	public GameObject	EventReciever;
	public string		CallbackName = string.Empty;
	
	protected int m_ani_index;
	protected bool m_is_animate;
	
	protected Texture m_tex;
	protected MeshRenderer m_mr;
	
	protected bool  m_is_start_waiting;
	
	protected float m_f_start_delay;
	
	protected int m_update_count;
	protected NTBillBoard_AimToCamera m_billboard;
	
	void Awake()
	{
		if(!shared.ContainsKey(gameObject.name))
		{
			shared.Add(gameObject.name,this);
		}
		else
		{
			shared.Remove(gameObject.name);
			shared.Add(gameObject.name,this);
		}
		
			
        m_mr = GetComponent<MeshRenderer>();
		if(m_mr != null)
		{
			m_mr.enabled = false;
			if(m_mr.material != null && effectTexture.Length > 0)
			{
				m_mr.material.mainTexture = effectTexture[0];
			}
		}
		else
			Debug.LogWarning(gameObject.name + " doesn't have meshRenderer");
			
		m_billboard = GetComponent<NTBillBoard_AimToCamera>();
		if(m_billboard == null)
			Debug.Log("Billboard is null!! It can be ok or not");
		else
			m_billboard.enabled = false;
		
		// Keeps Update off until a start method sets enabled; Unity also holds back Start until
		// the component is first enabled.
		enabled = false;
	}

	// Use this for initialization
	void Start () {
		if(AutoPlay)
		{
			if (Loop)
                StartAnimationLoop();
            else
                StartAnimation();
		}
		m_f_start_delay = StartDelay;
	}
	
	void OnDisable()
	{
		if(m_billboard != null)
			m_billboard.enabled = false;
	}
	
	/// <summary>
	/// Needs a MeshRenderer, since m_mr is used here without a null check.
	/// </summary>
	public void StartAnimation()
	{
		//내가 원하던 시작 텍스쳐는 여기!!
		if(m_mr.material != null && effectTexture.Length > 0)
		{
			m_mr.material.mainTexture = effectTexture[0];
Debug.Log("StartAnimation = " + effectTexture[0]);
		}
		
		
		m_is_animate = true;
		m_update_count = 0;
		m_ani_index = 0;
		
		m_mr.enabled = true;
		// Forces a one-shot run even if Loop was ticked in the Inspector.
		Loop = false;
		enabled = true;
		
		if(m_billboard != null)
			m_billboard.enabled = true;
	}
    
    /// <summary>
    /// Same reset as StartAnimation, but sets Loop and leaves the billboard component as it is.
    /// </summary>
    public void StartAnimationLoop()
    {
		//내가 원하던 시작 텍스쳐는 여기!!
		if(m_mr.material != null && effectTexture.Length > 0)
		{
			m_mr.material.mainTexture = effectTexture[0];
		}
		
		
		m_is_animate = true;
		m_update_count = 0;
		m_ani_index = 0;
		
		m_mr.enabled = true;
		Loop = true;
		enabled = true;
	}
	
	public void StopAnimation()
	{
		m_is_animate = false;
		m_mr.enabled = false;
		enabled = false;
			
		if(m_billboard != null)
			m_billboard.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(!m_is_animate)
			return;
		
				
		m_update_count++;
		// With Speed 3 the texture changes on calls 3, 6, 9 and so on; a Speed of zero would
		// divide by zero.
		if(m_update_count % Speed != 0)
			return;
		
		m_update_count = 0;
		
		if(effectTexture == null || m_mr == null)
			return;
		
		// Post-increment shows the old index: with 4 textures and Loop on, index 4 wraps back to
		// texture 0. Needs at least one texture.
		int current_index = m_ani_index++ % effectTexture.Length;
		m_mr.material.mainTexture = effectTexture[current_index];
		
Debug.Log(name + " : ani index = " + 
			m_ani_index + " name = " + effectTexture[current_index] + "position = " + transform.position);
		
		// With 4 textures, after index 3 is shown m_ani_index is 4, so a one-shot run falls
		// through to the end steps.
		if(m_ani_index < effectTexture.Length || Loop)
			return;
		//**************************************************//
		// 이벤트 종료
		
		if(EventReciever != null)
		{
			EventReciever.SendMessage(CallbackName);
		}
		
		m_is_animate = false;
		m_mr.enabled = false;
		enabled = false;
			
		if(m_billboard != null)
			m_billboard.enabled = false;
		
		//**************************************************//
	}
}
