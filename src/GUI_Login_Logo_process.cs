/*
 * Runs the launch sequence of splash logos, an optional agreement step and server login, then
 * loads the GameModeSelect scene. Awake and Start prepare networking and the logo objects.
 * do_start then either starts TSGC_APIManager authentication or, when is_Tstore is false, fills a
 * local test profile and advances at once. do_next_state is a state machine over m_login_state,
 * and Update counts down float timers that fields share across methods: each is armed by setting a
 * flag and a number of seconds, then fires once at zero, either advancing the state or opening a
 * retry popup. do_result_authTstore only records the status and stops the wait; the state moves on
 * when do_next_state is next called.
 */
using UnityEngine;
using RenbeTra.CommonLib;
using RenbeTra.NetworkLib;


public class GUI_Login_parameter
{
	/// <summary>
	/// Static switch copied into each instance's is_Tstore by a field initializer, so it has to be
	/// set before the component is created.
	/// </summary>
	public static bool				IsTstore	= false;
	
	//---------------------------------------------

	public	static int				TstoreSeverID	= 2;
}

public class GUI_Login_Logo_process : MonoBehaviour {

	private const string LOG_TAG = "Login_Logo_proces : ";
	
	//---------------------------------------------

	public enum enLOGIN_STATE
	{
		/// <summary>
		/// NONE and MAX are never assigned in this class; do_next_state only logs a warning for any
		/// state it does not handle.
		/// </summary>
		NONE = 0,
		/// <summary>
		/// Starting value of m_login_state; states advance in declaration order, except that
		/// GET_AGREEMENT is skipped when isRegistered returns true.
		/// </summary>
		LOGO_T_STORE = 1,
		GET_AGREEMENT,
		LOGO_COMPANY,	
		LOGO_TITLE, 
		MAX,	// 최대 값...... 
	}

	//---------------------------------------------

	public enum enLOGIN_TIMEOUT
	{
		/// <summary>
		/// Chooses which retry method ShowLoginRetryPopup binds to the YES button.
		/// </summary>
		NONE = 0,
		NT_LOGIN_TIMEOUT,
		TSTORE_LOGIN_TIMEOUT,
		MAX
	}

	//---------------------------------------------
	
	public static GUI_Login_Logo_process	shared;
	/// <summary>
	/// Passed to TSGC_APIManager.initialize and to enableGameCenterConnection.
	/// </summary>
	public	static string					GCID					= "YOUR_GAME_CENTER_ID";

	/// <summary>
	/// Compared with the auth_status handed to do_result_authTstore; MEMBER is also the default, so
	/// until a result arrives the user counts as registered.
	/// </summary>
	public const int						STATUS_MEMBER			= 0;
	public const int						STATUS_NO_MEMBER		= 1;
	public const int						STATUS_DISABLE_CONNECTION = 2;
	
	/// <summary>
	/// Decides whether Awake initializes TSGC_APIManager and whether do_start authenticates through
	/// it or falls back to test values.
	/// </summary>
	private	bool							is_Tstore	= GUI_Login_parameter.IsTstore;			//tstore브릿지에서 로그인 호출하기때문에 false로하면 실제 안드로이드빌드는 안된다.
	private int								serverId	= GUI_Login_parameter.TstoreSeverID;
	/// <summary>
	/// Receiver name handed to TSGC_APIManager.initialize.
	/// </summary>
	private string							receiver	= "TSGC_Event";

	//---------------------------------------------
	public	GameObject						Logo_Company;		//	회사 로고...
	public	GameObject						Logo_Tstore;
	public	GameObject						Logo_TItle;			//	타이틀 로고...
	public	GameObject						Agreement_Root;
	/// <summary>
	/// Enabled only while the agreement box is ticked, mirroring m_is_click_check through
	/// refreshCheck.
	/// </summary>
	public	UISprite						Check_Agreement;
	/// <summary>
	/// Set by an accepted Btn_Click_Agreement; for the next 2 seconds Update counts down
	/// m_f_click_agreement and Btn_Click_Check refuses to toggle the box.
	/// </summary>
	protected bool							m_is_click_agreement	= false;
	protected float							m_f_click_agreement		= 0.0f;
	
	
	protected	int							m_i_login_status		=	STATUS_MEMBER;

	/// <summary>
	/// Countdown pairs for the logos: while a flag is true, Update subtracts frame time from its
	/// float and calls do_next_state once it reaches zero.
	/// </summary>
	protected	float						m_f_show_logo_Tstore	=	0.0f;
	protected	bool						m_is_show_logo_Tstore	=	false;
	protected	float						m_f_show_logo_company	=	0.0f;
	protected	bool						m_is_show_logo_company	=	false;
	protected	float						m_f_show_logo_title		=	0.0f;
	protected	bool						m_is_show_logo_title	=	false;
	
	protected	bool						m_is_click_check		=	false;
	
	/// <summary>
	/// Ten-second waits for the authentication result and for the game server login; stopping
	/// either also clears the system popup.
	/// </summary>
	protected	bool						m_is_tstore_login_timeout	=	false;
	protected	float						m_f_tstore_login_timeout	=	0.0f;
	
	protected	bool						m_is_nt_login_timeout		=	false;
	protected	float						m_f_nt_login_timeout		=	0.0f;
	
	
	protected	enLOGIN_STATE				m_login_state			=	enLOGIN_STATE.LOGO_T_STORE;	// 처음 상태... 	
	
	//---------------------------------------------

	void Awake()
	{
		shared = this;
		
		GlobalData.GetInstance();
		
		if(is_Tstore)		// 주의요망	굳이 TStore Version이 아닐경우... 초기화 하지 않습니다.
		{
			TSGC_APIManager.initialize(receiver, GCID, serverId);
		}

		// The network status is set and initialized whether or not TSGC_APIManager was initialized
		// above.
		GlobalData._GData.GStatus = RenbeTra.NetworkLib.Network.GSTATUS.TSGC_INIT;
		GlobalData._GData.NetworkInitialize();
	}

	// Use this for initialization
	void Start () {
	
		// Start begins with only the Tstore logo visible and the agreement window and checkbox
		// hidden; each missing reference is logged and skipped.
		if(Agreement_Root != null)			GUI_Util.Show_Hide_GUI(	Agreement_Root, false );
		else								Debug.LogWarning( "Agreement window is null!!" );

		if(Check_Agreement != null)
		{
			Check_Agreement.enabled = false;
			m_is_click_check = false;
		}
		else								Debug.LogWarning( "Check_Agreement is null!!" );
		
		if(Logo_Company != null)			GUI_Util.Show_Hide_GUI(	Logo_Company, false );	
		else								Debug.LogWarning( "LogoCompany is null!!" );
		
		if(Logo_Tstore != null)				GUI_Util.Show_Hide_GUI(	Logo_Tstore, true );	
		else								Debug.LogWarning( "LogoTStore is null!!" );
		
		if(Logo_TItle != null)				GUI_Util.Show_Hide_GUI(	Logo_TItle, false );	
		else								Debug.LogWarning( "Logo_Title is null!!" );

		// PlayerPrefs.GetInt returns 0 for a missing key, so the notice popup appears on first
		// launch; do_start saves 1, so later launches go straight to do_start.
		int start_popup = PlayerPrefs.GetInt( "new_start_popup" );
		if(0 == start_popup)
		{
			if(GUI_System_popup.shared != null)
			{
				GUI_System_popup.shared.BackUIType			= enPOPBACK_TYPE.NONE;
				// YES continues into do_start, and NO quits the application through no_exit.
				GUI_System_popup.shared.dele_btn_click_yes	= do_start;
				GUI_System_popup.shared.dele_btn_click_no	= no_exit;
				
				GUI_System_popup.shared.PopupMsg	= "  3G, LTE 연결시 가입하신 요금제에 따라 데이터 통화료가 발생할 수 있습니다.\n (LTE의 경우 LTE단말에 한 함) \n\n 동의하시면 YES, 아니면 NO";
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO );
			}
		}
		else
		{
			do_start();
		}
	}

	protected void no_exit()
	{
		if(is_Tstore)	TSGC_APIManager.showToast("게임이 종료됩니다.");
		Application.Quit();
	}
	
	protected void do_start()
	{
		// Dismisses the notice popup that Start may have opened.
		if(GUI_System_popup.shared != null)	GUI_System_popup.shared.ClearPopup();
		
		PlayerPrefs.SetInt( "new_start_popup" , 1 );
		
		m_login_state = enLOGIN_STATE.LOGO_T_STORE;		
		
		if(is_Tstore)		// 주의 요망.... T Store의 경우에만 사용 하도록 합니다... 
		{
			TSGC_APIManager.showToast("T 스토어 서버에 연결중입니다...");
			
			// The wait ends only through do_result_authTstore or, after 10 seconds in Update, with
			// a retry popup.
			TSGC_APIManager.authTstore(null);
			t_store_timeout_start();
		}
		else
		{
			// Without TSGC_APIManager, isRegistered returns true, so do_next_state moves straight
			// from LOGO_T_STORE to the company logo and the server login.
			setTestValue();
			do_next_state();
		}
	}

	/// <summary>
	/// Only an is_Tstore build can report an unregistered user; status 1 or 2 from
	/// do_result_authTstore sends do_next_state to the agreement window.
	/// </summary>
	protected bool isRegistered()
	{
		if(is_Tstore)
		{
			if( m_i_login_status == STATUS_MEMBER )
				return true; // 회원
			else
				return false; // 비회원
		}
		
		return true;
	}

	protected void setTestValue()
	{
		// Fixed profile that do_next_state later sends with GDMSLoginReq when no authentication
		// service is used.
		GlobalData._GData.MyInfo.UserNickName	= "USER";			//	[aCharACII]			닉네임
		GlobalData._GData.MyInfo.UserNation		= "KOR";			//	[aCharACII]			국적
		GlobalData._GData.MyInfo.UserSex		= "M";				//	[aCharACII]			성별(M/F)
		GlobalData._GData.MyInfo.UserBirthday	= "19880422";		//	[aCharACII]			생일(YYYYMMDD)
		GlobalData._GData.MyInfo.UserImageID	= string.Empty;		//	[aCharACII]			이미지ID (TCID의 경우)
		GlobalData._GData.MyInfo.UserImageType	= "1";				//	[aCharACII]			이미지타입(사진:0, TCID:1)
		GlobalData._GData.MyInfo.UserImageURL	= string.Empty;		//	[aCharACII]			이미지URL (사진의 경우)
		GlobalData._GData.MyInfo.UserMDN		= "01000000000";	//	[aCharACII]		단말기번호
		GlobalData._GData.MyInfo.UserMessageYN	= "Y";				///< [aCharACII]		메시지 수신(Y/N)		
		GlobalData._GData.MyInfo.UserAccountID	= "TEST_USER_ACCOUNT";
		
		// The player is also stored in FriendRankList under their own account ID, with
		// FriendIsMine set to "Y".
		BuddyInfo friend1 = new BuddyInfo();
		
		friend1.FriendID			= GlobalData._GData.MyInfo.UserAccountID;
		friend1.FriendImageURL		= string.Empty;
		friend1.FriendMessageYN		= "Y";
		friend1.FriendName			= GlobalData._GData.MyInfo.UserNickName;
		friend1.FriendMDN			= GlobalData._GData.MyInfo.UserMDN;
		friend1.FriendIsMine		= "Y";
		
		GlobalData._GData.FriendRankList[ friend1.FriendID ] = friend1; 
	}
	
	/// <summary>
	/// Stores the status read by isRegistered and DoNext_After_T_Store_Agreement and stops the
	/// timeout, but leaves m_login_state unchanged.
	/// </summary>
	public void do_result_authTstore ( int auth_status )
	{
		m_i_login_status = auth_status;
		t_store_timeout_stop();
	}

	public void do_next_state()
	{
		if(m_login_state == enLOGIN_STATE.LOGO_T_STORE)
		{
			GUI_Util.Show_Hide_GUI( Logo_Tstore, false );
							
			if(isRegistered() == false)		// T Store 회원가입...
			{
				m_login_state = enLOGIN_STATE.GET_AGREEMENT;		
				GUI_Util.Show_Hide_GUI(Agreement_Root, true);
			}
			else							// T Store 회원...
			{
				m_login_state = enLOGIN_STATE.LOGO_COMPANY;		
				GUI_Util.Show_Hide_GUI(Logo_Company, true);
				
				// The login request goes out together with a 10 second timer that only the
				// LOGO_COMPANY branch below stops.
				NeoInterface neo_if = NeoInterface.Instance;
				neo_if.GDMSLoginReq( GlobalData._GData.MyInfo );
				nt_timeout_start();
			}
		}
		else if(m_login_state == enLOGIN_STATE.GET_AGREEMENT)
		{
			m_login_state = enLOGIN_STATE.LOGO_COMPANY;		
			GUI_Util.Show_Hide_GUI(Agreement_Root, false);
			
			GUI_Util.Show_Hide_GUI(Logo_Company, true);
			TSGC_APIManager.showToast("게임 서버에 연결중입니다...");
			NeoInterface neo_if = NeoInterface.Instance;
			neo_if.GDMSLoginReq( GlobalData._GData.MyInfo );
			nt_timeout_start();
		}
		else if(m_login_state == enLOGIN_STATE.LOGO_COMPANY)
		{
			// This branch is the only place the server-login timer is stopped.
			nt_timeout_stop();

			m_login_state = enLOGIN_STATE.LOGO_TITLE;		
			
			// Every other screen is hidden, so the title shows alone whichever path led here.
			GUI_Util.Show_Hide_GUI(	Agreement_Root, false );

			GUI_Util.Show_Hide_GUI(	Logo_Company, false );
			GUI_Util.Show_Hide_GUI(	Logo_Tstore, false );

			GUI_Util.Show_Hide_GUI(	Logo_TItle, true );
			
			// Update counts this down and, after about 2 seconds, calls do_next_state, which loads
			// GameModeSelect.
			m_f_show_logo_title		= 2.0f;		
			m_is_show_logo_title	= true;
			
			SoundManager.PlayMainBGM();
		}
		else if(m_login_state == enLOGIN_STATE.LOGO_TITLE)
		{
			Application.LoadLevel("GameModeSelect");
		}
		else
		{
			Debug.LogWarning( "Undefined state is selected!!" );
		}
	}

	public void Btn_Click_Agreement()
	{
		// A click counts only when the box is ticked and no earlier click is still pending.
		if((m_is_click_agreement == false) && (m_is_click_check == true))
		{
			m_is_click_agreement	= true;
			m_f_click_agreement		= 2.0f;	
		}
		
	}
	
	/// <summary>
	/// Runs 2 seconds after an accepted agreement click: NO_MEMBER opens the join page,
	/// DISABLE_CONNECTION re-enables the connection with GCID, and MEMBER does nothing.
	/// </summary>
	protected void DoNext_After_T_Store_Agreement()
	{
		if(m_is_click_check == false)
			return;
		
		if(m_i_login_status == STATUS_NO_MEMBER)
		{
			TSGC_APIManager.showToast("T store 회원 가입 페이지 실행");
			TSGC_APIManager.invokeTstoreJoinPage();
		}
		else if(m_i_login_status == STATUS_DISABLE_CONNECTION)
		{
			TSGC_APIManager.enableGameCenterConnection( GCID, null );
		}
	}
	
	public void Btn_Click_Check()
	{
		// Toggling is locked while an agreement click is pending, so the box cannot be unticked
		// before DoNext_After_T_Store_Agreement checks it.
		if((null != Check_Agreement) && (false == m_is_click_agreement))
		{
			m_is_click_check = !m_is_click_check;
			
			refreshCheck();
		}
		else
		{
			Debug.Log("Check_Agreement UISprite is null!!");
		}
	}
	
	protected void refreshCheck()
	{
		Check_Agreement.enabled = m_is_click_check;
	}

	public void ShowLoginRetryPopup(enLOGIN_TIMEOUT _timeout_type)
	{
		if(GUI_System_popup.shared != null)
		{
			// The timeout type decides which login YES repeats, while NO always quits through
			// login_exit.
			if(_timeout_type == enLOGIN_TIMEOUT.NT_LOGIN_TIMEOUT)
			{
				GUI_System_popup.shared.dele_btn_click_yes	= login_retry_nt;	
			}
			else if(_timeout_type == enLOGIN_TIMEOUT.TSTORE_LOGIN_TIMEOUT)
			{
				GUI_System_popup.shared.dele_btn_click_yes	= login_retry_tstore;	
			}
			
			GUI_System_popup.shared.BackUIType			= enPOPBACK_TYPE.NONE;
			GUI_System_popup.shared.dele_btn_click_no	= login_exit;
			
			GUI_System_popup.shared.PopupMsg	= "로그인에 성공하지 못했습니다. 다시 시도하시겠습니까? 'NO'를 선택하면 게임이 종료됩니다.";
			GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO );
		}		
	}
	
	protected void nt_timeout_start()
	{
		m_is_nt_login_timeout	= true;
		m_f_nt_login_timeout	= 10.0f;
	}
	
	protected void nt_timeout_stop()
	{
		m_is_nt_login_timeout = false;
		GUI_System_popup.shared.ClearPopup();
	}
	
	protected void t_store_timeout_start()
	{
		m_is_tstore_login_timeout	= true;
		m_f_tstore_login_timeout	= 10.0f;
	}
	
	protected void t_store_timeout_stop()
	{
		m_is_tstore_login_timeout = false;
		GUI_System_popup.shared.ClearPopup();
	}
	
	/// <summary>
	/// Resends the server login with the current profile and re-arms the 10 second wait, so each
	/// retry can time out and prompt again.
	/// </summary>
	protected void login_retry_nt()
	{
		NeoInterface neo	= NeoInterface.Instance; 
		
		if(neo != null)
		{
			neo.GDMSLoginReq( GlobalData._GData.MyInfo );
		}
		
		nt_timeout_start();
	}
	
	protected void login_retry_tstore()
	{
		TSGC_APIManager.showToast("T 스토어 서버에 연결중입니다...");
		
		TSGC_APIManager.authTstore(null);
		t_store_timeout_start();
	}
	
	protected void login_exit()
	{
		Application.Quit();
	}

	// Update is called once per frame
	void Update () 
	{
		// Each timer here follows the same pattern: subtract Time.deltaTime, then on reaching zero
		// clear the flag before acting so the action runs once. For example, a 2 second timer at
		// 60 frames per second fires on about the 120th frame.
		if(m_is_click_agreement == true)
		{
			m_f_click_agreement -= Time.deltaTime;
			if(m_f_click_agreement <= 0.0f)
			{
				DoNext_After_T_Store_Agreement();
				m_f_click_agreement		= 0.0f;	
				m_is_click_agreement	= false;
			}
		}
		
		if(m_is_show_logo_Tstore == true)
		{
			m_f_show_logo_Tstore -= Time.deltaTime;
			if(m_f_show_logo_Tstore <= 0.0f)
			{
				m_is_show_logo_Tstore = false;
				m_f_show_logo_Tstore = 0.0f;
				
				do_next_state();
			}
		}
		
		if(m_is_show_logo_company == true)
		{
			m_f_show_logo_company -= Time.deltaTime;
			if(m_f_show_logo_company <= 0.0f)
			{
				m_is_show_logo_company = false;
				m_f_show_logo_company = 0.0f;
				
				do_next_state();
			}
		}
		
		if(m_is_show_logo_title == true)
		{
			m_f_show_logo_title -= Time.deltaTime;
			if(m_f_show_logo_title <= 0.0f)
			{
				m_is_show_logo_title = false;
				m_f_show_logo_title = 0.0f;
				
				do_next_state();
			}
		}
		
		// The flag is cleared before the popup opens, so one timeout shows one popup until a retry
		// re-arms it.
		if(m_is_nt_login_timeout == true)
		{
			m_f_nt_login_timeout -= Time.deltaTime;
			if(m_f_nt_login_timeout <= 0.0f)
			{
				m_is_nt_login_timeout = false;
				ShowLoginRetryPopup(enLOGIN_TIMEOUT.NT_LOGIN_TIMEOUT);
			}
		}
		
		if(m_is_tstore_login_timeout == true)
		{
			m_f_tstore_login_timeout -= Time.deltaTime;
			if(m_f_tstore_login_timeout <= 0.0f)
			{
				m_is_tstore_login_timeout = false;
				ShowLoginRetryPopup(enLOGIN_TIMEOUT.TSTORE_LOGIN_TIMEOUT);
			}
		}
	}
	
}
