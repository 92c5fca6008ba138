/*
 * Static helpers that send friend invites and game messages through TSGC_APIManager, using friend
 * data cached in GlobalData. The class also holds static response delegates and empty popup hooks.
 */
using UnityEngine;

public class TSCG_send : MonoBehaviour {

	public enum enTSCG_RES {
		NONE					= 0,
		READY					= 1,
		SUCCESS					= 2,
		FAILED					= 3,
		ACTIVE					= 4,
		INACTIVE				= 5,
		ALREADY					= 6,
		MAX						= 7
	}


	public static deleResData ResDele = null;
	public static deleResData_string_int ResDele_string_int = null;
	public static deleResData_int ResDele_int = null;
	
	public static bool TSGC_sendInviteMessageToPbFriend(string FriendMDN, deleResData_int _dele){

		if(GlobalData._GData.FriendInviteList.ContainsKey(FriendMDN))
		{
			string fRiendID = GlobalData._GData.FriendInviteList[FriendMDN].FriendID;
			string fRiendInvitationYN = GlobalData._GData.FriendInviteList[FriendMDN].FriendInvitationYN;
			string fRiendInvitedYN = GlobalData._GData.FriendInviteList[FriendMDN].FriendInvitedYN;
			
			// A message goes out only to a friend flagged as invitable and not yet invited. The
			// invited flag is then set to Y, so a second call for the same MDN returns false.
			if(fRiendInvitationYN.Equals("Y") && fRiendInvitedYN.Equals("N"))
			{
				ResDele_int = _dele; // sendInviteMessageToPbFriend -> set Delegate
				TSGC_APIManager.sendInviteMessageToPbFriend(GUI_Login_Logo_process.GCID, fRiendID, FriendMDN, null);
				GlobalData._GData.FriendInviteList[FriendMDN].FriendInvitedYN = "Y";
				return true;
			}
		}
		
		return false;
	}
	
	public static void TSGC_sendGameMessageToPbFriend(ulong ullFriGameID){
		// The game ID is mapped to a friend ID first. The message is sent only if that friend is
		// in the rank list and the entry is not marked as the player's own.
		string fRiendID = GlobalData._GData.GIDConvertList[ullFriGameID];
		

		if(GlobalData._GData.FriendRankList.ContainsKey(fRiendID)){
			string fRiendMDN = GlobalData._GData.FriendRankList[fRiendID].FriendMDN;
			string fRiendMessageYN = GlobalData._GData.FriendRankList[fRiendID].FriendMessageYN;
			string fRiendIsMine = GlobalData._GData.FriendRankList[fRiendID].FriendIsMine;
			
			string randGameMessage_1 = "클로버를 보냈습니다";
			string lastYN = "Y";
			if(!fRiendIsMine.Equals("Y")) {
				TSGC_APIManager.sendGameMessageToPbFriend(GUI_Login_Logo_process.GCID, fRiendID, randGameMessage_1, fRiendMDN, lastYN, null);
			}
		}
	}

	public static void TSGC_TimeoutPopup(string _msg) { }
	public static void TSGC_WatingPopup(bool _is_show) {
	}
}
