/*
 * Dispatches server responses for the main menu. After error results are screened, domain-system
 * messages are routed by message ID to the UI singletons (lobby, money display, popup, character,
 * upgrade, item, ranking, mail). Each UI is reached through its static shared field and skipped
 * when null, so a response that arrives while a screen is closed updates nothing there. Clover
 * purchases and gift sends report success or failure through an OK popup. Most other responses
 * just refresh the affected view and the money display.
 */
using UnityEngine;
using RenbeTra.NetworkLib;
using RenbeTra.NetworkLib.Network;


public class GetServerRes_Main : GetServerRes
{
	private void Start()
	{
	}




	
	protected override void process_event (MakeResPacket packet)
	{
		NeoInterface net_inst = NeoInterface.Instance;
		int result_code = 0;
		// A success result (0) skips ProcessErrResult. An error result goes to ProcessErrResult: a
		// nonzero return ends handling here, while a zero return lets the packet reach the cases
		// below still carrying its nonzero RESULT. That is why several cases still branch on
		// packet.RESULT.
		if (packet.RESULT != 0 && (result_code = GlobalData._GData.ProcessErrResult((ushort)packet.SVCID, (ushort)packet.MSGID, (int)packet.RESULT)) != 0)
		{
			return;
		}

		// Only domain-system responses are handled; packets for any other service ID fall through
		// and are ignored.
		switch (packet.SVCID)
		{
			case (ushort)SID.C2GDMS:		// 도메인 시스템 요청 성공시 응답
			{
				switch(packet.MSGID)
				{
					case (ushort)enMSG_CODE_DMS.DMS_MENU_INIT_REQ:	// 메뉴 BGM, 클로버리젠시간 & 클로버기본화면 필요정보 요청 응답
					case (ushort)enMSG_CODE_DMS.DMS_CLOVER_ADD_REQ:	// 서버는 현재 클로버개수(1-5)와 클로버리젠시간(초) 요청에 응답
					case (ushort)enMSG_CODE_DMS.DMS_CLOVER_USE_REQ: // 서버는 현재 클로버개수(1-5)와 클로버리젠시간(초) 요청에 응답
					{
					}
					// Menu init and clover add/use responses need no UI work in this handler.
					break;

					case (ushort)enMSG_CODE_DMS.DMS_CLOVER_BUY_REQ:	// 클로버 구매 요청
						if(packet.RESULT == 0)
						{
							// The lobby counter and money display are redrawn from GlobalData's
							// current values, not from fields of this packet.
							if (GlobalData._GData != null && GUI_MainRobby.shared != null)	{ GUI_MainRobby.shared.ShowCloverNum((int)GlobalData._GData.MyInfo.CloverNum); }
							if (GUI_Money_Display.shared != null) { GUI_Money_Display.shared.Refresh(); }

							if( GUI_System_popup.shared != null )
							{
								GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
								GUI_System_popup.shared.PopupMsg = "클로버를 구매하였습니다.";
								GUI_System_popup.shared.DispPopup( enPOPUP_TYPE.POPUP_OK );
							}
						}
						else
						{
							if( GUI_System_popup.shared != null )
							{
								GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
								GUI_System_popup.shared.PopupMsg = "클로버 구매에 실패했습니다.";
								GUI_System_popup.shared.DispPopup( enPOPUP_TYPE.POPUP_OK );
							}
						}
					break;

					// The lobby is told whether the use succeeded, and then the clover count is
					// redrawn in either case.
					case (ushort)enMSG_CODE_DMS.DMS_CLOVER_USE_REQ_INSELF: // 내위치 클로버 동기화 요청
						if (GUI_MainRobby.shared != null)
						{
							if (packet.RESULT == 0)
							{
								GUI_MainRobby.shared.ProcessCloverUseRes ( true );
							}
							else
							{
								GUI_MainRobby.shared.ProcessCloverUseRes ( false );
							}

							GUI_MainRobby.shared.ShowCloverNum((int)GlobalData._GData.MyInfo.CloverNum);
						}
				
					break;
					case (ushort)enMSG_CODE_DMS.DMS_FREE_CLOVER_REQ:	// 무료 클로버 요청
						if(GlobalData._GData != null && GUI_MainRobby.shared != null) { GUI_MainRobby.shared.ShowCloverNum((int)GlobalData._GData.MyInfo.CloverNum); }
					break;
					case (ushort)enMSG_CODE_DMS.DMS_RUBY_REQ:			// 루비 충전
						if(GUI_Money_Display.shared != null) { GUI_Money_Display.shared.Refresh(); }
					break;
					case (ushort)enMSG_CODE_DMS.DMS_RUBY_ADD_REQ:		// 루비 수동 충전
						if(packet.RESULT == 0)
						{
							// On success, any open popup is cleared before the money display
							// refreshes; on failure, an OK popup is shown instead.
							if(GUI_System_popup.shared != null){ GUI_System_popup.shared.ClearPopup(); }
							if(GUI_Money_Display.shared != null) { GUI_Money_Display.shared.Refresh(); }
						}
						else
						{
							if( GUI_System_popup.shared != null )
							{
								GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
								GUI_System_popup.shared.PopupMsg = "루비충전 장애, 샘플스튜디오로 연락바랍니다.";
								GUI_System_popup.shared.DispPopup( enPOPUP_TYPE.POPUP_OK );
							}
						}
					break;
				
					case (ushort)enMSG_CODE_DMS.DMS_CHG_SELECT_CHAR_INFO_REQ:	// 캐릭터 변경
						// The character list is redrawn only on success, but the money display
						// refreshes whatever the result; the upgrade and item-buy cases below
						// follow the same pattern.
						if(GUI_System_character.shared != null && packet.RESULT == 0) { GUI_System_character.shared.ShowChgStatusHaveCharList(); }
						if(GUI_Money_Display.shared != null) { GUI_Money_Display.shared.Refresh(); }
					break;
					case (ushort)enMSG_CODE_DMS.DMS_SKILL_UPGRADE_REQ:			// 스킬 업그레이드
						// The response is parsed first so its CharID can choose which character's
						// skill view to redraw.
						GDMSSkillUpgradeRes cVal = new GDMSSkillUpgradeRes(packet);
						if(GUI_System_upgrade.shared != null && packet.RESULT == 0) { GUI_System_upgrade.shared.ShowChgStatusSelectCharSkillUpgrade(cVal.CharID); }
						if(GUI_Money_Display.shared != null) { GUI_Money_Display.shared.Refresh(); }
					break;
					case (ushort)enMSG_CODE_DMS.DMS_BUY_ITEM_REQ:				// 아이템 구입 요청
						if(GUI_System_item.shared != null && packet.RESULT == 0) { GUI_System_item.shared.ShowChgStatusBuyItem(); }
						if(GUI_Money_Display.shared != null) { GUI_Money_Display.shared.Refresh(); }
					break;
					case (ushort)enMSG_CODE_DMS.DMS_SELECT_CHAR_HAVE_REQ:		// 보유 캐릭터 적용 요청
						if(GUI_System_character.shared != null && packet.RESULT == 0) { GUI_System_character.shared.ShowChgStatusHaveCharList();}
					break;
					case (ushort)enMSG_CODE_DMS.DMS_SELECT_ITEM_HAVE_REQ:		// 보유 아이템 적용 요청
						if(GUI_System_item.shared != null && packet.RESULT == 0) { GUI_System_item.shared.ShowChgStatusHaveItemList();}
					break;
					case (ushort)enMSG_CODE_DMS.DMS_RANKING_INQ_REQ:			// 랭킹 리스트 요청, 랭킹리스트 정보 요청
					break;
					case (ushort)enMSG_CODE_DMS.DMS_RANKING_BUMP_REQ:			// 응원하기 상태 Update
						if(GUI_System_user_ranking.shared != null) { GUI_System_user_ranking.shared.RefreshList();}
					break;
					// Ball and in-app payment responses share one empty branch.
					case (ushort)enMSG_CODE_DMS.DMS_BALL_ADD_REQ:				// 볼 개수 추가 요청
					case (ushort)enMSG_CODE_DMS.DMS_BALL_REQ:					// 볼 개수 추가 요청
					case (ushort)enMSG_CODE_DMS.DMS_VENDING_COMMIT_INQ_REQ:		// 인앱결재
						break;
					case (ushort)enMSG_CODE_DMS.DMS_MAIL_BOX_LIST_REQ:			//메일리스트
						if(packet.RESULT == 0)
						{
							if ( GUI_System_mail.shared != null ) 
							{
								GUI_System_mail.shared.RefreshMailList();
							}

							if( GlobalData._GData != null && GUI_MainRobby.shared != null )
							{
								GUI_MainRobby.shared.ShowCloverNum( (int)GlobalData._GData.MyInfo.CloverNum ); 
							}
						}
					break;
					case (ushort)enMSG_CODE_DMS.DMS_GIFT_SEND_REQ:				// 클로버 보내기 요청
						// Parsing comes before the result check, but only the success path reads
						// RevGameID and CloverGiftTime.
						GDMSGiftSendRes gdmsGift = new GDMSGiftSendRes(packet);
						if(packet.RESULT == 0)
						{
							// On success, a game message goes to the recipient friend first, and
							// then that friend's send button is updated with the returned gift
							// time.
							TSCG_send.TSGC_sendGameMessageToPbFriend(gdmsGift.RevGameID);

							if(  GUI_System_user_ranking.shared != null ) 
							{ 
								GUI_System_user_ranking.shared.ShowChgStatusCloverSendButton(gdmsGift.RevGameID, gdmsGift.CloverGiftTime);
							}

							if( GUI_System_popup.shared != null )
							{
								GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
								GUI_System_popup.shared.PopupMsg = "클로버를 정상적으로 보냈습니다.";
								GUI_System_popup.shared.DispPopup( enPOPUP_TYPE.POPUP_OK );
							}
						}
						else
						{
							if( GUI_System_popup.shared != null )
							{
								GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
								GUI_System_popup.shared.PopupMsg = "클로버 보내기에 실패했습니다";
								GUI_System_popup.shared.DispPopup( enPOPUP_TYPE.POPUP_OK );
							}
						}
					break;
					case (ushort)enMSG_CODE_DMS.DMS_GIFT_RECEIVE_REQ:			// 클로버 받기 응답
						// The mail list refreshes only on success, while the lobby clover count is
						// redrawn in either case; the receive-all case repeats this.
						if(GUI_System_mail.shared != null && packet.RESULT == 0 ) 
						{ 
							GUI_System_mail.shared.RefreshMailList();
						}

						if( GlobalData._GData != null && GUI_MainRobby.shared != null )
						{
							GUI_MainRobby.shared.ShowCloverNum( (int)GlobalData._GData.MyInfo.CloverNum ); 
						}
					break;
					case (ushort)enMSG_CODE_DMS.DMS_GIFT_RECEIVE_ALL_REQ:		// 클로버 모두받기 응답
						if(GUI_System_mail.shared != null && packet.RESULT == 0) 
						{ 
							GUI_System_mail.shared.RefreshMailList();
						}

						if( GlobalData._GData != null && GUI_MainRobby.shared != null )
						{
							GUI_MainRobby.shared.ShowCloverNum( (int)GlobalData._GData.MyInfo.CloverNum ); 
						}
					break;
					case (ushort)enMSG_CODE_DMS.DMS_BALL_ADD_ALL_REQ:			// 볼 개수 추가 요청
						break;
				}
			}
			break;
		}
	}
}
