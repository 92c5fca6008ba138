/*
 * Each physics step checks the network state, then takes at most one queued response packet and
 * hands it to the global Dispatcher. When the Dispatcher returns anything other than
 * CONST_USE.TRUE, the packet goes on to the overridable process_event hook.
 */
using UnityEngine;
using RenbeTra.NetworkLib;
public class GetServerRes : MonoBehaviour {
	
	public GetServerRes () {

	}
	
	protected virtual void process_event( RenbeTra.NetworkLib.Network.MakeResPacket packet)
	{
		
	}
	
	void FixedUpdate()
	{
		if(GlobalData._GData != null)
		{
			GlobalData._GData.CheckNetState();//네트워크 상태 체크
			if(GlobalData._GData.MsgQueue != null && GlobalData._GData.MsgQueue.Count > 0) 
			{
				int pkt_result = 0;
				//메시지 큐에 메시지가 있으면
				RenbeTra.NetworkLib.Network.MakeResPacket packet=(RenbeTra.NetworkLib.Network.MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
				pkt_result = GlobalData._GData.Dispatcher(packet);

				if(pkt_result != (int)enum_ValueDef.CONST_USE.TRUE)
				{
					process_event(packet);
				}
			}
		}
	}
}
