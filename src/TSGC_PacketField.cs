/*
 * Holds only string constants, grouped by the comment headings into request keys (IF_F_REQ_) and
 * response keys (IF_F_RES_). Being const, each value is compiled into the code that uses it, so a
 * changed value only takes effect where callers are rebuilt. Several names share one value, so a
 * field cannot be traced back to a single constant by its value.
 */
using UnityEngine;

public class TSGC_PacketField {
	const string LOG_TAG = "UnitySample.TSGC_PacketField";
	
	/// <summary>
	/// "image" is also the value of IF_F_RES_LIST_IMAGE, so both names stand for the same field.
	/// </summary>
	public const string IF_F_RES_MESSAGE = "message";
	public const string IF_F_RES_RETURNVALUE = "returnValue";
	public const string IF_F_RES_IMAGE_LIST = "image";
	
	//Common
	public const string IF_F_REQ_MDN = "mdn";
	public const string IF_F_REQ_UACD = "uacd";
	public const string IF_F_REQ_LOG_KEY = "logKey";
	public const string IF_F_REQ_DPI = "dpi";
	/// <summary>
	/// "token" and "gcid" are also response values, as IF_F_RES_USER_TOKEN and IF_F_RES_GAME_GCID.
	/// </summary>
	public const string IF_F_REQ_TOKEN = "token";
	public const string IF_F_REQ_GCID = "gcid";
	
	//On Init Sdk
	public const string IF_F_REQ_USER_KEY = "userKey";
	
	//setUserInfo
	public const string IF_F_REQ_USER_NAME = "name";
	/// <summary>
	/// These user keys, like name, nation, sex, birthday, comment and the image keys, are spelled
	/// the same as the matching IF_F_RES_USER_ values, so request and response fields line up.
	/// </summary>
	public const string IF_F_REQ_USER_NICK_NAME = "nickname";
	public const string IF_F_REQ_USER_IMAGE_TYPE = "imageType";
	public const string IF_F_REQ_USER_IMAGE_ID = "imageId";
	public const string IF_F_REQ_USER_IMAGE_URL = "imageUrl";
	public const string IF_F_REQ_USER_NATION = "nation";
	public const string IF_F_REQ_USER_SEX = "sex";
	public const string IF_F_REQ_USER_BIRTHDAY = "birthday";
	public const string IF_F_REQ_USER_COMMENT = "comment";
	/// <summary>
	/// The request value here is "saveImage", while the matching response key
	/// IF_F_RES_USER_SAVE_ALBUME_IMAGE holds "imageUrl".
	/// </summary>
	public const string IF_F_REQ_USE_SAVE_ALBUME_IMAGE = "saveImage";

	//Social Services
	public const string IF_F_REQ_ORDER = "order";
	/// <summary>
	/// Same value as IF_F_REQ_RANK_MODE, so either name writes the same "mode" field.
	/// </summary>
	public const string IF_F_REQ_MODE = "mode";
	public const string IF_F_REQ_STATUS_YN = "statusYN";
	public const string IF_F_REQ_LIST_TYPE = "listType";
	public const string IF_F_REQ_MY_CYWORLD_ID = "myCyworldID";
	public const string IF_F_REQ_FRIEND_LIST = "friendList";
	public const string IF_F_REQ_TYPE = "type";
	public const string IF_F_REQ_RECOMMAND_GCID = "recommGcid";
	public const string IF_F_REQ_FRIEND_TYPE = "friendType";
	public const string IF_F_REQ_FRIEND_ID = "friendId";
	/// <summary>
	/// Same value as the error response key IF_F_RES_MSG.
	/// </summary>
	public const string IF_F_REQ_MSG = "msg";
	public const string IF_F_REQ_SENDER = "sender";
	public const string IF_F_REQ_FRIEND_MDN = "friendMdn";
	public const string IF_F_REQ_INCLUDE_LINK = "linkYN";
	
	//Achievement
	public const string IF_F_REQ_ACHIEVEMENT_ID = "achievementId";
	public const string IF_F_REQ_ACHIEVEMENT_POINT = "achievementPoint";
	
	//Leaderboard
	public const string IF_F_REQ_LEADERBOARD_ID = "leaderboardId";
	/// <summary>
	/// "point" also appears as IF_F_RES_FRIEND_POINT and IF_F_RES_USER_INFO_POINT.
	/// </summary>
	public const string IF_F_REQ_RANK_MODE = "mode";
	public const string IF_F_REQ_RANK_POINT = "point";
	public const string IF_F_REQ_RANK_DISPLAY_POINT = "displayPoint";
	
	//SaveData
	public const string IF_F_REQ_SAVE_DATA = "saveData";
	
	//Version
	public const string IF_F_REQ_VERSION_NAME = "versionName";
	/// <summary>
	/// Spelled the same as IF_F_RES_VERSION_NAME and IF_F_RES_VERSION_CODE.
	/// </summary>
	public const string IF_F_REQ_VERSION_CODE = "versionCode";
	
	//Update
	public const string IF_F_REQ_MODEL_NO = "modelNo";
	public const string IF_F_REQ_TELECOM = "telecom";
	
	//Response - Error
	public const string IF_F_RES_MOTHOD = "method";
	/// <summary>
	/// "code", "msg" and "count" sit beside "method" under the error heading; "msg" matches the
	/// request key IF_F_REQ_MSG.
	/// </summary>
	public const string IF_F_RES_CODE = "code";
	public const string IF_F_RES_MSG = "msg";
	public const string IF_F_RES_COUNT = "count";
	
	//Response - Default
	public const string IF_F_RES_USER_MBRNO = "mbrNo";
	public const string IF_F_RES_USER_DATE = "joinDate";
	public const string IF_F_RES_USER_TOKEN = "token";
	public const string IF_F_RES_USER_ACCOUNT_ID = "accountId";
	public const string IF_F_RES_USER_TSTORE_ID = "tstoreId";
	public const string IF_F_RES_USER_NICKNAME = "nickname";
	public const string IF_F_RES_USER_NAME = "name";
	public const string IF_F_RES_USER_NATION = "nation";
	public const string IF_F_RES_USER_SEX = "sex";
	public const string IF_F_RES_USER_BIRTHDAY = "birthday";
	public const string IF_F_RES_USER_IMAGE_ID = "imageId";
	public const string IF_F_RES_USER_IMAGE_TYPE = "imageType";
	public const string IF_F_RES_USER_IMAGE_URL = "imageUrl";
	public const string IF_F_RES_USER_COMMENT = "comment";
	public const string IF_F_RES_USER_MESSAGE_YN = "messageYN";
	public const string IF_F_RES_USER_MDN = "mdn";
	/// <summary>
	/// Same value as IF_F_RES_USER_IMAGE_URL, so both names read one field.
	/// </summary>
	public const string IF_F_RES_USER_SAVE_ALBUME_IMAGE = "imageUrl";
	
	/// <summary>
	/// "id", "name" and "imageUrl" repeat across the image, friend, game and achievement groups, so
	/// these keys are told apart only by the list they are read from.
	/// </summary>
	public const string IF_F_RES_DEFAULT_IMAGE_ID = "id";
	public const string IF_F_RES_DEFAULT_IMAGE_NAME = "name";
	public const string IF_F_RES_DEFAULT_IMAGE_URL = "url";
	
	public const string IF_F_RES_FRIEND_NAME = "name";
	public const string IF_F_RES_FRIEND_MDN = "mdn";
	public const string IF_F_RES_FRIEND_ID = "id";
	public const string IF_F_RES_FRIEND_CYWORLD_ID = "cyworldId";
	public const string IF_F_RES_FRIEND_IS_LINKAGE = "isLinkage";
	public const string IF_F_RES_FRIEND_IMAGE_URL = "imageUrl";
	public const string IF_F_RES_FRIEND_MESSAGE_YN = "messageYN";
	public const string IF_F_RES_FRIEND_INVITATION_YN = "invitationYN";
	public const string IF_F_RES_FRIEND_INVITED_YN = "invitedYN";
	public const string IF_F_RES_FRIEND_POINT = "point";
	public const string IF_F_RES_FRIEND_RANK = "ranking";
	public const string IF_F_RES_FRIEND_IS_MINE = "isMine";
	
	/// <summary>
	/// "imageUrl" here is also the value of IF_F_RES_GAME_PREVIEW_IMAGE_URL.
	/// </summary>
	public const string IF_F_RES_GAME_ID = "id";
	public const string IF_F_RES_GAME_NAME = "name";
	public const string IF_F_RES_GAME_IMAGE_URL = "imageUrl";
	public const string IF_F_RES_GAME_IMAGE_ORG_URL = "orgUrl";
	public const string IF_F_RES_GAME_AID = "aid";
	public const string IF_F_RES_GAME_PACKAGE_NAME = "packageName";
	public const string IF_F_RES_GAME_PRICE = "price";
	public const string IF_F_RES_GAME_RATING = "starRating";
	public const string IF_F_RES_GAME_RATING_PEOPLE = "starRatingPeople";
	public const string IF_F_RES_GAME_PURCHASE_STATUS = "purchaseStatus";
	public const string IF_F_RES_GAME_NEW_YN = "newYN";
	public const string IF_F_RES_GAME_AGE_USING_LEVEL = "ageUsingLevel";
	public const string IF_F_RES_GAME_GCID = "gcid";
	public const string IF_F_RES_GAME_MESSAGE_YN = "messageYN";
	public const string IF_F_RES_GAME_INVITATION_YN = "invitationYN";
	
	public const string IF_F_RES_GAME_SIZE = "gameSize";
	public const string IF_F_RES_GAME_DESC = "gameDesc";
	public const string IF_F_RES_GAME_PREVIEW_IMAGE_URL = "imageUrl";
	
	/// <summary>
	/// The "my" prefix keeps these values apart from the plain "nickname", "imageUrl", "point" and
	/// "ranking" keys in the user-info group.
	/// </summary>
	public const string IF_F_RES_MY_INFO_NICKNAME = "myNickname";
	public const string IF_F_RES_MY_INFO_IMAGE_URL = "myImageUrl";
	public const string IF_F_RES_MY_INFO_ACHIEVE_CURRENT_COUNT = "myCurrCount";
	public const string IF_F_RES_MY_INFO_ACHIEVE_TOTAL_COUNT = "myTotalCount";
	public const string IF_F_RES_MY_INFO_RANK_POINT = "myPoint";
	public const string IF_F_RES_MY_INFO_RANK_RANKING = "myRanking";
	
	public const string IF_F_RES_ACHIEVEMENT_ID = "id";
	public const string IF_F_RES_ACHIEVEMENT_NAME = "name";
	public const string IF_F_RES_ACHIEVEMENT_IMAGE_URL = "imageUrl";
	public const string IF_F_RES_ACHIEVEMENT_DATE = "date";
	/// <summary>
	/// Listed with the achievement keys although its name carries the USER prefix.
	/// </summary>
	public const string IF_F_RES_USER_COUNT = "userCount";
	
	public const string IF_F_RES_USER_INFO_IMAGE_URL = "imageUrl";
	public const string IF_F_RES_USER_INFO_NICK_NAME = "nickname";
	public const string IF_F_RES_USER_INFO_POINT = "point";
	public const string IF_F_RES_USER_INFO_RANKING = "ranking";

	/// <summary>
	/// The save-data request key is "saveData", while responses use these two separate keys.
	/// </summary>
	public const string IF_F_RES_SAVE_DATA_URL = "saveUrl";
	public const string IF_F_RES_SAVE_DATA_DATE = "saveDate";
	
	/// <summary>
	/// Same values as the request keys IF_F_REQ_VERSION_NAME and IF_F_REQ_VERSION_CODE.
	/// </summary>
	public const string IF_F_RES_VERSION_NAME = "versionName";
	public const string IF_F_RES_VERSION_CODE = "versionCode";
	public const string IF_F_RES_UPGRADE_FLAG = "upgradeFlag";
	
	/// <summary>
	/// Differs from the request key "uacd" only by case, and C# string equality is case-sensitive,
	/// so the two never match each other.
	/// </summary>
	public const string IF_F_RES_UACD = "UACD";
	
	/// <summary>
	/// "image" repeats IF_F_RES_IMAGE_LIST.
	/// </summary>
	public const string IF_F_RES_LIST_IMAGE = "image";
	public const string IF_F_RES_LIST_FRIEND = "friend";
	public const string IF_F_RES_LIST_GAME = "game";
	public const string IF_F_RES_LIST_MY_INFO = "myInfo";
	public const string IF_F_RES_LIST_ACHIEVEMENT = "achievement";
	public const string IF_F_RES_LIST_USER_INFO = "userInfo";
	public const string IF_F_RES_LIST_GAME_PREVIEW = "gamePreview";
}
