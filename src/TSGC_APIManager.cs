/*
 * Unity-side wrapper over one Java plugin object for the game center service on Android.
 * initialize must run first: it fetches the plugin instance into ajObj and creates responseDic,
 * and every other method uses one or both, so any earlier call throws NullReferenceException.
 * Request methods that take an action store it in responseDic under the matching TSGC_Packet IF_
 * id, then call the Java method of the same name. The action is only stored here, never invoked.
 * The remaining methods call the plugin directly and either return its result or nothing.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TSGC_APIManager {
	private const string LOG_TAG = "UnitySample.TSGC_APIManager";
	
	/// <summary>
	/// Values for initialize's gcServer argument, which is forwarded to the plugin unchanged.
	/// </summary>
	public const int GAMECENTER_DEV = 1;		// 개발서버
	public const int GAMECENTER_REAL = 2;		// 리얼서버

	/// <summary>
	/// These match Android's Activity.RESULT_OK (-1) and RESULT_CANCELED (0).
	/// </summary>
	public const int ACTIVITY_RESULT_OK = -1;
	public const int ACTIVITY_RESULT_CANCEL = 0;

	// Action
	public const string ACTIVITY_REQ_invokeGallery = "invokeGallery";
	/// <summary>
	/// Both ACTIVITY_REQ_ values are used as Java method names by invokeGallery and
	/// invokeTstoreJoinPage, so changing either string changes which plugin method is called.
	/// </summary>
	public const string ACTIVITY_REQ_invokeTstoreJoinPage = "invokeTstoreJoinPage";

	/// <summary>
	/// RESULT_OK and RESULT_GAME_CENTER_NOT_INSTALLED reuse -1 and 0 from the ACTIVITY_RESULT_
	/// pair, so a bare int can't be mapped to a group without knowing which call produced it.
	/// </summary>
	public const int RESULT_OK = -1;
	public const int RESULT_GAME_CENTER_NOT_INSTALLED = 0;
	public const int RESULT_GAME_CENTER_IS_UPGRADING = 1;
	public const int RESULT_TSTORE_NOT_INSTALLED = 2;

	/// <summary>
	/// Modes are strings, not ints, because they go unchanged as the string mode argument of the
	/// six-parameter setPoint.
	/// </summary>
	public const string SET_POINT_MODE_A = "1";			// 점수만 저장 
	public const string SET_POINT_MODE_B = "2";			// 최고 스코어만 저장 (최고 스코어보다 높은 스코어일 경우만 저장) 
	public const string SET_POINT_MODE_C = "3";			// displayPoint 만 전송 (점수값은 이전값) 

	// dictionary	userResponse를 callback할 함수를 등록하는 dictionary
	//					hashCode를 parameter로 전달한다.
	public static Dictionary<int, System.Action< int, string, string, string>> responseDic;

	/// <summary>
	/// Assigned only in initialize. Every plugin call in this class goes through this one instance.
	/// </summary>
	public static AndroidJavaObject ajObj = null;

	/* ------------------------------------------------------------------------------------ *
	 *------------------------------------------------------------------------------------- *
	 *  GameCenter API List																	*
	 *																						*
	 * ------------------------------------------------------------------------------------ *
	 * ------------------------------------------------------------------------------------ */
	public static void initialize(string receiverClass, string GCID, int gcServer) {
		// AndroidJavaClass needs the Android Java runtime, so this path works only in an Android
		// player build.
		AndroidJavaClass unity_class 	= new AndroidJavaClass("com.skt.gamecenter.unity.TSGC_UnityPlugin");
		// The static instance method returns the plugin's shared object, which all later calls
		// use.
		ajObj = unity_class.CallStatic<AndroidJavaObject>("instance");

		
		// Recreated on each initialize, so calling initialize again drops every action registered
		// before it. If either line above throws, this line is skipped and responseDic keeps its
		// earlier value, which may be null.
		responseDic = new Dictionary<int, Action<int, string, string, string>> ();

		// 초기화 요청
		ajObj.Call("initialize", receiverClass, GCID, gcServer);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 게임센터 실행
	 * ------------------------------------------------------------------------------------ */
	public static int invokeGameCenter() 
	{
		// Returns the plugin's int unchanged, with no mapping to the RESULT_ constants done here.
		return ajObj.Call<int>("invokeGameCenter");
	}

	/* ------------------------------------------------------------------------------------ *
	 * T스토어 설치여부 조회
	 * ------------------------------------------------------------------------------------ */
	public static int checkInstalledTstorePackage()
	{
		// The caller gets the raw Java int and must interpret it itself.
		return ajObj.Call<int>("checkInstalledTstorePackage");
	}

	/* ------------------------------------------------------------------------------------ *
	 * T스토어 다운로드 URL 이동
	 * ------------------------------------------------------------------------------------ */
	public static void invokeTstoreDownload()
	{
		// No result is returned and no action is registered, so the caller learns nothing of the
		// outcome.
		ajObj.Call("invokeTstoreDownload");
	}

	/* ------------------------------------------------------------------------------------ *
	 * 게임센터 다운로드 URL 이동
	 * ------------------------------------------------------------------------------------ */
	public static void invokeGameCenterDownload() {
		ajObj.Call("invokeGameCenterDownload");
	}

	/* ------------------------------------------------------------------------------------ *
	 * T store 회원가입 페이지 이동
	 * ------------------------------------------------------------------------------------ */
	public static void invokeTstoreJoinPage() 
	{ 
		// The constant's value is the Java method name, identical to this C# method's name.
		ajObj.Call(ACTIVITY_REQ_invokeTstoreJoinPage); 
	}

	/* ------------------------------------------------------------------------------------ *
	 * Gallery 실행
	 * ------------------------------------------------------------------------------------ */
	public static void invokeGallery() 
	{ 
		ajObj.Call(ACTIVITY_REQ_invokeGallery);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 계정인증
	 * ------------------------------------------------------------------------------------ */
	public static void authTstore(System.Action< int, string, string, string> act) {
		// The action is stored before the Java call, so it is already in place when the call
		// returns. A second authTstore before a reply overwrites the first action.
		responseDic[TSGC_Packet.IF_authTstore] = act;
		ajObj.Call ("authTstore");
	}

	/* ------------------------------------------------------------------------------------ *
	 * 나의 정보 조회
	 * ------------------------------------------------------------------------------------ */
	public static void getUserInfo(System.Action< int, string, string, string> act) {
		// Only the action slot is set here, and the Java call returns nothing to C#.
		responseDic[TSGC_Packet.IF_getUserInfo] = act;
		ajObj.Call ("getUserInfo");
	}

	/* ------------------------------------------------------------------------------------ *
	 * 사용자 정보 설정
	 * ------------------------------------------------------------------------------------ */
	public static void setUserInfo(string name, string nickName, 
									System.Action <int, string, string, string> act) {
		// Unity resolves the Java method by name and argument types, so name and nickName must
		// keep this order to match the plugin's signature.
		responseDic[TSGC_Packet.IF_setUserInfo] = act;
		ajObj.Call ("setUserInfo", name, nickName);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 게임 메시지 수신 설정
	 * ------------------------------------------------------------------------------------ */
	public static void enableReceiveGameMessage(string GCID, System.Action <int, string, string, string> act) {
		// Enable and disable use separate slots, 7 and 8, so actions for both can be held at the
		// same time.
		responseDic [TSGC_Packet.IF_enableReceiveGameMessage] = act;
		ajObj.Call ("enableReceiveGameMessage", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 게임 메시지 수신 거부 설정
	 * ------------------------------------------------------------------------------------ */
	public static void disableReceiveGameMessage(string GCID, System.Action <int, string, string, string> act) {
		responseDic [TSGC_Packet.IF_disableReceiveGameMessage] = act;
		ajObj.Call ("disableReceiveGameMessage", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 게임 연동 설정
	 * ------------------------------------------------------------------------------------ */
	public static void enableGameCenterConnection(string GCID, System.Action <int, string, string, string> act) {
		responseDic[TSGC_Packet.IF_enableGameCenterConnection] = act;
		ajObj.Call ("enableGameCenterConnection", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 게임 연동 거부 설정
	 * ------------------------------------------------------------------------------------ */
	public static void disableGameCenterConnection(string GCID, System.Action < int, string, string, string> act) {
		// Slots 11 and 12 are separate, as with the message pair, so enabling and disabling don't
		// overwrite each other's action.
		responseDic[TSGC_Packet.IF_disableGameCenterConnection] = act;
		ajObj.Call ("disableGameCenterConnection", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 업적 목록 조회
	 * ------------------------------------------------------------------------------------ */
	public static void getAchievementList(string GCID, System.Action< int, string, string, string> act) {
		responseDic[TSGC_Packet.IF_getAchievementList] = act;
		ajObj.Call ("getAchievementList", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 업적 목록 설정
	 * ------------------------------------------------------------------------------------ */
	public static void setAchievement(string achievementId, string achievementPoint, System.Action<int, string, string, string> act) {
		// achievementPoint is a string, so any numeric formatting must be done by the caller.
		responseDic[TSGC_Packet.IF_setAchievement] = act;
		ajObj.Call ("setAchievement", achievementId, achievementPoint);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 랭킹 목록 조회
	 * ------------------------------------------------------------------------------------ */
	public static void getRankList(string GCID, System.Action < int, string, string, string> act) {
		// Uses IF_getRankList (24). The phonebook ranking has its own slot, 13, so the two don't
		// collide.
		responseDic[TSGC_Packet.IF_getRankList] = act;
		ajObj.Call ("getRankList", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 랭킹 점수 설정
	 * ------------------------------------------------------------------------------------ */
	public static void setPoint(string GCID, string leaderboardId, string point, string displayPoint, System.Action< int, string, string, string> act) {
		// Both setPoint overloads write the same IF_setPoint slot, so a call to either replaces an
		// action left by the other.
		responseDic[TSGC_Packet.IF_setPoint] = act;
		ajObj.Call ("setPoint", GCID, leaderboardId, point, displayPoint);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 랭킹 점수 설정 (v. 6.10) 
	 * ------------------------------------------------------------------------------------ */
	public static void setPoint(string GCID, string leaderboardId, string point, string displayPoint, 
								string mode, System.Action< int, string, string, string> act) 
	{
		responseDic[TSGC_Packet.IF_setPoint] = act;
		// Adds mode as a fifth Java argument, which matches a different Java signature than the
		// four-argument call above. Pass one of the SET_POINT_MODE_ strings.
		ajObj.Call("setPoint", GCID, leaderboardId, point, displayPoint, mode);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 저장데이터 업로드
	 * ------------------------------------------------------------------------------------ */
	public static void uploadSavefile(string GCID, string base64Str, 
										System.Action < int, string, string, string> act) {
		// The save data travels as one Base64 string, so binary content must be encoded by the
		// caller before this call.
		responseDic[TSGC_Packet.IF_uploadSavefile] = act;
		ajObj.Call ("uploadSavefile", GCID, base64Str);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 저장데이터 다운로드
	 * ------------------------------------------------------------------------------------ */
	public static void downloadSavefile(string GCID, System.Action < int, string, string, string> act) {
		// The downloaded data is not returned here. Only the action is stored.
		responseDic[TSGC_Packet.IF_downloadSavefile] = act;
		ajObj.Call ("downloadSavefile", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 연락처친구 랭킹조회
	 * ------------------------------------------------------------------------------------ */
	public static void getPhonebookFriendRankList(string GCID, System.Action < int, string, string, string> act) {
		responseDic[TSGC_Packet.IF_getPhonebookFriendRankList] = act;
		ajObj.Call ("getPhonebookFriendRankList", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 연락처친구 초대자목록 조회
	 * ------------------------------------------------------------------------------------ */
	public static void getPhonebookFriendInviteList(string GCID, System.Action < int, string, string, string> act) {
		responseDic[TSGC_Packet.IF_getPhonebookFriendInviteList] = act;
		ajObj.Call ("getPhonebookFriendInviteList", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 연락처친구 게임메시지발송
	 * ------------------------------------------------------------------------------------ */
	public static void sendGameMessageToPbFriend(string GCID, string friendId, string msg, 
												string friendMdn, string linkYN, 
												System.Action < int, string,  string, string> act) {
		// All five fields are strings forwarded without checks, in this exact order, including
		// linkYN.
		responseDic[TSGC_Packet.IF_sendGameMessageToPbFriend] = act;
		ajObj.Call ("sendGameMessageToPbFriend", GCID, friendId, msg, friendMdn, linkYN);
	 }

	/* ------------------------------------------------------------------------------------ *
	 * 연락처친구 초대메시지발송
	 * ------------------------------------------------------------------------------------ */
	public static void sendInviteMessageToPbFriend(string GCID, string friendId, string friendMdn, 
													System.Action < int, string,  string, string> act) {
		// Three string arguments. Unlike the game message, there is no message text or linkYN.
		responseDic[TSGC_Packet.IF_sendInviteMessageToPbFriend] = act;
		ajObj.Call ("sendInviteMessageToPbFriend", GCID ,friendId, friendMdn);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 공용프로필이미지 목록 조회
	 * ------------------------------------------------------------------------------------ */
	public static void getCommonImageList(System.Action < int, string, string, string> act) {
		// No arguments go to Java beyond the method name.
		responseDic[TSGC_Packet.IF_getCommonImageList] = act;
		ajObj.Call("getCommonImageList");
	}

	/* ------------------------------------------------------------------------------------ *
	 * 공용프로필이미지 설정
	 * ------------------------------------------------------------------------------------ */
	public static void setCommonProfileImage(string imageType, string imageId, 
											System.Action < int, string, string, string> act) {
		// Stored under IF_setCommonProfileimage, whose casing differs from this method's name. The
		// Java call uses the camel-case method name.
		responseDic[TSGC_Packet.IF_setCommonProfileimage] = act;
		ajObj.Call("setCommonProfileImage", imageType, imageId);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 갤러리프로필이미지 설정
	 * ------------------------------------------------------------------------------------ */
	public static void setGalleryProfileImage(string base64Str, 
												System.Action < int, string, string, string> act) {
		// Takes the image as a Base64 string, the same way uploadSavefile takes save data.
		responseDic[TSGC_Packet.IF_setGalleryProfileimage] = act;
		ajObj.Call("setGalleryProfileImage", base64Str);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 갤러리이미지 조회
	 * ------------------------------------------------------------------------------------ */
	public static string getSelectedGalleryImage(string path){
		// Unlike the profile-image calls, this returns the plugin's string directly and registers
		// no action.
		return ajObj.Call<string>("getSelectedGalleryImage", path);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 저장데이터 다운로드 파일경로 (테스트용)
	 * ------------------------------------------------------------------------------------ */
	public static void getDownLoadFile(string GCID) {
		// No action and no return, so any outcome stays on the Java side.
		ajObj.Call("getDownLoadFile", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 응답 데이터 조회
	 * ------------------------------------------------------------------------------------ */
	public static AndroidJavaObject getResponseData(int ifId) {
		// Returns a Java object for the given IF_ id. Read its fields with getResponseValue.
		return ajObj.Call<AndroidJavaObject>("getResponseData", ifId);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 응답 데이터 조회
	 * ------------------------------------------------------------------------------------ */
	public static string getResponseValue(string field, AndroidJavaObject obj) {
		// Calls the passed object, not ajObj, so obj must be non-null, such as one returned by
		// getResponseData. A null obj throws NullReferenceException.
		return obj.Call<string>("getResponseValue", field);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 브로드캐스팅 리시버 등록
	 * ------------------------------------------------------------------------------------ */
	public static void registerBroadcastReceiver(string GCID) {
		// Pair with unRegisterBroadcastReceiver. The GCID is needed only on registration.
		ajObj.Call("registerBroadcastReceiver", GCID);
	}

	/* ------------------------------------------------------------------------------------ *
	 * 브로드캐스팅 리시버 해제
	 * ------------------------------------------------------------------------------------ */
	public static void unRegisterBroadcastReceiver() {
		ajObj.Call("unRegisterBroadcastReceiver");
	}

	/* ------------------------------------------------------------------------------------ *
	 * 토스트 메시지
	 * ------------------------------------------------------------------------------------ */
	public static void showToast(string msg) {
		// The text is passed to the plugin unchanged.
		ajObj.Call("showToast", msg);
	}
}
