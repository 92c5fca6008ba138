/*
 * Runs the mode-select screen. It starts the main background music, scales the UI under Panel to
 * the screen from a 720 by 1280 reference, and links the single and multi buttons. Neither click
 * changes scene directly; each sets a flag and a countdown, and Update loads the next scene once
 * the countdown reaches zero. Single mode waits for its click sound to finish, and multi mode
 * waits one second. The chosen mode goes into GlobalData's SinglePlay before the load.
 */
using UnityEngine;
using RenbeTra.NetworkLib;
using RenbeTra.NetworkLib.Network;

public class GameModeSel_GUI : MonoBehaviour 
{
	private GameObject m_RootObj = null;
	
	//화면크기를 동적으로 변화시키기 위함
	private float m_CacValueXX = 0f;
	private float m_CacValueYY = 0f;
	private float m_ScaleXX = 0f;
	private float m_ScaleYY = 0f;
	//-----------------------------------
	
	private GameObject m_SingleModeBT = null;
	private GameObject m_MultiModeBT = null;
	
	//싱글버튼 사운드
	protected	bool		m_is_single_click;				
	protected	bool		m_is_multi_click;
	/// <summary>
	/// Overwritten on click: the single timer takes the clip's length, and the multi timer is reset
	/// to 1 second.
	/// </summary>
	protected 	float		m_single_click_timer  = 1.0f;		//클릭하고 사운드 들어갈 때까지 대기
	protected 	float		m_multi_click_timer  = 1.0f;
	/// <summary>
	/// Assigned in the inspector; SingleModeClick reads its length, so the single button needs it
	/// set.
	/// </summary>
	public		AudioClip	SingleClickSound;
	
	
	void Start() 
	{
		SoundManager.PlayMainBGM();
		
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
				// An object that also has a UIButton was already scaled in the first pass, so it
				// is skipped here to avoid a second multiplication.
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
				// Only labels directly under Panel are scaled; nested labels follow their parent's
				// scale.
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
			
			//버튼 이벤트 등록
			Transform button_r_transform = m_RootObj.transform.FindChild("SingleButton");		
			if( button_r_transform != null)
				m_SingleModeBT = button_r_transform.gameObject;
			if( m_SingleModeBT != null)
				UIEventListener.Get(m_SingleModeBT).onClick += SingleModeClick;
				
			Transform button_l_transform = m_RootObj.transform.FindChild("MultiButton");		
			if( button_l_transform != null)
				m_MultiModeBT = button_l_transform.gameObject;
			if( m_MultiModeBT != null)
				UIEventListener.Get(m_MultiModeBT).onClick += MultiModeClick;
				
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
		}
		// Both flags start cleared, so no countdown runs until a button is clicked.
		m_is_single_click = false;
		m_is_multi_click = false;
	}
	
	void SingleModeClick(GameObject ubject)
	{
		// The flag makes clicks during the countdown do nothing, so the sound plays once and the
		// timer is not restarted.
		if(m_is_single_click == false)
		{
			m_is_single_click = true;
			//사운드 할당		
			m_single_click_timer  = SingleClickSound.length;
			NGUITools.PlaySound(SingleClickSound);
		}
	}	
		
	void MultiModeClick(GameObject ubject)
	{
		// Network setup runs before the flag test, on every click, including clicks made during
		// the countdown.
		GlobalData._GData.NetworkInitialize();

		if(m_is_multi_click == false)
		{
			m_is_multi_click = true;
			m_multi_click_timer = 1.0f;
		}	
	}
	
	void Update()
	{
		//싱글 대기 시간
		if( m_is_single_click == true)
		{
			// Example: a 0.5 second clip at 60 frames per second reaches zero after about 30
			// frames. The flag is cleared after the load call so this branch does not run again.
			m_single_click_timer -= Time.deltaTime;
			if( m_single_click_timer <= 0)
			{
				GlobalData._GData.SinglePlay = true;
				GlobalData._GData.LoadSingleInfo();
				Application.LoadLevel("SingleMainMenu");
				
				m_is_single_click = false;
			}
		}
		//멀티 대기 시간
		if( m_is_multi_click == true)
		{
			m_multi_click_timer -= Time.deltaTime;
			if( m_multi_click_timer <= 0)
			{
				// Multi mode clears SinglePlay and opens the e-mail login scene instead of a menu.
				GlobalData._GData.SinglePlay = false;
				Application.LoadLevel("E_MailLogIn");
				m_is_multi_click = false;
			}
		}
	}
		
	void FixedUpdate()
	{	
		GlobalData._GData.CheckNetState();
		
		//디스패쳐를 통해 메시지큐에 쌓인 핸들러를 꺼낸다.
		if (GlobalData._GData.MsgQueue != null && GlobalData._GData.MsgQueue.Count > 0 )
		{		
			// Only one packet is taken per step, so a backlog drains over several steps.
			MakeResPacket iPacket = (MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
			GlobalData._GData.Dispatcher(iPacket);
		}
	}
}
