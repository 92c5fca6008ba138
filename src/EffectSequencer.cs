/*
 * Starts EffectPlayers in groups, where adjacent entries of effect_player with the same layer form
 * one group. StartAnimation starts the first group and NextAnimation the next one, with
 * m_i_seq_index marking the first entry not yet started.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class EffectSeqData
{
	public EffectPlayer player;
	public int	layer;
}


public class EffectSequencer : MonoBehaviour {
	public static Dictionary<string,EffectSequencer> shared = new Dictionary<string,EffectSequencer>();
	
	public bool AutoPlay;
	public EffectSeqData[] effect_player;
	
	protected int m_i_seq_index;
	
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
		if(effect_player.Length <= 0)
			return;
		
		m_i_seq_index = 0;
		// For layers [0,0,1,2] this starts entries 0 and 1 and leaves the index at 2; only
		// adjacent equal layers group, so [0,1,0] gives three groups.
		int current_layer = effect_player[0].layer;
		
		for(int loop = 0 ; loop < effect_player.Length; loop++ )
		{
			if(effect_player[loop].layer != current_layer)
				break;
			//**********************************
			// 시작
			
			if(effect_player[loop].player != null)
			{
				effect_player[loop].player.StartAnimation();
			}
			
			//**********************************
			m_i_seq_index += 1;
		}
	}
	
	/// <summary>
	/// Private, yet Unity's SendMessage can still call it by name. Once the index passes the end it
	/// returns at once, and a null player still moves the index on.
	/// </summary>
	private void NextAnimation()
	{
		if(m_i_seq_index >= effect_player.Length )
			return;
		
		int current_layer = effect_player[m_i_seq_index].layer;
		
		for(int loop = m_i_seq_index ; loop < effect_player.Length; loop++ )
		{
			if( effect_player[loop].layer != current_layer )
				break;
			//**********************************
			// 시작
			if(effect_player[loop].player != null)
			{
				effect_player[loop].player.StartAnimation();
			}
			
			//**********************************
			m_i_seq_index += 1;
		}
	}
}
