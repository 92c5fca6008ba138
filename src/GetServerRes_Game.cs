/*
 * Handles responses that the dispatcher passes on in the game-mode screens. Error results go first
 * to the global error handler. Within the C2GDMS service, only a successful push-setting reply and
 * a successful nickname change cause any action, and every other message is ignored.
 */
using UnityEngine;
using RenbeTra.NetworkLib;
public class GetServerRes_Game : GetServerRes {

	public GetServerRes_Game ()
	{
		
	}
	protected override void process_event( RenbeTra.NetworkLib.Network.MakeResPacket packet)
	{
		RenbeTra.NetworkLib.NeoInterface _instance =  RenbeTra.NetworkLib.NeoInterface.Instance; 
		int SERVER_DEFINE_RESULT_ERR = 0;
		
		// A nonzero result is offered to ProcessErrResult first, and only a CONST_USE.FALSE answer
		// lets the packet fall through to the switch below.
		if(packet.RESULT != 0)
		{
			SERVER_DEFINE_RESULT_ERR = GlobalData._GData.ProcessErrResult(packet.SVCID, packet.MSGID, packet.RESULT );
			
			if( SERVER_DEFINE_RESULT_ERR != (int)enum_ValueDef.CONST_USE.FALSE )
			{
				return;
			}
		}
		
		switch( packet.SVCID )
		{
		case (ushort)RenbeTra.NetworkLib.Network.SID.C2GDMS:
		{
			switch( packet.MSGID )
			{
			case (ushort)MsgID.MID_BUDDY_REFLASH:
			case (ushort)MsgID.MID_MEMBER_CHECK:
			case (ushort)MsgID.MID_GAMEPLAY_RANKING_START:
			case (ushort)MsgID.MID_MEMBER_AUTH:
			case (ushort)MsgID.MID_BATTLE_END:
			case (ushort)MsgID.MID_MEMBER_LOGOUT:
			case (ushort)MsgID.MID_MEMBER_REGI:
			case (ushort)MsgID.MID_MEMBER_DELE:
			case (ushort)MsgID.MID_MEMBER_VALIDCHK:
			case (ushort)MsgID.MID_MEMBER_FINDACC:
			case (ushort)MsgID.MID_MEMBER_FINDPW:
			case (ushort)MsgID.MID_MEMBER_APNS:
			case (ushort)MsgID.MID_MEMBER_MODIFY:
			case (ushort)MsgID.MID_MEMBER_BLOCKPING:
			case (ushort)MsgID.MID_MEMBER_UNKNOWN:
			case (ushort)MsgID.MID_MEMBER_NUMBYNAME:
				break;
			case (ushort)MsgID.MID_MEMBER_PUSHSET:
			{
				// The dialog is shown only when a gameplay manager exists in the current scene and
				// the reply reports SUCCESS.
				if ( GamePlayManager.shared != null && packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS )
				{
					GamePlayManager.shared.ShowResultDialogBox();
				}
				break;
			}
			case (ushort)MsgID.MID_USRINFO_NICKCHANGE:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					// A successful nickname change leaves this scene for the GameModeSelect scene.
					UnityEngine.Application.LoadLevel("GameModeSelect");
				}
				break;
			}
			case (ushort)MsgID.MID_MEMBER_GUARDIAN:
			case (ushort)MsgID.MID_MEMBER_HEARTBEAT:
			case (ushort)MsgID.MID_USRINFO_STATUS:
			case (ushort)MsgID.MID_USRINFO_GETITEM:
			case (ushort)MsgID.MID_USRINFO_SETGENDER:
			case (ushort)MsgID.MID_MEMBER_PUSHSET2:
			case (ushort)MsgID.MID_USRINFO_TALK:
			case (ushort)MsgID.MID_ADMIN_USRINFO:
				break;
			default:	
				 break;
			}
			break;
		}
		default:break;
		}
	}
}
