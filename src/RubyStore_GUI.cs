/*
 * Lays out the ruby store screen and services the network message queue while it is open. Start
 * rescales the transforms of buttons, image buttons, sprites and labels under "Panel" by the ratio
 * of the screen to a 720x1280 layout, then wires the close and game start buttons. FixedUpdate
 * handles at most one queued server response per fixed step, and after the app resumes it sends a
 * login request. OnGUI draws validation text for the stored e-mail and password strings.
 */
using UnityEngine;

using RenbeTra.NetworkLib;

public class RubyStore_GUI : MonoBehaviour
{
    private	GameObject m_RootObj = null;
	
	// 버튼 스케일 인수값 임시 변수.
	private float m_CacValueXX = 0.0f;
	/// <summary>
	/// Scratch values reused by every scaling step in Start. They carry nothing between steps.
	/// </summary>
	private float m_CacValueYY = 0.0f;
	
	// 처리기의 가로 세로 비율을 읽습니다.
	private float m_ScaleXX;
	/// <summary>
	/// Screen size divided by the 720x1280 reference. For example, a 1080x1920 screen gives 1.5 on
	/// both axes.
	/// </summary>
	private float m_ScaleYY;
	
	private	GameObject m_Btn_CloseBT	= null;
	private	GameObject m_GameStartBT	= null;
	
	private	UILabel m_E_MailInput_LV	= null;
	private	UILabel m_PassWordInput_LV  = null;
	
	private	string m_EMailStr		= string.Empty;
	/// <summary>
	/// While either string is empty, OnGUI draws nothing.
	/// </summary>
	private	string m_PassWordStr	= string.Empty;
	
	private int m_PushCount = 0;
	
	//	사용자 입력시에 UIEventListener를 쓰지 않습니다.
	// Use this for initialization
	void Start ()
	{
		//	가로 세로에 증가율을 계산 한다.
		m_ScaleXX = (float)	((float)(Screen.width) / ((float)720.0f));
		m_ScaleYY =  (float)((float)(Screen.height) / ((float)1280.0f));
		
		m_RootObj = GameObject.Find("Panel");
		
        if(m_RootObj != null)
		{
			UIButton[] buttons = m_RootObj.GetComponentsInChildren<UIButton>();
			foreach(UIButton Ub in buttons)
			{
				// Both scale and world position are multiplied by the factors. Scale z is set to 1
				// and position z to 0.
				m_CacValueXX = Ub.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = Ub.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
				// 크기값을 다시 설정한다.
				Ub.transform.localScale = new Vector3(m_CacValueXX,m_CacValueYY,1.0f);
				
				// 위치 값을 변환 한다.
				m_CacValueXX = Ub.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = Ub.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
				// 변환 값을 할당 한다.
				Ub.transform.position = new Vector3(m_CacValueXX,m_CacValueYY,0.0f);
			}
			
			// Buttons that have both UIButton and UIImageButton components were already scaled in
			// the first loop and are skipped here.
			UIImageButton[] Uimgbuttons = m_RootObj.GetComponentsInChildren<UIImageButton>();
			foreach(UIImageButton Ub in Uimgbuttons)
			{
				if(Ub.GetComponent<UIButton>() != null)
					continue;
				
				m_CacValueXX = Ub.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = Ub.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
				// 크기값을 다시 설정한다.
				Ub.transform.localScale = new Vector3(m_CacValueXX,m_CacValueYY,1.0f);
				
				// 위치 값을 변환 한다.
				m_CacValueXX = Ub.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = Ub.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
				// 변환 값을 할당 한다.
				Ub.transform.position = new Vector3(m_CacValueXX,m_CacValueYY,0.0f);
			}
			
			UISprite[] Ubsprites = m_RootObj.GetComponentsInChildren<UISprite>();
			foreach(UISprite Sp_Key in Ubsprites)
			{
				// Sprites named Background, Checkmark or MyLabel keep their transforms.
				if(	Sp_Key.gameObject.name != "Background" &&
					Sp_Key.gameObject.name != "Checkmark" &&
					Sp_Key.gameObject.name != "MyLabel")
				{
					m_CacValueXX = Sp_Key.transform.localScale.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					
					m_CacValueYY = Sp_Key.transform.localScale.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					
					// 크기값을 다시 설정한다.
					Sp_Key.transform.localScale = new Vector3(m_CacValueXX,m_CacValueYY,1.0f);
					
					// 오브젝트 중앙에 있는 내용불들은 건드리지 않습니다.
					if((Sp_Key.transform.localPosition.x == 0.0f) && (Sp_Key.transform.localPosition.y == 0.0f))
						continue;
					
					// 위치 값을 변환 한다.
					m_CacValueXX = Sp_Key.transform.position.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					
					m_CacValueYY = Sp_Key.transform.position.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					
					// 변환 값을 할당 한다.
					Sp_Key.transform.position = new Vector3(m_CacValueXX,m_CacValueYY,0.0f);
				}
			}
			
			UILabel[] UiLabels = m_RootObj.GetComponentsInChildren<UILabel>();
			foreach(UILabel UiLab_Key in UiLabels)
			{
				if(UiLab_Key.gameObject.name == "E_MailInput")
				{
					m_E_MailInput_LV = UiLab_Key;
				}
				
				if(UiLab_Key.gameObject.name == "PassWordInput")
				{
					m_PassWordInput_LV = UiLab_Key;
				}
				
				// The two input labels are recorded before this check, so they are found even when
				// nested. Only labels whose direct parent is named Panel are rescaled.
				if(UiLab_Key.transform.parent.name != "Panel")
					continue;
				
				m_CacValueXX = UiLab_Key.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = UiLab_Key.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
				// 크기값을 다시 설정한다.
				UiLab_Key.transform.localScale = new Vector3(m_CacValueXX,m_CacValueYY,1.0f);
				
				// 위치 값을 변환 한다.
				m_CacValueXX = UiLab_Key.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = UiLab_Key.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
				// 변환 값을 할당 한다.
				UiLab_Key.transform.position = new Vector3(m_CacValueXX,m_CacValueYY,0.0f);
			}
			
			// 닫기 버튼 처리.
			Transform Trs_Tobj = m_RootObj.transform.FindChild("Btn_Close");
			// FindChild with a plain name searches direct children only. A missing button gets no
			// handler.
			if(Trs_Tobj != null)
			{
				m_Btn_CloseBT = Trs_Tobj.gameObject;
			}
			
			if(m_Btn_CloseBT != null)
			{
				UIEventListener.Get(m_Btn_CloseBT).onClick += Btn_CloseClick;
			}
			
			Trs_Tobj = m_RootObj.transform.FindChild("Btn_GameStart");
			if(Trs_Tobj != null)
			{
				m_GameStartBT = Trs_Tobj.gameObject;
			}
			
			if(m_GameStartBT != null)
			{
				UIEventListener.Get(m_GameStartBT).onClick += Btn_GameStartClick;
			}
			
			Trs_Tobj = m_RootObj.transform.FindChild("TempRubyStoreBG");
			if(Trs_Tobj != null)
			{
				// The background is resized, but its position is left unchanged.
				m_CacValueXX = Trs_Tobj.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = Trs_Tobj.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
				// 크기값을 다시 설정한다.
				Trs_Tobj.localScale = new Vector3(m_CacValueXX,m_CacValueYY,1.0f);
			}
		}
	}
	
	// 닫기 버튼 클릭.
	void Btn_CloseClick(GameObject ubject)
	{
		// Single play reloads single-player info from GlobalData before loading its menu.
		// Otherwise the multiplayer menu is loaded.
		if(GlobalData._GData.SinglePlay)
		{
			GlobalData._GData.LoadSingleInfo();
			Application.LoadLevel("SingleMainMenu");
		}
		else
		{
			Application.LoadLevel("MultiMainMenu");
		}
	}
	
	// 가입하기.
	void Btn_GameStartClick(GameObject ubject)
	{
		
	}
	
	// 임시 테스트용 아이디 생성기.
	void OnGUI()
	{
		if(m_EMailStr == string.Empty || m_PassWordStr == string.Empty)
			return;
		
		Rect DRect = new Rect(10.0f,20.0f,512.0f,64.0f);
		char[] OneChars = m_EMailStr.ToCharArray();
		foreach(char c in OneChars)
		{
			// OtherLetter covers uncased letters such as Hangul or CJK characters, so such input
			// shows a warning. The e-mail is checked before the password, and the first failure
			// ends drawing for this call.
			if(char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherLetter)
			{
				GUI.Label(DRect,"ID는 E_Mail 영문주소만 가능합니다.");
				return;
			}
		}
		
		OneChars = m_PassWordStr.ToCharArray();
		foreach(char c in OneChars)
		{
			if(char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherLetter)
			{
				GUI.Label(DRect,"Password는 영문과숫자로 공백없이 입력해 주세요.");
				return;
			}
		}
		

		// E_MailInput
		// PassWordInput
		if(m_EMailStr == "aaaaaaaa11@bbbbbb.com" || m_PassWordStr == "Password")
		{
			// A matching fixed e-mail or the literal password text gets a rejection message
			// instead of the ID echo.
			GUI.Label(DRect,"이미 존재하는 ID입니다. \n또는 (Password)라는 문장은 패스워드로 \n사용할 수 없어요.");
			return;			
		}
		
		string OutPutStr = "ID : " + m_EMailStr;
		
		GUI.Label(DRect,OutPutStr);
		
		OutPutStr = "Password : " + m_PassWordStr;
		// The password line is drawn one row lower, at y 40.
		DRect = new Rect(10.0f,40.0f,256.0f,64.0f);
		GUI.Label(DRect,OutPutStr);
		return;
	}
	
	void FixedUpdate()
	{
		// 서버와의 통신중인지 체크 합니다.
		GlobalData._GData.CheckNetState();
		
		// 큐에 들어 있는것이 있는지 체크하여 패킷을 처리 합니다.
		if(GlobalData._GData.MsgQueue != null && GlobalData._GData.MsgQueue.Count > 0)
		{
			// One response is dequeued per fixed step, so a backlog drains over several steps. The
			// cast expects every queued item to be a MakeResPacket.
			RenbeTra.NetworkLib.Network.MakeResPacket itemHolder = (RenbeTra.NetworkLib.Network.MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
			GlobalData._GData.Dispatcher(itemHolder);
		}
		
		if(GlobalData._GData.DoPause)
		{
			// The flag is cleared before sending so each resume produces one login request.
			GlobalData._GData.DoPause = false;
			NeoInterface netCom = NeoInterface.Instance;
			netCom.GDMSLoginReq(GlobalData._GData.MyInfo);
		}
	}
	
	void OnApplicationQuit()
	{
		if(GlobalData._GData.ServerAccess)
		{
		}
	}
	
	// 백그라운드로 진입 및 백그라운드 탈출 마지막.
	void OnApplicationPause(bool value)
	{
		// Pausing does nothing. Only resuming, when value is false, sets DoPause, which
		// FixedUpdate turns into a login request.
		if(value)
		{
			return;
		}
		
		GlobalData._GData.DoPause = true;
	}
}
