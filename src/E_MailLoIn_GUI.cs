/*
 * Runs the e-mail login screen. It scales the UI under Panel to the screen from a 720 by 1280
 * reference, caches the e-mail and password input labels, and links a start button that checks the
 * typed text before sending a login request. A click copies the label text into two fields. OnGUI
 * re-checks those stored strings on every GUI pass and draws either an error or an echo of the
 * values at the top left. FixedUpdate passes one queued network packet per physics step to the
 * shared GlobalData.
 */
using UnityEngine;
using System;
using System.Globalization;

using RenbeTra.NetworkLib;
using RenbeTra.NetworkLib.Network;

public class E_MailLoIn_GUI : MonoBehaviour 
{
	private GameObject m_RootObj = null;
	
	//화면크기를 동적으로 변화시키기 위함
	private float m_CacValueXX = 0f;
	private float m_CacValueYY = 0f;
	private float m_ScaleXX = 0f;
	private float m_ScaleYY = 0f;
	//-----------------------------------
	
	private GameObject m_Btn_CloseBT = null;
	private GameObject m_GameStartBT = null;
		
	//입력란의 라벨들
	//이곳의 텍스트는 GameObject.Find("Panel/E_MailInput") 나
	//GameObject.Find("Panel/PassWordInput") 에 해당하지만
	//이것들은 너무 길어 마치 긴 주소와 같기 때문에 캐시해 둔다.
	private UILabel m_E_MailInput_LV = null;
	private UILabel m_PassWordInput_LV = null;

	/// <summary>
	/// Set only by a start click that got past the empty check; until both are non-empty, OnGUI
	/// draws nothing.
	/// </summary>
	private string  m_EMailStr = string.Empty;
	private string  m_PassWordStr = string.Empty;
	
	void Start() 
	{
		//기본 모형, 폰트들("2048_x1280_default.unity")의 크기를 기준으로 스케일링 계수를 구한다.
		m_ScaleXX = Screen.width/720f;
		m_ScaleYY = Screen.height/1280f;
		
		m_RootObj = GameObject.Find("Panel");
		if(m_RootObj != null)
		{
			//UI Button 위치 및 크기 조정
			UIButton[] arrayUIButton = m_RootObj.GetComponentsInChildren<UIButton>();
			foreach(UIButton buttonObj in arrayUIButton)
			{
				m_CacValueXX = buttonObj.transform.localScale.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = buttonObj.transform.localScale.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				buttonObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1);
							
				m_CacValueXX = buttonObj.transform.position.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = buttonObj.transform.position.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				buttonObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0);
			}
					
			//UI Image Button 크기 조정
			UIImageButton[] arrayUIImageButton = m_RootObj.GetComponentsInChildren<UIImageButton>();
			foreach(UIImageButton imageButtonObj in arrayUIImageButton)
			{
				// An object that also has a UIButton was already scaled in the button pass, so
				// skipping it avoids applying the factor twice.
				if(imageButtonObj.GetComponent<UIButton>() != null)
					continue;
				m_CacValueXX = imageButtonObj.transform.localScale.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = imageButtonObj.transform.localScale.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				imageButtonObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1);
				
				m_CacValueXX = imageButtonObj.transform.position.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = imageButtonObj.transform.position.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				imageButtonObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0);
			}
			
			//UI Sprite 위치 및 크기 조정
			UISprite[] arrayUISprite = m_RootObj.GetComponentsInChildren<UISprite>();
			foreach(UISprite spriteObj in arrayUISprite)
			{
				// Sprites on objects with these three names are left as authored; all others get
				// their scale multiplied.
				if(spriteObj.gameObject.name != "Background" && 
				   spriteObj.gameObject.name != "Checkmark" &&
				   spriteObj.gameObject.name != "MyLabel")
				{
					m_CacValueXX = spriteObj.transform.localScale.x;       
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					m_CacValueYY = spriteObj.transform.localScale.y;       
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					spriteObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1);
					
					//현재 위치가 (0,0) 이라면 스케일링 필요 없음
					if(spriteObj.transform.localPosition.x == 0 && 
					   spriteObj.transform.localPosition.y == 0)
					   continue;
					
					m_CacValueXX = spriteObj.transform.position.x;       
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					m_CacValueYY = spriteObj.transform.position.y;       
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					spriteObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0);
				}
			}
			
			//MakerAsset 텍스트 조정
			UILabel[] arrayUILabel = m_RootObj.GetComponentsInChildren<UILabel>();
			foreach(UILabel labelObj in arrayUILabel)
			{
				// Caching happens before the parent test so the input labels are found wherever
				// they sit under Panel.
				if(labelObj.gameObject.name == "E_MailInput")
				{
					m_E_MailInput_LV = labelObj;
				}
				if(labelObj.gameObject.name == "PassWordInput")
				{
					m_PassWordInput_LV = labelObj;	
				}		
				if(labelObj.transform.parent.name != "Panel")
					continue;
				
				m_CacValueXX = labelObj.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = labelObj.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				labelObj.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1);
				
				m_CacValueXX = labelObj.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = labelObj.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				// Unlike the other passes, labels keep their own z here instead of having it set
				// to 0.
				labelObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, labelObj.transform.position.z);
			}
	
			//닫기
			Transform button_close_transform = m_RootObj.transform.FindChild("Btn_close");		
			if( button_close_transform != null)
				m_Btn_CloseBT = button_close_transform.gameObject;
			if( m_Btn_CloseBT != null)
				UIEventListener.Get(m_Btn_CloseBT).onClick += Btn_CloseClick;
				
			//Start 버튼
			Transform button_gamestart_transform = m_RootObj.transform.FindChild("Btn_GameStart");		
			if( button_gamestart_transform != null)
				m_GameStartBT = button_gamestart_transform.gameObject;
			if( m_GameStartBT != null)
				UIEventListener.Get(m_GameStartBT).onClick += Btn_GameStartClick;
							
			//평면의 크기 조정
			Transform backgroundplane_transform = m_RootObj.transform.FindChild("BackgroundPlane");    
			if( backgroundplane_transform != null)
			{
				m_CacValueXX = backgroundplane_transform.localScale.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = backgroundplane_transform.localScale.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				backgroundplane_transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1);
			}
			
			//BGSkinPlane 평면의 크기/위치 조정
			Transform bgskinplane_transform = m_RootObj.transform.FindChild("BgSkinPlane");    
			if( bgskinplane_transform != null)
			{
				m_CacValueXX = bgskinplane_transform.localScale.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = bgskinplane_transform.localScale.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				bgskinplane_transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1);
				
				m_CacValueXX = bgskinplane_transform.position.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = bgskinplane_transform.position.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				bgskinplane_transform.position = new Vector3(m_CacValueXX, m_CacValueYY, bgskinplane_transform.position.z);
			}
		}
	}
	
	private void Btn_CloseClick(GameObject ubject)
	{
		
	}
	
	private void Btn_GameStartClick(GameObject ubject)
	{
		// If either label was not found in Start, the click does nothing.
		if(m_E_MailInput_LV == null || m_PassWordInput_LV == null)
		{
			return;
		}
		
		// Empty text logs and returns before the fields are updated, so OnGUI keeps showing the
		// result of the previous click.
		if(m_E_MailInput_LV.text == string.Empty || m_PassWordInput_LV.text == string.Empty)
		{
			Debug.Log("Error");
			return;
		}
		
		m_EMailStr = m_E_MailInput_LV.text;
		m_PassWordStr = m_PassWordInput_LV.text;
		
		
		// Any character in Unicode category OtherLetter, such as Hangul syllables or CJK
		// ideographs, stops the request. Latin letters, digits and punctuation fall in other
		// categories and pass. The fields were already updated, so OnGUI shows the matching
		// message.
		char[] c_EmailArray = m_EMailStr.ToCharArray();
		
		foreach(char eachC in c_EmailArray)
		{
			if(Char.GetUnicodeCategory(eachC) == UnicodeCategory.OtherLetter)
			{
				return;
			}
		}
		
		char[] c_PasswordArray = m_PassWordStr.ToCharArray();
		
		foreach(char eachC in c_PasswordArray)
		{
			if(Char.GetUnicodeCategory(eachC) == UnicodeCategory.OtherLetter)
			{
				return;
			}
		}
		
		// The request is sent only when the e-mail differs from the fixed address and the password
		// differs from the literal Password. The typed strings are not passed; the request carries
		// GlobalData's MyInfo.
		if(m_E_MailInput_LV.text != "aaaaaaaa11@bbbbbb.com" && 
		   m_PassWordInput_LV.text != "Password")
		{
			NeoInterface netInterface = NeoInterface.Instance;
			netInterface.GDMSLoginReq(GlobalData._GData.MyInfo);
		}
		return;
	}

	void OnGUI()
	{
		if(m_EMailStr == string.Empty ||
		   m_PassWordStr == string.Empty)
		   return;
		
		// The checks below follow the click handler's order, so the first one that fails picks the
		// message: a bad e-mail character is reported before a bad password character.
		Rect title_rect = new Rect(10, 20, 512, 64);
		
		char[] c_EmailArray = m_EMailStr.ToCharArray();
		
		foreach(char eachC in c_EmailArray)
		{
			if(Char.GetUnicodeCategory(eachC) == UnicodeCategory.OtherLetter)
			{
				GUI.Label(title_rect, "ID는 E_Mail 영문주소만 가능합니다.");
				return;
			}
		}
		
		char[] c_PasswordArray = m_PassWordStr.ToCharArray();
		
		foreach(char eachC in c_PasswordArray)
		{
			if(Char.GetUnicodeCategory(eachC) == UnicodeCategory.OtherLetter)
			{
				GUI.Label(title_rect, "Password는 영문과숫자로 공백없이 입력해 주세요.");
				return;
			}
		}
		
		// A match on the fixed address or on the literal Password shows this message instead of
		// the echo.
		if(m_EMailStr == "aaaaaaaa11@bbbbbb.com" || 
		   m_PassWordStr == "Password")
		{
			GUI.Label(title_rect, "이미 존재하는 ID입니다. \n또는 (Password)라는 문장은 패스워드로 \n사용할 수 없어요.");	
			return;
		}
		
		// When every check passes, the ID and password are drawn as plain text on two rows, at y
		// 20 and y 40.
		string str_out = string.Empty;
		str_out = "ID : " + m_EMailStr;
		GUI.Label(title_rect, str_out);
		
		str_out = "Password : " + m_PassWordStr;
		title_rect = new Rect(10, 40, 256, 64);
		GUI.Label(title_rect, str_out);

		return;
	}
	
	void FixedUpdate()
	{	
		GlobalData._GData.CheckNetState();
		
		// Only one packet is taken per physics step, so several queued packets are handled over
		// several steps.
		if (GlobalData._GData.MsgQueue != null && GlobalData._GData.MsgQueue.Count > 0 )
		{		
			MakeResPacket iPacket = (MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
			GlobalData._GData.Dispatcher(iPacket);
		}
	}
}
