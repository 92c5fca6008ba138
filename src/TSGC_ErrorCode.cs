/*
 * Table of result codes and their message texts for the game center service, grouped as server
 * codes, client library codes, and input, network, parsing and HTTP status codes. Every value is a
 * string, and each _CODE constant is paired with a _MSG or _MESG constant sharing its prefix.
 * Codes are compared as text, so leading zeros count: "0000" and "0101" are not equal to "0" or
 * "101".
 */
using UnityEngine;

public class TSGC_ErrorCode 
{
	private const string LOG_TAG = "UnitySample.TSGC_ErrorCode";

	/* ------------------------------------------------------------------------------------ *
	 *------------------------------------------------------------------------------------- *
	 *  Error Code & Error Message															*
	 *																						*
	 * ------------------------------------------------------------------------------------ *
	 * ------------------------------------------------------------------------------------ */
	public const string SUCCESS_CODE 	= "0000";
	/// <summary>
	/// Success is the four-digit "0000", while client library codes start at "1", so a success
	/// check must compare to SUCCESS_CODE exactly.
	/// </summary>
	public const string SUCCESS_MESG 	= "SUCCESS";

	/* ------------------------------------------------------------------------------------ *
	 *  Server Error
	 * ------------------------------------------------------------------------------------ */
	public const string ERR_SERVER_AUTH_FAIL_NEED_FIRST_LOGIN_CODE = "0101";
	/// <summary>
	/// Server codes are four-digit strings grouped by leading digit: 0 and 1 for auth, account and
	/// invitation state, 2 for request and system faults, and 3 for external connections.
	/// </summary>
	public const string ERR_SERVER_AUTH_FAIL_NEED_FIRST_LOGIN_MSG = "T store auth failed, need first login status";
	public const string ERR_SERVER_AUTH_FAIL_LOGOUT_CODE = "0102";
	public const string ERR_SERVER_AUTH_FAIL_LOGOUT_MSG = "T store auth failed, logout status";
	public const string ERR_SERVER_USER_NOTEXIST_CODE = "1000";
	public const string ERR_SERVER_USER_NOTEXIST_MSG = "not exist data";
	public const string ERR_SERVER_DUPLICATE_DATA_CODE = "1001";
	public const string ERR_SERVER_DUPLICATE_DATA_MSG = "exist duplicated data";
	public const string ERR_SERVER_DUPLICATE_NICK_NAME_CODE = "1003";
	public const string ERR_SERVER_DUPLICATE_NICK_NAME_MSG 	= "NickName ID Duplicate.";
	public const string ERR_SERVER_TOKEN_VERIFY_FAIL_CODE	= "1005";
	public const string ERR_SERVER_TOKEN_VERIFY_FAIL_MSG	= "invalied token";
	public const string ERR_SERVER_ALREADY_INVITE_CODE		= "1006";
	public const string ERR_SERVER_ALREADY_INVITE_MESG 		= "Already Invite user";
	public const string ERR_SERVER_EXIST_INVITATION_HISTORY_CODE	= "1007";
	public const string ERR_SERVER_EXIST_INVITATION_HISTORY_MESG	= "exist invitation history";
	public const string ERR_SERVER_INVALID_NICKNAME_FORMAT_CODE	= "1009"; // optional
	public const string ERR_SERVER_INVALID_NICKNAME_FORMAT_MESG	= "Invalid Nickname Format"; // optional
	public const string ERR_SERVER_SET_REJECT_INVITATION_USER_CODE	= "1010";
	public const string ERR_SERVER_SET_REJECT_INVITATION_USER_MESG	= "set reject invitation user";
	public const string ERR_SERVER_CAN_NOT_INVITE_USER_CODE		= "1011";
	public const string ERR_SERVER_CAN_NOT_INVITE_USER_MESG		= "can not invite user";
	public const string ERR_SERVER_SET_REJECT_MESSAGE_USER_CODE	= "1012";
	public const string ERR_SERVER_SET_REJECT_MESSAGE_USER_MESG	= "set reject receive message user";
	public const string ERR_SERVER_CAN_NOT_SEND_MESSAGE_USER_CODE	= "1013";
	public const string ERR_SERVER_CAN_NOT_SEND_MESSAGE_USER_MESG	= "can not send message user";
	public const string ERR_SERVER_LOGOUT_USER_CODE		= "1014";
	public const string ERR_SERVER_LOGOUT_USER_MESG		= "logouted user";
	public const string ERR_SERVER_AUTH_FAIL_NO_TSTORE_MEMBER_CODE	= "1100";
	public const string ERR_SERVER_AUTH_FAIL_NO_TSTORE_MEMBER_MSG	= "no Strore Member";
	public const string ERR_SERVER_PARAMETER_ERR_CODE	= "2000";
	public const string ERR_SERVER_PARAMETER_ERR_MESG	= "Parameter Invalid.";
	public const string ERR_SERVER_RESPONSE_DELAY_CODE	= "2001";
	public const string ERR_SERVER_RESPONSE_DELAY_MSG	= "Response Delay.";
	public const string ERR_SERVER_SYSTEM_ERR_CODE	= "2002";
	public const string ERR_SERVER_SYSTEM_ERR_MSG	= "System Failure.";
	public const string ERR_SERVER_INTERNAL_SYSTEM_ERR_CODE	= "2003";
	public const string ERR_SERVER_INTERNAL_SYSTEM_ERR_MSG	= "Internal System Error.";
	public const string ERR_SERVER_MUST_CONNECT_BY_SSL_PORT_ERR_CODE	= "2004";
	public const string ERR_SERVER_MUST_CONNECT_BY_SSL_PORT_ERR_MSG	= "must connect by SSL port";
	public const string ERR_SERVER_CONNECT_DATABASE_ERR_CODE	= "2005";
	public const string ERR_SERVER_CONNECT_DATABASE_ERR_MSG	= "connect database is failed";
	public const string ERR_SERVER_CONNECT_IDP_ERR_CODE	= "3000";
	public const string ERR_SERVER_CONNECT_IDP_ERR_MSG	= "connect IDP is failed";
	public const string ERR_SERVER_SEND_SMS_ERR_CODE	= "3003";
	public const string ERR_SERVER_SEND_SMS_ERR_MSG	= "send SMS is failed";
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_CODE	= "3100";
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_MSG	= "connect T store is failed";
	/// <summary>
	/// 3106, 3112 and 3120 refine the general 3100 T store connection failure, and each message
	/// extends the 3100 text with a reason.
	/// </summary>
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_NOT_SUPPORTED_DEVICE_CODE	= "3106";
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_NOT_SUPPORTED_DEVICE_MESG	= "connect T store is failed - not supported device";
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_TEMPORARY_JOINED_CODE	= "3112";
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_TEMPORARY_JOINED_MESG= "connect T store is failed - temporary joined user";
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_ALREADY_JOINED_CODE	= "3120";
	public const string ERR_SERVER_CONNECT_TSTORE_ERR_ALREADY_JOINED_MESG	= "connect T store is failed - already joined user";
	public const string ERR_SERVER_UNKNOWN_CODE 		= "9999";				// Server 상의 알려지지 않은 JSON Message가 있을 경우, Client로 전달되는 UNKNOWN ERROR
	/// <summary>
	/// ERR_SERVER_UNKNOWN_CODE equals ERR_UNKNOWN_CODE below, both "9999" with the same message, so
	/// the value alone can't tell a server unknown from a client unknown.
	/// </summary>
	public const string ERR_SERVER_UNKNOWN_MSG 			= "UNKNOWN ERROR";

	/* ------------------------------------------------------------------------------------ *
	 * Client 에러
	 * ------------------------------------------------------------------------------------ */

	public const string ERR_LIB_NOT_LOADED_CODE			= "1";
	/// <summary>
	/// Client library codes "1" to "6" are single digits, so they can't collide with the four-digit
	/// server codes.
	/// </summary>
	public const string ERR_LIB_NOT_LOADED_MESG			= "GameCenter Library Is Not Loaded.";
	public const string ERR_LIB_NOT_INIT_CODE			= "2";
	public const string ERR_LIB_NOT_INIT_MESG			= "GameCenter Is Not Initialzed.";
	public const string ERR_LIB_LOAD_FAILED_CODE		= "3";
	public const string ERR_LIB_LOAD_FAILED_MESG		= "Library Load Failed.";
	public const string ERR_INVALID_OBJECT_CODE			= "4";
	public const string ERR_INVALID_OBJECT_MESG			= "Object Is Null.";
	public const string ERR_PHONEBOOK_NO_DATA_CODE		= "5";
	public const string ERR_PHONEBOOK_NO_DATA_MESG		= "Phonebook Is No Data.";
	public const string ERR_SAVEDATA_EXCEED_CAPACITY_CODE = "6";
	public const string ERR_SAVEDATA_EXCEED_CAPACITY_MESG = "SaveData exceeded capacity.";
	/// <summary>
	/// The two CYWorld codes, 3002 and 3005, use the four-digit form and fall between server codes
	/// 3000 and 3003 without matching any of them.
	/// </summary>
	public const string ERR_CYWORLD_CONNECT_FAIL_CODE		= "3002";
	public const string ERR_CYWORLD_CONNECT_FAIL_MESG		= "CYWorld Coonnect Fail.";
	public const string ERR_CYWORLD_SEND_INVITE_FAIL_CODE = "3005";
	public const string ERR_CYWORLD_SEND_INVITE_FAIL_MESG = "CYWorld invite Fail.";
	public const string ERR_UNKNOWN_CODE			= "9999";				// Client에서 알려지지 않은 에러 코드가 넘어 올 경우, UNKNOWN ERROR
	public const string ERR_UNKNOWN_MESG			= "UNKNOWN ERROR";

	// Input 파라메터 확인 - GC_ERROR 로 인해 나는 Output 값.
	public const string ERR_INVALID_SVR_URL_PARAM_CODE	= "4000"; // Application 에서 Lib에 서버 Url 을	전달해줘야 하는데 NULL값이면  
	/// <summary>
	/// 4000 opens the 4xxx input and network range, and the 5xxx codes below cover parsing, and
	/// none of them overlap a server code.
	/// </summary>
	public const string ERR_INVALID_SVR_URL_PARAM_MESG	= "Invalid Server Url Parameter.";

	// Network 연결 확인: curl, libxml 안에서 일어나는 error
	public const string ERR_NETWORK_IO_CODE 			= "4001";
	/// <summary>
	/// 4001 to 4003 split network failures into IO, timeout and general errors.
	/// </summary>
	public const string ERR_NETWORK_IO_MESG 			= "Network IO Error.";
	public const string ERR_TIMEOUT_CODE				= "4002";
	public const string ERR_TIMEOUT_MESG				= "Connection Timeout" ;
	public const string ERR_NETWORK_CODE				= "4003";
	public const string ERR_NETWORK_MESG				= "Network Error.";
	/// <summary>
	/// 5000 to 5004 describe failures while checking or parsing the XML response, from a
	/// method-name mismatch to a bad file number.
	/// </summary>
	public const string ERR_PARSING_METHOD_DISMATCH_CODE	= "5000";
	public const string ERR_PARSING_METHOD_DISMATCH_MESG	= "Received method name is dismatching error with request method name." ;
	public const string ERR_PARSING_NODE_NOT_EXIST_CODE	= "5001";
	public const string ERR_PARSING_NODE_NOT_EXIST_MESG	= "Essential node or Data for ResultStatus is not exist.";
	public const string ERR_PARSING_UNESSENTIAL_NODE_CODE	= "5002";
	public const string ERR_PARSING_UNESSENTIAL_NODE_MESG	= "Undefined node is exist Or defined node is not exist." ;
	public const string ERR_PARSING_INTERNAL_CODE			= "5003";
	public const string ERR_PARSING_INTERNAL_MESG			= "XML Parsing Failed.";
	public const string ERR_PARSING_INTERNAL_IO_CODE		= "5004";
	public const string ERR_PARSING_INTERNAL_IO_MESG		= "XML Bad File Number.";

	// HTTP Status Code
	public const string ERR_HTTP_UNAUTHORIZED_CODE			= "401";
	/// <summary>
	/// HTTP codes are three-digit strings equal to the standard status numbers 401, 404 and 500, so
	/// they can't match any four-digit code here.
	/// </summary>
	public const string ERR_HTTP_UNAUTHORIZED_MESG			= "UNAUTHORIZED";
	public const string ERR_HTTP_NOT_FOUND_CODE				= "404";
	public const string ERR_HTTP_NOT_FOUND_MESG				= "NOT FOUND";
	public const string ERR_HTTP_INTERNAL_SERVER_ERROR_CODE	= "500";
	public const string ERR_HTTP_INTERNAL_SERVER_ERROR_MESG	= "INTERNAL SERVER ERROR";
}
