/*
 * Drives the request chain of the login flow through the NeoInterface singleton. After the shared
 * error check, several successful C2GDMS replies each send one follow-up request for MyInfo. A
 * successful nickname change advances the login logo screen's state instead. The friend refresh
 * reply resends the keys of the friend rank list in pages. Messages listed without a body are
 * ignored.
 */
using UnityEngine;
using System.Collections;
using RenbeTra.NetworkLib;

public class GetServerRes_Login : GetServerRes {

	public GetServerRes_Login ()
	{
		
	}
	
	protected override void process_event( RenbeTra.NetworkLib.Network.MakeResPacket packet)
	{
		RenbeTra.NetworkLib.NeoInterface _instance =  RenbeTra.NetworkLib.NeoInterface.Instance; 
		int SERVER_DEFINE_RESULT_ERR = 0;
		
		// Only a CONST_USE.FALSE answer from ProcessErrResult lets a failed reply reach the
		// switch, and the handled cases still require SUCCESS before acting.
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
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					// Sends every key of FriendRankList in batches of 50 account numbers. Each
					// request carries its page number, the page count, the batch size and the
					// total.
					System.Collections.ArrayList nums = new System.Collections.ArrayList() ;
					uint totalSize = (uint)GlobalData._GData.FriendRankList.Count;
					// This is a ceiling division: 120 friends give 119/50+1 = 3 pages, sent as 50,
					// 50 and 20 keys with tempPage 1, 2 and 3.
					uint totalPage = ( totalSize - 1 )/50 + 1 ;
					uint tempSize =0;
					uint tempPage =1;	
					foreach(string accountNum in GlobalData._GData.FriendRankList.Keys)
					{
						nums.Add(accountNum);
						tempSize ++;
						if(tempSize >=50)
						{
							// tempSize counts the keys in the current batch. When it reaches 50
							// the batch is sent, the list is cleared, the count resets and
							// tempPage advances.
							_instance.GDMSBuddyReflashReq( GlobalData._GData.MyInfo, tempPage, totalPage, tempSize, totalSize, nums );
							tempSize =0;
							tempPage++;
							nums.Clear();
						}
					}	
					// Sends the last partial page. With exactly 100 friends the loop has already
					// sent both pages and nothing is sent here; an empty list sends no request at
					// all.
					if ( tempSize > 0 )
					{
						_instance.GDMSBuddyReflashReq( GlobalData._GData.MyInfo, tempPage, totalPage, tempSize, totalSize, nums );
					}
				}
				break;
			}
			case (ushort)MsgID.MID_MEMBER_CHECK:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					// Each acting case below follows the same pattern: a successful reply triggers
					// the next request for the player's MyInfo.
					_instance.GDMSCharListReq( GlobalData._GData.MyInfo );
				}
				break;
			}
			case (ushort)MsgID.MID_GAMEPLAY_RANKING_START:
			case (ushort)MsgID.MID_MEMBER_AUTH:
			case (ushort)MsgID.MID_BATTLE_END:
			case (ushort)MsgID.MID_MEMBER_LOGOUT:
			case (ushort)MsgID.MID_MEMBER_REGI:
			case (ushort)MsgID.MID_MEMBER_DELE:
			case (ushort)MsgID.MID_MEMBER_VALIDCHK:
			case (ushort)MsgID.MID_MEMBER_FINDACC:
			case (ushort)MsgID.MID_MEMBER_FINDPW:
				break;
			case (ushort)MsgID.MID_MEMBER_APNS:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					_instance.GDMSItemListReq( GlobalData._GData.MyInfo );
				}
				break;
			}
			case (ushort)MsgID.MID_MEMBER_MODIFY:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					_instance.GDMSGiftNumReq( GlobalData._GData.MyInfo );
				}
				break;
			}
			case (ushort)MsgID.MID_MEMBER_BLOCKPING:
			case (ushort)MsgID.MID_MEMBER_UNKNOWN:
				break;
			case (ushort)MsgID.MID_MEMBER_NUMBYNAME:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					_instance.GDMSUserInfoReq( GlobalData._GData.MyInfo );
				}
				break;
			}
			case (ushort)MsgID.MID_MEMBER_PUSHSET:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					_instance.GDMSRankListReq( GlobalData._GData.MyInfo );
				}
				break;
			}
			case (ushort)MsgID.MID_USRINFO_NICKCHANGE:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					GUI_Login_Logo_process.shared.do_next_state();
				}
				break;
			}
			case (ushort)MsgID.MID_MEMBER_GUARDIAN:
			case (ushort)MsgID.MID_MEMBER_HEARTBEAT:
				break;
			case (ushort)MsgID.MID_USRINFO_STATUS:
			{
				if(packet.RESULT == (uint)RenbeTra.NetworkLib.Network.ERR.SUCCESS)
				{
					_instance.GDMSRankInitInfoReq( GlobalData._GData.MyInfo );
				}
				break;
			}
			case (ushort)MsgID.MID_USRINFO_GETITEM:
			case (ushort)MsgID.MID_USRINFO_SETGENDER:
			case (ushort)MsgID.MID_MEMBER_PUSHSET2:
			case (ushort)MsgID.MID_USRINFO_TALK:
			case (ushort)MsgID.MID_ADMIN_USRINFO:
				break;
			default:break;
			}
			break;
		}
		default:break;
		}
	}
}
