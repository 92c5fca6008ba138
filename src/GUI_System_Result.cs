/*
 * Runs the end-of-run result panel and registers it as the static singleton. It is hidden by
 * moving it to y=3000. The setters pass each figure to NGUIHelper_Display_score under a fixed key.
 * Both retry and main menu first send the best-record and gem requests and note the chosen exit in
 * m_next_menu. When Res_ChangeBestRecord is called, it reads that choice and either requests a
 * clover use or loads the mode-select scene.
 */
using UnityEngine;
using RenbeTra;
using RenbeTra.NetworkLib;

public class GUI_System_Result : MonoBehaviour
{
	public static GUI_System_Result shared = null;
	
	/// <summary>
	/// 0 means no choice is pending, 1 means retry, and 2 means return to the main menu.
	/// </summary>
	protected int m_next_menu = 0;

	void Awake()
	{	
		GUI_System_Result.shared = this;
	}
	// Use this for initialization
	void Start () {
		this.ShowHide(false);
	}
	
	public void ShowHide(bool _is_show)
	{
		// Showing moves the panel to the origin, and hiding moves it up by 3000 units.
		if(true == _is_show)
			this.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
		else
			this.transform.localPosition = new Vector3(0.0f, 3000.0f, 0.0f);
	}
	
	public void SetResultScore(int _score)
	{
		// Each key string selects which score display receives the number.
		NGUIHelper_Display_score.SetScore("Result_Score", _score);
	}
	
	public void SetResultBest(int _best_score)
	{
	    NGUIHelper_Display_score.SetScore("Result_Best", _best_score);
	}
	
	public void SetResultBonus(int _bonus)
	{
		NGUIHelper_Display_score.SetScore("Result_Bonus", _bonus);
	}
	
	public void SetResultGem(int _gem)
	{
		NGUIHelper_Display_score.SetScore("Result_Gem", _gem);
	}
	
	
	public void SetResultDistance(int _dist)
	{
		NGUIHelper_Display_score.SetScore("Result_Distance", _dist);
	}
	

	
	// Button Input
	void Btn_click_retry()
	{
		// A retry needs at least one clover. With none, the popup offers the main menu, and
		// Btn_click_mainmenu is its yes handler.
		if ( GlobalData._GData.MyInfo.CloverNum > 0 )
		{
			m_next_menu = 1;
			// The choice is stored before the requests are sent, so Res_ChangeBestRecord knows
			// where to go when it is called.
			req_changeBestRecord();
			req_earn_gem();
		}
		else
		{
			if ( null != GUI_System_popup.shared )
			{
				GUI_System_popup.shared.BackUIType = enPOPBACK_TYPE.NONE;
				GUI_System_popup.shared.dele_btn_click_yes = Btn_click_mainmenu;
				GUI_System_popup.shared.PopupMsg = "클로버가 부족합니다. 메인메뉴로 이동하시겠습니까?";
				GUI_System_popup.shared.DispPopup(enPOPUP_TYPE.POPUP_YES_NO);
			}
		}
	}
	
	
	void Btn_click_mainmenu()
	{
		m_next_menu = 2;
		req_changeBestRecord();
		req_earn_gem();
	}
	
	
	public void Res_ChangeBestRecord()
	{
		// Any other value, including 0, only resets, so a second call after the reset does
		// nothing.
		if ( 1 == m_next_menu )
			req_cloverUse();
		else if ( 2 == m_next_menu )
			Application.LoadLevel("GameModeSelect");
		
		// Clearing the choice stops it from acting again on a later call.
		m_next_menu = 0;
	}
	
	protected void req_cloverUse()
	{		
		NeoInterface neoInterface = NeoInterface.Instance;
		
		if ( null != neoInterface)
		{
			if( null != GlobalData._GData )
			{
				// The clover-use request sends the player's MyInfo from GlobalData.
				neoInterface.GDMSCloverUseReq(GlobalData._GData.MyInfo);
			}
			else
			{
				Debug.Log("Global._GData is null!!");
			}
		}
		else
		{
			Debug.LogError("neoInterface is null!!");
		}
	}

	protected void req_changeBestRecord()
	{		
		NeoInterface neoInterface = NeoInterface.Instance;
		
		if ( null != neoInterface )
		{
			if( null != GlobalData._GData )
			{
				RecordInfo recordInfo = new RecordInfo();
				// A missing RunningManager or PointManager sends 0 for that figure.
				if ( null != RunningManager.shared )
					recordInfo.WeekBestDistance = (uint)RunningManager.shared.TotalDist;
				else
					recordInfo.WeekBestDistance = 0;
					
				if ( null != PointManager.shared )
					recordInfo.WeekBestPoint = (uint)PointManager.shared.Score;
				else
					recordInfo.WeekBestPoint = 0;
				
				neoInterface.GDMSRecordReflashReq(GlobalData._GData.MyInfo, recordInfo);
			}
		}
	}
	
	protected void req_earn_gem()
	{
		NeoInterface neoInterface = NeoInterface.Instance;
		
				
		// If any of the three is missing, no gem request is sent and nothing is logged. The amount
		// sent is the number of point items collected, cast to uint.
		if ( null != neoInterface && null != GlobalData._GData && null != PointManager.shared )
		{
			neoInterface.GDMSGemAddReq(GlobalData._GData.MyInfo, (uint)PointManager.shared.NumPointItem);
		}
	}
	
}
