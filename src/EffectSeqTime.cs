/*
 * Starts EffectPlayers on a frame-count schedule. StartAnimation copies every entry into
 * list_to_play. Each Update counts one frame, then starts and drops each pending entry whose
 * evt_time is below the count. Instances register by GameObject name, as EffectPlayer does.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class EffectSeqTimeData
{
	public EffectPlayer player;
	/// <summary>
	/// Counted in Update calls, not seconds: 0 fires on the first Update and 30 on the 31st.
	/// </summary>
	public int  evt_time;
}


public class EffectSeqTime : MonoBehaviour {
	public static Dictionary<string,EffectSeqTime> shared = new Dictionary<string,EffectSeqTime>();
	
	public bool AutoPlay;
	public EffectSeqTimeData[] effect_player;
	
	protected List<EffectSeqTimeData> list_to_play = new List<EffectSeqTimeData>();
	
	protected bool m_is_start;
	
	protected int m_i_timer;
	
	protected int m_i_seq_index;
	
	protected EffectSeqTimeData rm_item;
	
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
	}
	
	void Start()
	{
		if(AutoPlay)
		{
			StartAnimation();
		}
	}
	
	public void StartAnimation()
	{
		m_is_start = true;
		m_i_timer = 0;
		
		for( int loop = 0 ; loop < effect_player.Length ; loop++ )
		{
			list_to_play.Add(effect_player[loop]);
		}
	}
	/// <summary>
	/// Stops every listed player, while entries still pending stay in list_to_play.
	/// </summary>
	public void StopAnimation()
	{
		m_is_start = false;
		for( int loop = 0 ; loop < effect_player.Length ; loop++ )
		{
			effect_player[loop].player.StopAnimation();
		}
	}
	
	void Update()
	{
		if(!m_is_start)
			return;
		
		m_i_timer++;
		
		
		for(int loop = 0 ; loop < list_to_play.Count ; loop++ )
		{
			if(m_i_timer > list_to_play[loop].evt_time)
			{
				rm_item = list_to_play[loop];
				list_to_play[loop].player.StartAnimation();
				list_to_play.Remove(rm_item);
			}
		}
	}
}
