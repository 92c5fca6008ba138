/*
 * Keeps one countdown, obtained through GetShared, that survives scene loads. Each time the regen
 * period from GlobalData runs out, it asks the server for a clover if the player holds fewer than
 * 5. It also pushes the remaining seconds to the lobby UI every frame.
 */
using UnityEngine;
using RenbeTra.NetworkLib;


public class CloverRequestTimer : MonoBehaviour 
{
	public float RecoverTime = 420.0f;
	protected float m_clover_req_time;

	public static CloverRequestTimer GetShared()
	{
		if (m_shared == null)
		{
			GameObject o = new GameObject("CloverRequestTimer");
			m_shared = o.AddComponent<CloverRequestTimer>();
			if (m_shared == null)
			{
				Debug.LogWarning("Error! CloverRequestTimer is null");
			}
			DontDestroyOnLoad(o);
		}
		return m_shared;
	}

	protected static CloverRequestTimer m_shared = null;

	void Awake () 
	{
		m_clover_req_time = RecoverTime = GlobalData._GData.MENU_Clover_RegenTime;
	}

	void FixedUpdate () 
	{
		m_clover_req_time -= Time.deltaTime;
		if (m_clover_req_time <= 0.0f)
		{
			if (GlobalData._GData.MyInfo.CloverNum < 5)
			{
				NeoInterface net_inst = NeoInterface.Instance;
				if(net_inst != null)
				{
					net_inst.GDMSCloverAddReq(GlobalData._GData.MyInfo);
				}		
			}
			
			// The countdown restarts even when no request was sent, such as when the player
			// already holds 5 clovers.
			m_clover_req_time = GlobalData._GData.MENU_Clover_RegenTime;
		}
	}

	void Update()
	{
		if(GUI_MainRobby.shared != null) GUI_MainRobby.shared.ShowCloverAddTime(m_clover_req_time);
	}
}
