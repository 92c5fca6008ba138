/*
 * Runs the main lobby: it shows the clover count, the days until the ranking resets and a
 * minute:second clover timer, and it switches between the main page and the clover purchase page.
 * Starting a game takes two steps. Btn_click_Start sends a clover-use request, and
 * ProcessCloverUseRes then either arms a 1 second timer that Update turns into loading the InGame
 * scene, or opens a need-clover popup whose YES leads to the purchase page. The store button
 * likewise waits 1 second in Update before calling GUI_Main_Store_Select.
 */
using UnityEngine;

public class GUI_MainRobby : MonoBehaviour {
	
	protected	bool				m_is_click_start	= false;
	protected	float				m_f_click_start		= 0.0f;
	protected	bool				m_is_clover_use_wait	= false;
	
	protected	bool				m_is_click_store	= false;
	protected	float				m_f_click_store		= 0.0f;

	public		UILabel				Notice_CloverAdd;
	public		UILabel				Notice_RankingReset;
	
	public		UILabel				Notice_CloverRemain;
	
	public		GameObject			goMainPage;
	public		GameObject			goCloverBuy;
	
	public		GameObject			goBtnStartStore;
	public		GameObject			goBackButton;
	
	protected	int					m_i_ranking_reset_day;
	
	protected	float				m_f_clover_add_reference_time	= 480.0f;

	public static GUI_MainRobby		shared = null;

	/// <summary>
	/// SelMainPage and SelCloverBuy set the same four objects to opposite states, skipping any
	/// unassigned reference.
	/// </summary>
	public void SelMainPage()
	{
		if(null != goMainPage)			GUI_Util.Active_Hide_GUI(goMainPage, true);
		if(null != goCloverBuy)			GUI_Util.Active_Hide_GUI(goCloverBuy, false);
		
		if(null != goBtnStartStore)		GUI_Util.Active_Hide_GUI(goBtnStartStore, true);
		if(null != goBackButton)		GUI_Util.Active_Hide_GUI(goBackButton, false);
	}
	
	public void SelCloverBuy()
	{
		if(null != goMainPage)				GUI_Util.Active_Hide_GUI(goMainPage, false);
		if(null != goCloverBuy)			GUI_Util.Active_Hide_GUI(goCloverBuy, true);
		
		if(null != goBtnStartStore)		GUI_Util.Active_Hide_GUI(goBtnStartStore, false);
		if(null != goBackButton)		GUI_Util.Active_Hide_GUI(goBackButton, true);
	}
	
	/// <summary>
	/// Up to five sprites named clover_back_0 to clover_back_4 are lit, and the overflow goes to a
	/// label. A count of 7 shows "+2" with all five lit; 3 shows an empty label with sprites 0 to 2
	/// on and 3 to 4 off; a negative count lights none.
	/// </summary>
	public void ShowCloverNum(int _count)
	{
		if(_count > 5)				Notice_CloverRemain.text	= "+" + (_count - 5);
		else														Notice_CloverRemain.text	= string.Empty;
		
		_count = Mathf.Clamp(_count, 0, 5);
		
		
		string	str_root = "clover_back_";
		string	str_sel_back;
		
		for(int i = 0; i < _count; ++i)
		{
			str_sel_back	= str_root + i;
			
			NGUIHelper_Mono_Trigger.shared[str_sel_back].EnabledUISprite(true);
		}
		
		for(int i = _count; i < 5; ++i)
		{
			str_sel_back	= str_root + i;
			
			NGUIHelper_Mono_Trigger.shared[str_sel_back].EnabledUISprite(false);
		}
	}
	
	public void ShowRankingResetTime(int _day)
	{
		m_i_ranking_reset_day		= _day;
		Notice_RankingReset.text	= m_i_ranking_reset_day + "일 후 마감";
	}
	
	/// <summary>
	/// Splits seconds into whole minutes and the remaining whole seconds, both truncated: 125.5
	/// gives 2 minutes and (int)(0.0917 × 60) = 5 seconds, shown as "02:05"; zero or less shows
	/// "00:00".
	/// </summary>
	public void ShowCloverAddTime(float clover_add_timer)
	{
		int			show_min	= 0; 
		int			show_sec	= 0; 
		
		if(clover_add_timer > 0.0f)
		{
			show_min	= (int)(clover_add_timer / 60.0f);
			
			float		@decimal		= (clover_add_timer / 60.0f) - show_min;
			
			show_sec	= (int)(@decimal * 60.0f);
		}
		
		Notice_CloverAdd.text	= show_min.ToString("00") + ":" + show_sec.ToString("00");
	}

	protected void ProcessCloverAddReq()
	{
		RenbeTra.NetworkLib.NeoInterface neo_if = RenbeTra.NetworkLib.NeoInterface.Instance;
		neo_if.GDMSCloverAddReq(GlobalData._GData.MyInfo);
	}
	
	public void ProcessCloverAddRes()
	{
		ShowCloverNum( (int)GlobalData._GData.MyInfo.CloverNum );
	}
	
	protected void ProcessCloverUseReq()
	{
		RenbeTra.NetworkLib.NeoInterface neo_if = RenbeTra.NetworkLib.NeoInterface.Instance;
		// The wait flag is set only when the request call returns 0, and Btn_click_Start ignores
		// clicks while it is set.
		m_is_clover_use_wait = 0 == neo_if.GDMSCloverUseReq(GlobalData._GData.MyInfo);
	}
	
	public void ProcessCloverUseRes( bool bStart )
	{
		// Cleared for either answer, so after the need-clover popup the player can press start
		// again.
		m_is_clover_use_wait = false;
		
		if(bStart)
		{
			if(GUI_Loading_popup.shared != null)
			{
				GUI_Loading_popup.shared.ShowHide_Loading(true);
			}
			
			// The start flag is set only after the server accepts the clover use; while the
			// request is waiting, m_is_clover_use_wait keeps Btn_click_Start from sending another.
			m_is_click_start = true;
			m_f_click_start = 1.0f;
		}
		else
		{
			if(GUI_System_popup.shared != null)
			{
				GUI_System_popup.shared.BackUIType			= enPOPBACK_TYPE.NONE;
				GUI_System_popup.shared.dele_btn_click_yes	= dele_need_clover_popup_yes;
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_NEED_CLOVER );
			}
		}
	}

	public void Btn_click_Start()
	{
		if(false == m_is_click_start && false == m_is_clover_use_wait)
		{
			ProcessCloverUseReq();
		}
		
	}

	public void Btn_click_Store()
	{
		if(false == m_is_click_store)
		{
			m_is_click_store		= true;
			m_f_click_store			= 1.0f;
		}
	}
	
	public void Btn_click_Clover_charge()
	{
		SelCloverBuy();
	}
	
	public void Btn_click_Ruby_charge()
	{
	}

	void Awake()
	{
		shared = this;
	}
	
	// Use this for initialization
	void Start () 
	{
		ShowCloverNum( (int)GlobalData._GData.MyInfo.CloverNum );
		
		SelMainPage();
		
		// Integer division by 86400 turns seconds into whole days and drops the remainder: 200000
		// gives 2.
		ShowRankingResetTime( (int)(GlobalData._GData.MyInfo.RemainRankInitTime / 86400u) );
	}

	protected	void dele_need_clover_popup_yes()
	{
		SelCloverBuy();
	}

	// Update is called once per frame
	void Update () 
	{
		// Armed for 1 second by ProcessCloverUseRes; the flag is cleared before the scene load so
		// the load is requested once.
		if(m_is_click_start == true)
		{
			m_f_click_start		-= Time.deltaTime;
			
			if(m_f_click_start <= 0.0f)
			{
				m_is_click_start	= false;
				
				
				Application.LoadLevel("InGame");
			}
		}
		
		if(m_is_click_store == true)
		{
			m_f_click_store	-= Time.deltaTime;
			
			if(m_f_click_store <= 0.0f)
			{
				// Cleared before calling SelStore, so a new Btn_click_Store is accepted only after
				// this one fires.
				m_is_click_store	= false;
				
				
				GUI_Main_Store_Select.shared.SelStore();
			}
		}
	}
}
