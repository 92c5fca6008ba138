/*
 * Fits the settings screen's UI under the object named Panel to the current screen, links its
 * three buttons to scene changes, and handles network messages while the screen is open. Start
 * runs once. It takes per-axis factors from a 720 by 1280 reference, then multiplies the scale and
 * world position of the buttons, image buttons, sprites, labels and background plane. The exit
 * target depends on the shared single-play flag. When the app resumes after a pause, a flag is set
 * in GlobalData, and FixedUpdate then sends the login request again.
 */
using UnityEngine;
using RenbeTra.NetworkLib;
using RenbeTra.NetworkLib.Network;

public class ConfigureBase_GUI : MonoBehaviour 
{
	private GameObject m_RootObj = null;
	
	//화면크기를 동적으로 변화시키기 위함
	private float m_CacValueXX = 0f;
	/// <summary>
	/// Scratch values reused for every element in Start; each holds one axis of a scale or position
	/// between the read and the write-back.
	/// </summary>
	private float m_CacValueYY = 0f;
	/// <summary>
	/// Per-axis factors set once in Start: screen width over 720 and height over 1280, so a 1440 by
	/// 2560 screen gives 2 and 2, and a 720 by 1280 screen leaves everything as authored.
	/// </summary>
	private float m_ScaleXX = 0f;
	private float m_ScaleYY = 0f;
	//-----------------------------------
	
	private GameObject m_Btn_Account = null;
	private GameObject m_Btn_RubyStore = null;
	private GameObject m_Btn_Exit = null;
		
	private UILabel m_E_MailInput_LV = null;
	private UILabel m_PassWordInput_LV = null;

	private int     m_PushCount = 0;
	
	private string  m_EMailStr = string.Empty;
	private string  m_PassWordStr = string.Empty;
	
	void Start() 
	{
		//기본 모형, 폰트들("2048_x1280_default.unity")의 크기를 기준으로 스케일링 계수를 구한다.
		m_ScaleXX = Screen.width/720f;
		m_ScaleYY = Screen.height/1280f;
		
		m_RootObj = GameObject.Find("Panel");
		// If no object is named Panel, nothing is scaled and no button gets a handler, so the
		// screen loads but its buttons do nothing.
		if(m_RootObj != null)
		{
			//UI Button 위치 및 크기 조정
			UIButton[] arrayUIButton = m_RootObj.GetComponentsInChildren<UIButton>();
			foreach(UIButton buttonObj in arrayUIButton)
			{
				// Both local scale and world position are multiplied, and z is forced to 0 in
				// both, so any depth the button had is discarded.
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
				// An object that also has a UIButton was already scaled in the button pass;
				// skipping it here keeps it from being multiplied twice, for example a factor of 2
				// becoming 4.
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
				// Sprites on objects with these three names keep their authored scale and
				// position; every other sprite is scaled.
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
					
					// The test above uses local position but this step scales world position, so a
					// sprite at its parent's origin keeps its world spot.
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
				// The two input labels are cached before the parent test below, so they are found
				// even when nested deeper than Panel's direct children.
				if(labelObj.gameObject.name == "E_MailInput")
				{
					m_E_MailInput_LV = labelObj;
				}
				if(labelObj.gameObject.name == "PassWordInput")
				{
					m_PassWordInput_LV = labelObj;	
				}		
				// Only labels whose direct parent is Panel are scaled here; deeper labels inherit
				// whatever scale their parent transform received.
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
				labelObj.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0);
			}
			
			//Account를 수정하는 창
			Transform button_account_transform = m_RootObj.transform.FindChild("Btn_Account");		
			// Each button is looked up as a direct child of Panel; if it is missing, its handler
			// is not attached.
			if( button_account_transform != null)
				m_Btn_Account = button_account_transform.gameObject;
			if( m_Btn_Account != null)
				UIEventListener.Get(m_Btn_Account).onClick += Btn_Account;
			
			//RubyStore로 가는 창
			Transform button_rubystore_transform = m_RootObj.transform.FindChild("Btn_RubyStore");		
			if( button_rubystore_transform != null)
				m_Btn_RubyStore = button_rubystore_transform.gameObject;
			if( m_Btn_RubyStore != null)
				UIEventListener.Get(m_Btn_RubyStore).onClick += Btn_RubyStore;
			
			//나가기
			Transform button_back_transform = m_RootObj.transform.FindChild("Btn_Exit");		
			if( button_back_transform != null)
				m_Btn_Exit = button_back_transform.gameObject;
			if( m_Btn_Exit != null)
				UIEventListener.Get(m_Btn_Exit).onClick += Btn_ExitClick;

			//평면의 크기 조정
			Transform backgroundplane_transform = m_RootObj.transform.FindChild("BackgroundPlane");    
			// Only the plane's scale changes; its position stays as authored.
			if( backgroundplane_transform != null)
			{
				m_CacValueXX = backgroundplane_transform.localScale.x;       
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				m_CacValueYY = backgroundplane_transform.localScale.y;       
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				backgroundplane_transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1);
			}			
		}
	}
	
	private void Btn_Account(GameObject ubject)
	{		
		Application.LoadLevel("AccountEdit");
	}
	
	private void Btn_RubyStore(GameObject ubject)
	{	
		Application.LoadLevel("RubyStore");
	}
	
	private void Btn_ExitClick(GameObject ubject)
	{
		// In single mode the single-player info is loaded through GlobalData before that menu
		// scene opens.
		if(GlobalData._GData.SinglePlay == true)
		{
			GlobalData._GData.LoadSingleInfo();
			Application.LoadLevel("SingleMainMenu");
		}
		else
			Application.LoadLevel("MultiMainMenu");	
	}
	
	void FixedUpdate()
	{	
		GlobalData._GData.CheckNetState();
		
		// At most one queued packet is handled per physics step. Each is cast to MakeResPacket and
		// passed to the shared dispatcher, so a backlog drains over several steps.
		if (GlobalData._GData.MsgQueue != null && GlobalData._GData.MsgQueue.Count > 0 )
		{		
			MakeResPacket iPacket = (MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
			GlobalData._GData.Dispatcher(iPacket);
		}

		if(GlobalData._GData.DoPause == true) 
		{
			// The flag is cleared before the request so the login is sent once per resume rather
			// than on every step.
			GlobalData._GData.DoPause = false;
		
			NeoInterface netInterface = NeoInterface.Instance;
			netInterface.GDMSLoginReq(GlobalData._GData.MyInfo);
		}
	}
	
	void OnApplicationQuit() 
	{
		if(GlobalData._GData.ServerAccess == true)
		{
		}
	}
	
	/// <summary>
	/// Called with false when the app resumes after a pause; the re-login itself waits for the next
	/// FixedUpdate, which reads DoPause.
	/// </summary>
	void OnApplicationPause(bool value)
	{	
		if(value == true)
		{		
		}
		else
		{
			GlobalData._GData.DoPause = true;
		}
	}
}
