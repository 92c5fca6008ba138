/*
 * Takes CRLF-separated result strings and turns them into toasts, updates to GlobalData._GData,
 * steps of the login screen, or an app exit. onResponseData first gives a result to a one-shot
 * callback stored in TSGC_APIManager.responseDic under its request index. Only when that entry is
 * null does it parse the XML body itself and switch on the index. Several cases send the next
 * request, so a successful sign-in runs index 0 (authorisation), then 1 (user info), then 13
 * (friend ranking list), then 14 (invite list), and 14 moves the login screen to its next state.
 */
using UnityEngine; 
using System; 
using System.Text.RegularExpressions;
using System.Xml; 
using RenbeTra.NetworkLib; 

public class TSGC_Event : MonoBehaviour { 
	private const string LOG_TAG = "TSGC_Event : "; 
	/// <summary>
	/// XPath of the node that holds the payload fields in every XML response body.
	/// </summary>
	private const string RETURN_VALUE = "/message/returnValue"; 
	private const string DELIM = "\r\n"; 
	protected static int m_test_count;
	public static string downloadURL = null;
	
	void Awake() { 
		// Renames the GameObject to the class name and keeps it when scenes change, so one
		// receiver lives for the whole session.
		name = GetType().ToString(); 
		DontDestroyOnLoad(this); 
	}  
	 
	/// <summary>
	/// Expects four CRLF-separated fields: request index, result code, result message and XML body.
	/// </summary>
	public void onResponseData(string param) {
		
		string[] arr = Regex.Split(param, DELIM); 
		param = null;
		
		if (arr.Length < 4) { 
			TSGC_APIManager.showToast("예기치 못한 문제 발생. arr.Length = " + arr.Length);
			Application.Quit();
			return; 
		} 
		 
		// int.Parse runs before the try below, so an index that is not a number throws out of this
		// method.
		int reqIndex = int.Parse(arr[0]); 
		string resultCode = arr[1];
		string resultMsg = arr[2];
		
		if( TSGC_APIManager.responseDic[reqIndex]!=null )
		{
			// The callback gets all four fields and is removed afterwards, so each registration
			// handles exactly one response.
			TSGC_APIManager.responseDic[reqIndex](reqIndex, resultCode, resultMsg, arr[3]);
			TSGC_APIManager.responseDic.Remove(reqIndex);
		}
#region TSTORE_SDK_ORI_PROCESS
		else
		{
			try {
				XmlDocument doc_ori = new XmlDocument(); 
				// The body is parsed before the network error codes are checked. If the body is
				// not valid XML, the XmlException handler only logs it, and none of the 4000–4003
				// toasts appears.
				doc_ori.LoadXml(arr[3]);
		        arr = null;
				
				// Codes 4000 to 4003 are transport failures. They return before the switch, so no
				// request-specific handling or chaining happens.
				if (string.Compare(resultCode, "4000") == 0) {
					//ServerURL error 
					TSGC_APIManager.showToast("Invalid Server Url Parameter."); 
					return; 
				}
		        else if (string.Compare(resultCode, "4001") == 0) {
					//connection error 
					TSGC_APIManager.showToast("Network IO Error."); 
					return; 
				}
		        else if (string.Compare(resultCode, "4002") == 0) {
					// timeout error 
					TSGC_APIManager.showToast("Connection Timeout"); 
					return; 
				} 
		        else if (string.Compare(resultCode , "4003") == 0) { 
					TSGC_APIManager.showToast("Network Error."); 
					return; 
				} 
				
				switch (reqIndex) { 
		          	// Index 0 is the store sign-in. Success records the TSGC_TSAUTH status,
		          	// reports 0 to the login screen and requests user info, which continues the
		          	// chain at index 1.
		          	case 0 :
						if (string.Compare(resultCode, "0000") == 0) { //tstore인증 성공	 
							TSGC_APIManager.showToast("T store 인증 성공."); 
							GlobalData._GData.GStatus = RenbeTra.NetworkLib.Network.GSTATUS.TSGC_TSAUTH;

							if(GUI_Login_Logo_process.shared != null)
								GUI_Login_Logo_process.shared.do_result_authTstore(0); 

							TSGC_APIManager.getUserInfo(null); 
						}
		              	else if ((string.Compare(resultCode, "0101") == 0) || (string.Compare(resultCode, "0102") == 0)) { //TS 가입 안됨.
							if(GUI_Login_Logo_process.shared != null) {
								GUI_Login_Logo_process.shared.do_result_authTstore(2); 
								GUI_Login_Logo_process.shared.do_next_state();
							}
						}
		              	else if (string.Compare(resultCode, "1100") == 0) { //ID problem
							if(GUI_Login_Logo_process.shared != null) {
								GUI_Login_Logo_process.shared.do_result_authTstore(1); 
								GUI_Login_Logo_process.shared.do_next_state();
							}
						} 
		              	else { 
							Application.Quit(); 
						} 
						
						break;    
					
		          	// Index 1 loads the user profile into MyInfo and then requests the friend
		          	// ranking list (index 13).
		          	case 1 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("개인 정보 조회 성공"); 
							GlobalData._GData.GStatus = RenbeTra.NetworkLib.Network.GSTATUS.TSGC_USERINFO;
							XmlNode xnReturnValue = doc_ori.SelectSingleNode(RETURN_VALUE); 
							
				            // displayNode and getNodeValue index the node directly, so a missing
				            // element throws and lands in the catch (Exception) below. That stops
				            // the chain before any MyInfo field is written.
				            displayNode("name", xnReturnValue);
							displayNode("nickname", xnReturnValue); 
							displayNode("nation", xnReturnValue); 
							displayNode("sex", xnReturnValue); 
							displayNode("birthday", xnReturnValue); 
							displayNode("imageId", xnReturnValue); 
							displayNode("imageType", xnReturnValue); 
							displayNode("imageUrl", xnReturnValue); 
							displayNode("mdn", xnReturnValue); 
							displayNode("messageYN", xnReturnValue); 
							displayNode("accountId", xnReturnValue);
							
							GlobalData._GData.MyInfo.UserNickName = getNodeValue("nickname", xnReturnValue);
							GlobalData._GData.MyInfo.UserNation = getNodeValue("nation", xnReturnValue);
							
							GlobalData._GData.MyInfo.UserSex = getNodeValue("sex", xnReturnValue);
							GlobalData._GData.MyInfo.UserBirthday = getNodeValue("birthday", xnReturnValue);
							GlobalData._GData.MyInfo.UserImageID = getNodeValue("imageId", xnReturnValue);
							GlobalData._GData.MyInfo.UserImageType = getNodeValue("imageType", xnReturnValue); 
							GlobalData._GData.MyInfo.UserImageURL = getNodeValue("imageUrl", xnReturnValue); 
							GlobalData._GData.MyInfo.UserMDN = getNodeValue("mdn", xnReturnValue); 
							GlobalData._GData.MyInfo.UserMessageYN = getNodeValue("messageYN", xnReturnValue); 
							GlobalData._GData.MyInfo.UserAccountID = getNodeValue("accountId", xnReturnValue);
							
							TSGC_APIManager.getPhonebookFriendRankList(GUI_Login_Logo_process.GCID,null);
						} 
						else  {
							TSGC_APIManager.showToast("개인 정보 조회 실패. 게임이 종료됩니다."); 
							Application.Quit(); 
						} 
						
						break;     
		          	// Index 2 is a profile update. It reads the same fields as index 1 apart from
		          	// messageYN and does not send another request.
		          	case 2 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("개인 정보 수정 성공"); 
							XmlNode xnReturnValue = doc_ori.SelectSingleNode(RETURN_VALUE); 
							
							displayNode("name", xnReturnValue); 
							displayNode("nickname", xnReturnValue); 
							displayNode("nation", xnReturnValue); 
							displayNode("sex", xnReturnValue); 
							displayNode("birthday", xnReturnValue); 
							displayNode("imageId", xnReturnValue); 
							displayNode("imageType", xnReturnValue); 
							displayNode("imageUrl", xnReturnValue); 
							displayNode("mdn", xnReturnValue); 
							displayNode("accountId", xnReturnValue);
							
							GlobalData._GData.MyInfo.UserNickName = getNodeValue("nickname", xnReturnValue);
							GlobalData._GData.MyInfo.UserNation = getNodeValue("nation", xnReturnValue);
							
							GlobalData._GData.MyInfo.UserSex = getNodeValue("sex", xnReturnValue);
							GlobalData._GData.MyInfo.UserBirthday = getNodeValue("birthday", xnReturnValue);
							GlobalData._GData.MyInfo.UserImageID = getNodeValue("imageId", xnReturnValue);
							GlobalData._GData.MyInfo.UserImageType = getNodeValue("imageType", xnReturnValue); 
							GlobalData._GData.MyInfo.UserImageURL = getNodeValue("imageUrl", xnReturnValue); 
							GlobalData._GData.MyInfo.UserMDN = getNodeValue("mdn", xnReturnValue);
							GlobalData._GData.MyInfo.UserAccountID = getNodeValue("accountId", xnReturnValue);
						}
						else { 
							TSGC_APIManager.showToast("개인 정보 수정 실패"); 
						}	
						
						break;     
		          	// Index 4 (gallery image) and index 3 (default image) both store the returned
		          	// imageUrl and tell the profile screen to refresh.
		          	case 4 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("갤러리 이미지 설정 성공"); 
							XmlNode xnReturnValue = doc_ori.SelectSingleNode(RETURN_VALUE); 
							displayNode("imageUrl", xnReturnValue); 
							GlobalData._GData.MyInfo.UserImageURL = getNodeValue("imageUrl", xnReturnValue); 

							if(GUI_System_profile.shared != null)
								GUI_System_profile.shared.PofileModified();
						}
						else { 
							TSGC_APIManager.showToast("갤러리 이미지 설정 실패"); 
						} 
						
						break;       
		          	// Index 11 turns on the game-centre link; on success it runs sign-in again
		          	// from index 0.
		          	case 11 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast(" 게임센터 연동 설정 성공"); 
							TSGC_APIManager.authTstore(null); 
						} 
						else { 
							TSGC_APIManager.showToast("게임센터 연동 설정 실패"); 
						} 
						break;       
		          	// Index 12 removes the link, and success ends the app.
		          	case 12 :
						if (string.Compare(resultCode, "0000") == 0) {
							Application.Quit(); 
						}
						else {
							TSGC_APIManager.showToast("게임센터 연동 해제 실패");
						}
						break;
		          	// Indexes 22, 23, 26 and 27 do nothing for any result code; 24 and 25 only
		          	// show a toast.
		          	case 22 :
						if (string.Compare(resultCode, "0000") == 0) {
						}
						break;   
		          	case 24 :
						if (string.Compare(resultCode, "0000") == 0) 
						{ 
							TSGC_APIManager.showToast("랭킹 리스트 조회 성공");
						}
						else 
						{ 
							TSGC_APIManager.showToast("랭킹 리스트 조회 실패");
						}
						break;  
		          	case 27 :
						if (string.Compare(resultCode, "0000") == 0) {
						}
						break; 
		          	// Index 13 fills FriendRankList keyed by FriendID; a friend id seen before
		          	// replaces the earlier entry.
		          	case 13 :
						if (string.Compare(resultCode, "0000") == 0) { 
							XmlNode xnReturnValue = doc_ori.SelectSingleNode(RETURN_VALUE); 
							displayNode("count", xnReturnValue); 
							int start_time = System.Environment.TickCount & Int32.MaxValue; 
							int count = int.Parse(getNodeValue("count", xnReturnValue)); 
							if (count > 0) { 
								XmlNodeList nodelist = xnReturnValue.SelectNodes("friend"); 
								foreach (XmlNode n in nodelist) { 
									BuddyInfo tmp_info = new BuddyInfo();
									tmp_info.FriendName = getNodeValue("name", n);
									tmp_info.FriendMDN = getNodeValue("mdn", n);
									tmp_info.FriendID = getNodeValue("id", n);
									tmp_info.FriendImageURL = getNodeValue("imageUrl", n);
									tmp_info.FriendMessageYN = getNodeValue("messageYN", n);
									tmp_info.FriendIsMine = getNodeValue("isMine", n);
									GlobalData._GData.FriendRankList[tmp_info.FriendID] = tmp_info;
								} 
							}
							
							// Walks the whole list, including entries from earlier calls, and
							// loads each profile image through Utils.loadImage. That call returns
							// only after each download has finished.
							foreach (string key in GlobalData._GData.FriendRankList.Keys) { 
								GlobalData._GData.
								FriendRankList[key].FriendProfileImage = Utils.loadImage(GlobalData._GData.FriendRankList[key].FriendImageURL); 
							} 
							
							int end_time = System.Environment.TickCount & Int32.MaxValue; 
							TSGC_APIManager.showToast("폰북 친구 랭킹 리스트 조회 성공"); 
							//폰북 친구 초대리스트 조회 이동 
							TSGC_APIManager.getPhonebookFriendInviteList(GUI_Login_Logo_process.GCID, null); 
						} 
						else { 
							TSGC_APIManager.showToast("폰북 친구 랭킹 리스트 조회 실패"); 
						} 
						
						break;  
		          	// Index 14 fills FriendInviteList keyed by phone number (mdn) instead of
		          	// friend id.
		          	case 14 :
						if (string.Compare(resultCode, "0000") == 0) {   
							try { 
								XmlNode xnReturnValue = doc_ori.SelectSingleNode(RETURN_VALUE); 
								displayNode("count", xnReturnValue); 
								int start_time1 = System.Environment.TickCount & Int32.MaxValue; 
								int count1 = int.Parse(getNodeValue("count", xnReturnValue)); 
								if (count1 > 0) { 
									XmlNodeList nodelist = xnReturnValue.SelectNodes("friend"); 
									foreach (XmlNode n in nodelist) { 
										BuddyInfo tmp_info = new BuddyInfo();
										tmp_info.FriendName = getNodeValue("name", n);
										tmp_info.FriendMDN =  getNodeValue("mdn", n);
										tmp_info.FriendID = getNodeValue("id", n);
										tmp_info.FriendImageURL = getNodeValue("imageUrl", n);
										tmp_info.FriendInvitationYN = getNodeValue("invitationYN", n);
										tmp_info.FriendInvitedYN = getNodeValue("invitedYN", n);
										GlobalData._GData.FriendInviteList[tmp_info.FriendMDN] = tmp_info;
									} 
								} 
								
								int end_time1 = System.Environment.TickCount & Int32.MaxValue; 
								TSGC_APIManager.showToast("폰북 친구 초대리스트 조회 성공"); 
							} 
							catch { 
								TSGC_APIManager.showToast("폰북 친구 초대리스트 조회 중 실패"); 
							} 
							
							if(GUI_Login_Logo_process.shared != null)
								GUI_Login_Logo_process.shared.do_next_state(); 
						}
		          		else if (string.Compare(resultCode, "1000") == 0) { TSGC_APIManager.showToast("폰북 친구 초대 대상이 없습니다."); 
							if(GUI_Login_Logo_process.shared != null)
								GUI_Login_Logo_process.shared.do_next_state(); 
						}
		          		else { 
							TSGC_APIManager.showToast("폰북 친구 초대 대상 리스트 조회 실패."); 
							if(GUI_Login_Logo_process.shared != null)
								GUI_Login_Logo_process.shared.do_next_state();
						}
						break;   
		          	// Index 5 lists the default images and passes their urls and ids, in node
		          	// order, to the loader screen.
		          	case 5 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("기본 이미지 조회 성공"); 
							XmlNode xn_gallery = doc_ori.SelectSingleNode(RETURN_VALUE); 
							displayNode("count", xn_gallery); 
							displayNode("image", xn_gallery); 
							int image_count = int.Parse(xn_gallery["count"].InnerText); 
							// The arrays are sized from the count element; a count of 0 sends two
							// empty arrays to the loader.
							string[] save_url_string = new string[image_count]; 
							string[] save_id_string = new string[image_count]; 
							
							if (int.Parse(xn_gallery["count"].InnerText) > 0) { 
								int do_inner_index = 0; 
								XmlNodeList imagelist = xn_gallery.SelectNodes("image"); 
								foreach (XmlNode n in imagelist) { 
									save_url_string[do_inner_index] = n["url"].InnerText; 
									save_id_string[do_inner_index] = n["id"].InnerText; 
									do_inner_index++; 
									
									displayNode("id", n); 
									displayNode("name", n); 
									displayNode("url", n); 
								} 
							}

							if(GUI_System_load_default_img.shared != null)
								GUI_System_load_default_img.shared.LoadDefaultTexture(save_url_string, save_id_string);
						}
		          		else { 
							TSGC_APIManager.showToast("기본 이미지 조회 실패"); 
						} 
						break;    
		          	case 25 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("랭킹 등록 성공"); 
						} 
						else {  
						} 
						break;    
		          	case 23 :
						if (string.Compare(resultCode, "0000") == 0) {
						}
						break;   
		          	case 26 :
						if (string.Compare(resultCode, "0000") == 0) {
						}
						break;  
		          	// Index 16 is a game message send. Success reports 2 to TSCG_send.ResDele_int,
		          	// codes 1012, 1013 and 1014 report 3 without a toast, and any other failure
		          	// shows a toast with no callback.
		          	case 16 :
						if (string.Compare(resultCode, "0000") == 0) { 
							if(TSCG_send.ResDele_int != null)
								TSCG_send.ResDele_int(2); 
						}
		          		else { 
							bool disable_invite = true; 
							
		            		if (string.Compare(resultCode, "1012") == 0) { 
								disable_invite = false; 
				            } 
				            else if (string.Compare(resultCode, "1013") == 0) { 
								disable_invite = false; 
							} 
				            else if (string.Compare(resultCode, "1014") == 0) { 
								disable_invite = false; 
							}
							else {
								TSGC_APIManager.showToast("게임 메시지 전송 실패");
							}
							if(disable_invite == false){
								TSCG_send.ResDele_int(3); 
							}
						} 
						break;   
		          	// Index 17 is an invite. Success asks NeoInterface for the invite reward and
		          	// reports 2; 1006, 1007, 1010 and 1011 show a reason and report 5; any other
		          	// code reports 3.
		          	case 17 :
						if (string.Compare(resultCode, "0000") == 0) { 
							NeoInterface neo_interface = NeoInterface.Instance; 
							neo_interface.GDMSInviteRewardReq(GlobalData._GData.MyInfo, 1, 1 );
							
							if(TSCG_send.ResDele_int != null)
								TSCG_send.ResDele_int(2); 
						} 
						else if (string.Compare(resultCode, "1007") == 0) {
							TSGC_APIManager.showToast("초대한 이력이 있음"); 
							TSCG_send.ResDele_int(5);
						}
		          		else if (string.Compare(resultCode, "1006") == 0) {
							TSGC_APIManager.showToast("이미 등록된 친구"); 
							TSCG_send.ResDele_int(5);
						} 
						else if (string.Compare(resultCode, "1010") == 0) {
							TSGC_APIManager.showToast("초대 거부한 사용자"); 
							TSCG_send.ResDele_int(5);
						} 
		          		else if (string.Compare(resultCode, "1011") == 0) { 
							TSGC_APIManager.showToast("초대 불가 사용자"); 
							TSCG_send.ResDele_int(5);
						} 
						else { 
							TSGC_APIManager.showToast("초대 메시지 전송 실패"); 
							TSCG_send.ResDele_int(3);
						} 
						break;    
		          	// Indexes 7 and 8 set message receiving on and off, and a success mirrors that
		          	// as "Y" or "N" in MyInfo.UserMessageYN.
		          	case 7 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("게임 메시지 수신 설정 성공"); 
							GlobalData._GData.MyInfo.UserMessageYN = "Y";
						}
						else { 
							TSGC_APIManager.showToast("게임 메시지 수신 설정 실패"); 
						} 
						break;  
		          	case 8 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("게임 메시지 수신 거부 설정 성공");
							GlobalData._GData.MyInfo.UserMessageYN = "N";
						}
						else { 
							TSGC_APIManager.showToast("게임 메시지 수신 거부 설정 실패"); 
						} 
						break;    
		          	case 3 :
						if (string.Compare(resultCode, "0000") == 0) { 
							TSGC_APIManager.showToast("기본 이미지 설정 성공");
							
							XmlNode xnReturnValue = doc_ori.SelectSingleNode(RETURN_VALUE); 
							displayNode("imageUrl", xnReturnValue); 
							GlobalData._GData.MyInfo.UserImageURL = getNodeValue("imageUrl", xnReturnValue); 

							if(GUI_System_profile.shared != null)
								GUI_System_profile.shared.PofileModified();
						}
		          		else { 
							TSGC_APIManager.showToast("기본 이미지 설정 실패");
						} 
						break;    
		          	// Any index not listed above is only logged, as success or failure.
		          	default: 
						if (string.Compare(resultCode, "0000") == 0) { 
							Debug.Log(LOG_TAG + "response Success, index : " + reqIndex + ", resultMsg : " + resultMsg); 
						}
		          		else { 
							Debug.Log(LOG_TAG + "response Fail, index : " + reqIndex + ", resultMsg : " + resultMsg); 
						} 
						break; 
				} 
			} 
			catch (XmlException e) { 
				Debug.Log(LOG_TAG + "Exceptioin " + e);
			} 
			catch (Exception e) { 
				Debug.Log(LOG_TAG + "Exceptioin " + e);
			} 
		}
#endregion
	} 
	 
	/// <summary>
	/// Expects three fields: result code, message and Base64 data. A failure code or too few fields
	/// shows a toast and quits.
	/// </summary>
	public void onDownloadFinish(String param) { 
		String[] arr = Regex.Split(param, DELIM); 
		param = null;
		
		if (arr.Length < 3) { 
			TSGC_APIManager.showToast("예상치 않은 오류가 발생하였습니다. 게임을 종료합니다"); 
			Application.Quit(); 
			return; 
		} 
		
		String resultCode = arr[0]; 
		String resultMsg = arr[1]; 
		String data = arr[2]; 
		arr = null;
		
		if (string.Compare(resultCode, "0000") == 0) { 
			// Convert.FromBase64String throws FormatException on data that is not Base64, and
			// nothing in this method catches it.
			byte[] position = Convert.FromBase64String(data); 
		}
		else {
			TSGC_APIManager.showToast("예상치 않은 오류가 발생하였습니다. 게임을 종료합니다"); 
			Application.Quit(); 
		} 
	}  
	 
	/// <summary>
	/// Expects at least four fields: method name, an unread second field, a result code and the
	/// result data.
	/// </summary>
	public void onActivityResult(String param) { 
		String[] arr = Regex.Split(param, DELIM); 
		param = null;
		
		if (arr.Length < 4) { 
			TSGC_APIManager.showToast("예상치 않은 오류가 발생하였습니다. 게임을 종료합니다"); 
			Application.Quit(); 
			return; 
		} 
		
		String mthodName = arr[0]; 
		String resultCode = arr[2]; 
		String resultData = arr[3]; 
		arr = null;
		
		if (string.Compare(mthodName, "invokeGallery") == 0) { // Gallery 
			// For both methods, -1 means the user completed the action and 0 means cancel.
			// int.Parse throws on a code that is not a number.
			if (int.Parse(resultCode) == -1 && resultData != null) { 
				//갤러리 선택  -1 
				String imageUri = resultData; 
				// The chosen image comes back as Base64 text and is decoded to bytes for the
				// profile screen.
				String imageResult = TSGC_APIManager.getSelectedGalleryImage(imageUri); 
				byte[] tmp_test = System.Convert.FromBase64String(imageResult);
				
				if(GUI_System_profile.shared != null)
					GUI_System_profile.shared.setAlbum(tmp_test);
			}
			else if(int.Parse(resultCode) == 0) {
				// 갤러리 선택 취소
			} 
		}
		else if (string.Compare(mthodName, "invokeTstoreJoinPage") == 0) { 
			if (int.Parse(resultCode) == -1 && resultData != null) { 
				TSGC_APIManager.showToast("T Store 가입 성공"); 
				// After a new store sign-up, sign-in starts again at index 0; cancelling the
				// sign-up quits the app.
				TSGC_APIManager.authTstore(null); 
			} 
			else if(int.Parse(resultCode) == 0) { 
				TSGC_APIManager.showToast("T Store 가입 취소. 게임이 종료됩니다."); 
				Application.Quit(); 
			}  
		} 
	}  
	 
	/// <summary>
	/// Returns early when there are fewer than five fields; otherwise it only unpacks them into
	/// locals and does nothing more.
	/// </summary>
	public void onJavaException(String param) { 
		String[] arr = Regex.Split(param, DELIM); 
		param = null;
		
		if (arr.Length < 5) { 
			return; 
		} 
		
		String mthodName = arr[0]; 
		String errorType = arr[1]; 
		String errorMsg = arr[2]; 
		String method = arr[3]; 
		String stackTrace = arr[4];	 
		arr = null;
	}
	
	private void displayNode(string elem, XmlNode xn) { 
		// Logs one child element; a missing element throws NullReferenceException, as getNodeValue
		// does.
		Debug.Log(elem + " : " + xn[elem].InnerText); 
	} 
	
	private void displayObject(string field, AndroidJavaObject obj) { 
		Debug.Log(field + " : " + TSGC_APIManager.getResponseValue(field, obj)); 
	} 

	private string getNodeValue(string elem, XmlNode xn) { 
		// Returns the text of a child element; the callers' catch blocks handle the case where the
		// element is missing.
		return xn[elem].InnerText;
	}
}
