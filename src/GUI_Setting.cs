/*
 * Runs the settings panel and its shortcut buttons, and registers itself as the static singleton.
 * The sound sub-panel is hidden by moving it to (3000, 3000) and shown by moving it back to the
 * origin; menu_depth records that it is open. The auto-message toggle is stored in PlayerPrefs,
 * where 0 means on, and is sent to TSGC_APIManager. The shortcut buttons hand off to the
 * singletons of other screens.
 */
using UnityEngine;
using RenbeTra;
using RenbeTra.NetworkLib;

public class GUI_Setting : MonoBehaviour
{
	/// <summary>
	/// Awake sets this, so the last panel to wake becomes the shared one.
	/// </summary>
	public static GUI_Setting shared = null;

	public UISprite ICON_MsgOff;
	public GameObject SoundOption;

	protected bool m_is_sound_on_off = false;
	/// <summary>
	/// 0 means the main settings page; 1 means the sound sub-panel is open.
	/// </summary>
	protected int menu_depth = 0;
	
	void Awake()
	{
		// The sub-panel starts off-screen rather than being deactivated.
		if(SoundOption != null)
        	SoundOption.transform.localPosition = new Vector3(3000, 3000, 0);
		
        GUI_Setting.shared = this;
	}
	
	void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so on first run the message icon shows
		// as on (white).
		int msg_on_off = PlayerPrefs.GetInt("Btn_AutoMessage_OnOff");
		if(msg_on_off == 0)
			setMsgOnOff(true);
		else
			setMsgOnOff(false);
	}
	
	// input 처리
	public void Btn_Sound_OnOff()
	{
		if(SoundOption != null)
        	SoundOption.transform.localPosition = new Vector3(0, 0, 0);
		
		// Depth rises only from 0, so a second tap while the panel is open keeps it at 1.
		if(0 == menu_depth )
			menu_depth = 1;
	}
	
	private void Btn_Sound_OnOff_Back()
	{
		menu_depth = 0;
		
		if(SoundOption != null)
			SoundOption.transform.localPosition = new Vector3(3000, 3000, 0);
	}
	
	protected void setMsgOnOff(bool _is_on_off)
	{
		// White marks messages as on and gray marks them as off.
		if(true == _is_on_off)
			ICON_MsgOff.color = Color.white;
		else
			ICON_MsgOff.color = Color.gray;
	}
	
	public void Btn_AutoMessage_OnOff()
	{
		int msg_on_off = PlayerPrefs.GetInt("Btn_AutoMessage_OnOff");
		// The stored value is flipped. 0 (on) becomes 1: the icon turns gray and game messages are
		// disabled. Any other value becomes 0: the icon turns white and messages are enabled
		// again.
		if(msg_on_off == 0)
		{
			setMsgOnOff(false);
        	TSGC_APIManager.disableReceiveGameMessage(GUI_Login_Logo_process.GCID, null);
			msg_on_off = 1;
		}
		else
		{
			setMsgOnOff(true);
        	TSGC_APIManager.enableReceiveGameMessage(GUI_Login_Logo_process.GCID, null);
			msg_on_off = 0;
		}
		
		// The new value is written only after the API call, so the next read sees the toggled
		// state.
		PlayerPrefs.SetInt("Btn_AutoMessage_OnOff", msg_on_off);
	}
	
	
	public void Btn_Profile_Change()
	{
		Application.LoadLevel("ProfileModify");
	}
	
	public void Btn_GameCenter_Logout()
	{
		if ( null != GUI_System_popup.shared )
		{
			GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
			GUI_System_popup.shared.PopupMsg = "게임센터 로그아웃합니다. 로그아웃과 함께 게임도 종료됩니다.";
			GUI_System_popup.shared.dele_btn_click_yes = dele_logout_yes;
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO);
		}
	}

	public void Btn_credit()
	{
		Application.LoadLevel("Credit");
	}
	
	/// <summary>
	/// This handler runs on the logout popup's yes answer.
	/// </summary>
	protected void dele_logout_yes()
	{
       	TSGC_APIManager.disableGameCenterConnection(GUI_Login_Logo_process.GCID, null);
		TSGC_APIManager.showToast("게임이 종료됩니다.");
		// A timeScale of 0 halts scaled time, so deltaTime-based game logic stops, but the
		// application keeps running.
		Time.timeScale = 0;
	}
	
	// 바로 가기
	public void Btn_Item_ShortCut()
	{
		// 아이템 상점으로 갓
		GUI_Main_Store_Select.shared.SelStore();
		// The store screen is selected first, then its item tab, so the tab is switched inside a
		// screen that is already open.
		GUI_Store_select_window.shared.SelItem();
	}
	
	public void Btn_CharBuy_ShortCut()
	{
		// 캐릭터 상점으로 갓
		GUI_Main_Store_Select.shared.SelStore();
		GUI_Store_select_window.shared.SelCharacter();
	}
	
	public void Btn_CashBuy_ShortCut()
	{
		// The main page is selected before the clover purchase is opened on the lobby.
		GUI_Main_Store_Select.shared.SelMainPage();
		GUI_MainRobby.shared.SelCloverBuy();
	}
	
	public void Btn_Mail_ShortCut()
	{
		// 선물함으로 갓
		GUI_Main_Store_Select.shared.SelMail();
	}
	public void Btn_Invitation_ShortCut()
	{
		GUI_Main_Store_Select.shared.SelInvitation();
	}
		
}
