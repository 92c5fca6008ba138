/*
 * Identifiers for the game center API: three path-style parameter strings, each ending in a slash,
 * and the integer interface IDs 0 to 29 that TSGC_APIManager uses as responseDic keys.
 */
using UnityEngine;

public class TSGC_Packet {
	private const string LOG_TAG = "UnitySample.TSGC_Packet";

	// api 명세 정의 Parameter
	public const string PARAMETER_ACCOUNT_NAME = "account/";	// 계좌정보
	public const string PARAMETER_FRIEND_NAME = "friend/";		// 친구정보
	public const string PARAMETER_GAME_NAME = "game/";			// 게임정보

	// API 명세 Interface ID 정의
	public const int IF_authTstore = 0;
	/// <summary>
	/// IDs run without gaps from 0 to 29 in three groups: account 0 to 12, friend 13 to 19, and
	/// game 20 to 29.
	/// </summary>
	public const int IF_getUserInfo = 1;
	public const int IF_setUserInfo = 2;
	public const int IF_setCommonProfileimage = 3;
	public const int IF_setGalleryProfileimage = 4;
	public const int IF_getCommonImageList = 5;
	public const int IF_uploadAlbumImagefile = 6;
	public const int IF_enableReceiveGameMessage = 7;
	public const int IF_disableReceiveGameMessage = 8;
	public const int IF_enableReceiveInviteMessage = 9;
	public const int IF_disableReceiveInviteMessage = 10;
	public const int IF_enableGameCenterConnection = 11;
	public const int IF_disableGameCenterConnection = 12;
	/// <summary>
	/// Each END constant equals the last ID of its group, so a group test is inclusive: 12 is
	/// account and 13 is friend.
	/// </summary>
	public const int IF_ACCOUNT_END = 12;

	
	public const int IF_getPhonebookFriendRankList = 13;
	public const int IF_getPhonebookFriendInviteList = 14;
	public const int IF_getCyFriendList = 15;
	public const int IF_sendGameMessageToPbFriend = 16;
	public const int IF_sendInviteMessageToPbFriend = 17;
	public const int IF_sendGameMessageToCyworldFriend = 18;
	public const int IF_sendInviteMessageToCyworldFriend = 19;
	public const int IF_FRIEND_END = 19;
	
	/// <summary>
	/// The game group has no END constant, so its upper bound is the last ID, 29.
	/// </summary>
	public const int IF_getGameList = 20;
	public const int IF_getGameDetail = 21;
	public const int IF_getAchievementList = 22;
	public const int IF_setAchievement = 23;
	public const int IF_getRankList = 24;
	public const int IF_setPoint = 25;
	public const int IF_uploadSavefile = 26;
	public const int IF_downloadSavefile = 27;
	public const int IF_getVersion = 28;
	public const int IF_getUacd = 29;

}
