/*
 * Shows the end-of-run result dialog: digit sprites spell out score, distance and a dragon ball
 * count, and a best-record label appears when a weekly best is beaten. Awake publishes the
 * instance through shared. Start must run before any Display call, because it fills the slot
 * arrays by matching sprite names under the "Panel" object and wires the two buttons.
 * DpResultDialogBox opens the dialog, draws all three numbers, tints beaten records red and sends
 * a record update through NeoInterface. The restart button closes the dialog and resets
 * GamePlayManager, and the other button loads the GameModeSelect scene.
 */
using UnityEngine;

using RenbeTra.NetworkLib;

public class ResultDialogBox_GUI : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one published, and it stays null until any
	/// instance has woken.
	/// </summary>
	static	public	ResultDialogBox_GUI shared = null;
	void Awake()
	{
		shared = this;
	}
	
	//	게임 오브젝트.
	private GameObject m_RootObj		= null;
	/// <summary>
	/// Public, so it is assigned from outside this code. When null, the show and hide calls are
	/// skipped, but digit display still runs on the slot objects.
	/// </summary>
	public	GameObject m_DialogBox_Result = null;
	private	GameObject m_Btn_ReStart		= null;
	private	GameObject m_Btn_ExitGoMainMenu	= null;
	
	//	거리 출력용.
	private	GameObject[] m_DistanceDigit = null;
	/// <summary>
	/// Sprite names indexed by digit value, used by DisplayDistance and DisplayDragonBall.
	/// DisplayScore uses m_StrScore instead.
	/// </summary>
	private	string[] m_StrDigit = null;
	
	// 점수 출력용.
	private	string[] m_StrScore = null;
	/// <summary>
	/// Slots 0 to 6 hold digits, least significant first. Slots 7 and 8 hold the two comma sprites.
	/// </summary>
	private	GameObject[] m_ScoreDigit = null;
	
	// Dragon Ball
	private	GameObject[] m_DragonBallDigit = null;
	
	// Best score/Distance 표시여부.
	private	GameObject m_Best_Event = null;
	
	// 디지트 스프라이트
	UISprite[] m_DistDigitCom = new UISprite[7];
	/// <summary>
	/// Caches of the UISprite on each slot object, cleared and refilled at the start of every
	/// Display call. Sizes match the slot arrays: 7, 9 and 6.
	/// </summary>
	UISprite[] m_CacScoreCom = new UISprite[9];
	UISprite[] m_CacDBallCom = new UISprite[6];
	
	// Use this for initialization
	void Start () 
	{
		//=============================================================
		// 거리 , 점수판 준비.
		m_DistanceDigit = new GameObject[7];
		for(int i = 0; i< 7; i++)
		{
			m_DistanceDigit[i] = null;
		}
	
		m_StrDigit = new string[10];
		m_StrDigit[0]	= "Score_0";
		m_StrDigit[1]	= "Score_1";
		m_StrDigit[2]	= "Score_2";
		m_StrDigit[3]	= "Score_3";
		m_StrDigit[4]	= "Score_4";
		m_StrDigit[5]	= "Score_5";
		m_StrDigit[6]	= "Score_6";
		m_StrDigit[7]	= "Score_7";
		m_StrDigit[8]	= "Score_8";
		m_StrDigit[9]	= "Score_9";
		m_ScoreDigit = new GameObject[9];
		for(int i = 0; i< 9; i++)
		{
			m_ScoreDigit[i] = null;
		}
	
		// Score.
		m_StrScore = new string[10];
		m_StrScore[0] = "Meter_0";
		m_StrScore[1] = "Meter_1";
		m_StrScore[2] = "Meter_2";
		m_StrScore[3] = "Meter_3";
		m_StrScore[4] = "Meter_4";
		m_StrScore[5] = "Meter_5";
		m_StrScore[6] = "Meter_6";
		m_StrScore[7] = "Meter_7";
		m_StrScore[8] = "Meter_8";
		m_StrScore[9] = "Meter_9";
		
		m_DragonBallDigit = new GameObject[6];
		for(int i = 0; i< 6; i++)
		{
			m_DragonBallDigit[i] = null;
		}
		
		// 메인 루트 오브젝트를 찾습니다.
		m_RootObj = GameObject.Find("Panel");
		
		// Activated first so its children can be found, because GetComponentsInChildren without
		// arguments skips inactive objects. It is hidden again at the end of Start.
		if(m_DialogBox_Result != null)
		{
			m_DialogBox_Result.SetActive(true);
		}
		
		if(m_RootObj != null)
		{
			UIButton[] buttons = m_RootObj.GetComponentsInChildren<UIButton>();
			foreach(UIButton Ub in buttons)
			{
				if(Ub.gameObject.name == "Btn_RsReStart")
					m_Btn_ReStart = Ub.gameObject;
				else if(Ub.gameObject.name == "Btn_RsGoMainMenu")
					m_Btn_ExitGoMainMenu = Ub.gameObject;
			}
		
			// Each sprite is matched by exact object name. A name missing from the hierarchy
			// leaves its slot null, which later makes the matching Display call return early.
			// Every matched sprite starts hidden.
			UISprite[] Us_Digit = m_RootObj.GetComponentsInChildren<UISprite>();
			foreach(UISprite Us_Key in Us_Digit)
			{
				if(Us_Key.gameObject.name == "Text_best_Event")
				{
					m_Best_Event = Us_Key.gameObject;
					Us_Key.active = false;
				}
				
				if(Us_Key.gameObject.name == "Rst_Diatance_0")
				{
					m_DistanceDigit[0] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_Diatance_1")
				{
					m_DistanceDigit[1] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_Diatance_2")
				{
					m_DistanceDigit[2] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_Diatance_3")
				{
					m_DistanceDigit[3] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_Diatance_4")
				{
					m_DistanceDigit[4] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_Diatance_5")
				{
					m_DistanceDigit[5] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				// Slot 6 is the unit sprite shown after the distance digits, not a digit.
				if(Us_Key.gameObject.name == "Rst_Distance_m")
				{
					m_DistanceDigit[6] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				
				// 점수 디지트.
				if(Us_Key.gameObject.name == "Rst_ScorePos_0")
				{
					m_ScoreDigit[0] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_ScorePos_1")
				{
					m_ScoreDigit[1] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_ScorePos_2")
				{
					m_ScoreDigit[2] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_ScorePos_3")
				{
					m_ScoreDigit[3] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_ScorePos_4")
				{
					m_ScoreDigit[4] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_ScorePos_5")
				{
					m_ScoreDigit[5] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_ScorePos_6")
				{
					m_ScoreDigit[6] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				// Slots 7 and 8 are comma sprites that DisplayScore toggles according to digit
				// count.
				if(Us_Key.gameObject.name == "Rst_Comma_1")
				{
					m_ScoreDigit[7] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_Comma_2")
				{
					m_ScoreDigit[8] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				
				if(Us_Key.gameObject.name == "Rst_DragonBall_0")
				{
					m_DragonBallDigit[0] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_DragonBall_1")
				{
					m_DragonBallDigit[1] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_DragonBall_2")
				{
					m_DragonBallDigit[2] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_DragonBall_3")
				{
					m_DragonBallDigit[3] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_DragonBall_4")
				{
					m_DragonBallDigit[4] = Us_Key.gameObject;
					Us_Key.active = false;
				}
				if(Us_Key.gameObject.name == "Rst_DragonBall_5")
				{
					m_DragonBallDigit[5] = Us_Key.gameObject;
					Us_Key.active = false;
				}
			}
			
			// A button missing from the hierarchy simply gets no handler.
			if(m_Btn_ReStart != null)
			{
				UIEventListener.Get(m_Btn_ReStart).onClick += Btn_ReStartClick;
			}
			if(m_Btn_ExitGoMainMenu != null)
			{
				UIEventListener.Get(m_Btn_ExitGoMainMenu).onClick += Btn_ExitGoMMClick;
			}
		}
		
		if(m_DialogBox_Result != null)
		{
			m_DialogBox_Result.SetActive(false);
		}
	}
	
	private void RequestRankList()
	{
		// 디비서버한테 랭킹리스트 요청.
		NeoInterface netCom = NeoInterface.Instance;
		// Sends the player's info from GlobalData with the ranking list request.
		netCom.GDMSRankListReq(GlobalData._GData.MyInfo);
	}
	
	// 다시하기 버튼 처리.
	void Btn_ReStartClick(GameObject ubject)
	{
		// The dialog is hidden even when no GamePlayManager exists to reset.
		this.DpResultDialogBoxOff();
		
		if(GamePlayManager.shared != null)
		{
			GamePlayManager.shared.Reset();
		}
	}
	
	// 메인 메뉴로 가기.
	void Btn_ExitGoMMClick(GameObject ubject)
	{
		// Loading a scene this way replaces the current scene, destroying this object unless it
		// was marked to persist.
		Application.LoadLevel("GameModeSelect");
	}
	
	//	거리를 디스플레이한다.
	public void DisplayDistance(int a_Dist)
	{
		// Clamps to 0..999999 so the value fits the six digit slots. For example, 1234567 shows as
		// 999999.
		if(a_Dist < 0)
			a_Dist = 0;
		
		if(1000000 <= a_Dist)
			a_Dist = 999999;
		
		UISprite compSpr;
		
		int	i ;
		int[] BaseSmallDigit = new int[7];
		string cDigit = a_Dist.ToString();
		
		for(i = 0; i < 7; i++)
		{
			BaseSmallDigit[i] = 0;
			m_DistDigitCom[i] = null;
			if(m_DistanceDigit[i] != null)
			{
				compSpr = m_DistanceDigit[i].GetComponent<UISprite>();
				m_DistDigitCom[i] = compSpr;
				// Hides digit slots beyond the number's length. The check i < 6 keeps the unit
				// sprite in slot 6 out of this pass.
				if((cDigit.Length <= i) && (i < 6))
				{
					compSpr.color = Color.clear;
					compSpr.active = false;
				}
			}
		}
		
		int	gIdx = 0;
		for(i = 0; i < cDigit.Length; i++)
		{
			// Reverses the string so index 0 is the ones digit. For 305, slot 2 gets 3, slot 1
			// gets 0 and slot 0 gets 5.
			gIdx = cDigit.Length - 1 - i;
			BaseSmallDigit[gIdx] = int.Parse(cDigit[i].ToString());
		}

		
		// If any of the seven slots or their sprites is missing, the method returns with nothing
		// shown, and the slots hidden above stay hidden.
		for(int j = 0; j < 7; j++)
		{
			if(BaseSmallDigit[j] < 0 || 10 <= BaseSmallDigit[j])
				return;
			
			if(m_DistanceDigit[j] == null)
				return;
			
			if(m_DistDigitCom[j] == null)
				return;
		}
		
		// Only the used slots are lit, and setting them white clears any red tint left from an
		// earlier best-record display.
		for(int j = 0; j < cDigit.Length; j++)
		{
			m_DistDigitCom[j].active = true;
			m_DistDigitCom[j].color = Color.white;
			m_DistDigitCom[j].spriteName = m_StrDigit[BaseSmallDigit[j]];
		}
		
		// The unit sprite is shown whenever validation passes.
		m_DistDigitCom[6].active = true;
		m_DistDigitCom[6].color = Color.white;
	}
	
	public void DisplayScore(int a_Dist)
	{
		if(a_Dist < 0)
			a_Dist = 0;
		
		// Clamps to seven digits, matching digit slots 0..6.
		if(10000000 <= a_Dist)
			a_Dist = 9999999;
		
		UISprite compSpr;
		
		int	i ;
		int[] BaseSmallDigit = new int[9];
		string cDigit = a_Dist.ToString();
		
		for(i = 0; i < 9; i++)
		{
			BaseSmallDigit[i] = 0;
			m_CacScoreCom[i] = null;
			if(m_ScoreDigit[i] != null)
			{
				compSpr = m_ScoreDigit[i].GetComponent<UISprite>();
				m_CacScoreCom[i] = compSpr;
				// The check i < 7 leaves the comma slots to the comma pass below.
				if((cDigit.Length <= i) && (i < 7))
				{
					compSpr.color = Color.clear;
					compSpr.active = false;
				}
			}
		}

		int	gIdx = 0;
		for(i = 0; i < cDigit.Length; i++)
		{
			gIdx = cDigit.Length - 1 - i;
			BaseSmallDigit[gIdx] = int.Parse(cDigit[i].ToString());
		}
		
		
		for(int j = 0; j < 9; j++)
		{
			if(BaseSmallDigit[j] < 0 || 10 <= BaseSmallDigit[j])
				return;
			
			if(m_ScoreDigit[j] == null)
				return;
			
			if(m_CacScoreCom[j] == null)
				return;
		}
		
		
		for(int j = 0; j < cDigit.Length; j++)
		{
			m_CacScoreCom[j].active = true;
			m_CacScoreCom[j].color = Color.white;
			// Score digits take their names from m_StrScore, not m_StrDigit.
			m_CacScoreCom[j].spriteName = m_StrScore[BaseSmallDigit[j]];
		}
		
		// 컴마 처리.
		if(cDigit.Length <= 3)
		{
			// Commas follow thousands grouping: up to 3 digits shows none, 4 to 6 digits shows
			// slot 7 only, and 7 digits shows both. For example, 45210 lights slot 7 only.
			m_CacScoreCom[7].color = Color.clear;
			m_CacScoreCom[7].active = false;
			m_CacScoreCom[8].color = Color.clear;
			m_CacScoreCom[8].active = false;
		}
		else if(3 < cDigit.Length && cDigit.Length <= 6)
		{
			m_CacScoreCom[7].active = true;
			m_CacScoreCom[7].color = Color.white;
			m_CacScoreCom[8].active = false;
			m_CacScoreCom[8].color = Color.clear;
		}
		else if(6 < cDigit.Length)
		{
			m_CacScoreCom[7].active = true;
			m_CacScoreCom[7].color = Color.white;
			m_CacScoreCom[8].active = true;
			m_CacScoreCom[8].color = Color.white;
		}
		
	}
	
	public void DisplayDragonBall(int a_Dist)
	{
		if(a_Dist < 0)
			a_Dist = 0;
		
		// Clamps to six digits, one per slot. There is no unit sprite, so every slot past the
		// length is hidden, slot 5 included.
		if(1000000 <= a_Dist)
			a_Dist = 999999;
		
		UISprite compSpr;
		
		int	i ;
		int[] BaseSmallDigit = new int[6];
		string cDigit = a_Dist.ToString();
		
		for(i = 0; i < 6; i++)
		{
			BaseSmallDigit[i] = 0;
			m_CacDBallCom[i] = null;
			if(m_DragonBallDigit[i] != null)
			{
				compSpr = m_DragonBallDigit[i].GetComponent<UISprite>();
				m_CacDBallCom[i] = compSpr;
				if(cDigit.Length <= i)
				{
					compSpr.color = Color.clear;
					compSpr.active = false;
				}
			}
		}
		
		int	gIdx = 0;
		for(i = 0; i < cDigit.Length; i++)
		{
			gIdx = cDigit.Length - 1 - i;
			BaseSmallDigit[gIdx] = int.Parse(cDigit[i].ToString());
		}

		
		for(int j = 0; j < 6; j++)
		{
			if(BaseSmallDigit[j] < 0 || 10 <= BaseSmallDigit[j])
				return;
			
			if(m_DragonBallDigit[j] == null)
				return;
			
			if(m_CacDBallCom[j] == null)
				return;
		}
		
		for(int j = 0; j < cDigit.Length; j++)
		{
			m_CacDBallCom[j].active = true;
			m_CacDBallCom[j].color = Color.white;
			// Uses the same digit sprite names as the distance display.
			m_CacDBallCom[j].spriteName = m_StrDigit[BaseSmallDigit[j]];
		}
	}
	
	/// <summary>
	/// Shows the best-record label and tints every distance and score slot red, unit and commas
	/// included, whichever record was beaten.
	/// </summary>
	public void DisplayBestScEvent()
	{
		UISprite compSpr;
		
		if(m_Best_Event != null)
		{
			compSpr = m_Best_Event.GetComponent<UISprite>();
			compSpr.active = true;
			compSpr.color = Color.white;
		}
		
		for(int i = 0; i < 7; i++)
		{
			if(m_DistanceDigit[i] != null)
			{
				compSpr = m_DistanceDigit[i].GetComponent<UISprite>();
				if(compSpr != null)
				{
					compSpr.color = Color.red;
				}
			}
		}
		
		// 점수 디지트.
		for(int i = 0; i < 9; i++)
		{
			if(m_ScoreDigit[i] != null)
			{
				compSpr = m_ScoreDigit[i].GetComponent<UISprite>();
				if(compSpr != null)
				{
					compSpr.color = Color.red;
				}
			}
		}
		
	}

	//	점수 판 메소드.....
	public void DpResultDialogBox(int a_Score, int a_Distance, int a_DragonBall)
	{
		NeoInterface netCom = NeoInterface.Instance;
		
		if(m_DialogBox_Result != null)
		{
			m_DialogBox_Result.SetActive(true);
		}
		
		// The Display calls set visible digits to white, so the red tint below must come after
		// them.
		DisplayScore(a_Score);
		DisplayDistance(a_Distance);
		DisplayDragonBall(a_DragonBall);
		
		// 베이스 베스트 점수값 표시.
		
		UISprite compSpr;
		
		// Hides the best label first so it does not linger from a previous result.
		if(m_Best_Event != null)
		{
			compSpr = m_Best_Event.GetComponent<UISprite>();
			compSpr.color = Color.clear;
			compSpr.active = false;
		}
		
		// Compares the raw arguments, not the clamped display values, against the weekly bests in
		// GlobalData. Beating either one shows the label and sends the server update.
		if(GlobalData._GData.MyInfo.WeekBestPoint < a_Score ||
		   GlobalData._GData.MyInfo.WeekBestDistance < a_Distance)
		{
			if(m_Best_Event != null)
			{
				compSpr = m_Best_Event.GetComponent<UISprite>();
				compSpr.active = true;
				compSpr.color = Color.white;
			}
			
			// Only the beaten record is tinted. Unlike DisplayBestScEvent, the other number stays
			// white.
			if(GlobalData._GData.MyInfo.WeekBestPoint < a_Score)
			{
				for(int i = 0; i < 9; i++)
				{
					// 점수 디지트.
					if(m_ScoreDigit[i] != null)
					{
						compSpr = m_ScoreDigit[i].GetComponent<UISprite>();
						if(compSpr != null)
						{
							compSpr.color = Color.red;
						}
					}
				}
			}
			
			if(GlobalData._GData.MyInfo.WeekBestDistance < a_Distance)
			{
				for(int i = 0; i < 7; i++)
				{
					// 거리 디지트.
					if(m_DistanceDigit[i] != null)
					{
						compSpr = m_DistanceDigit[i].GetComponent<UISprite>();
						if(compSpr != null)
						{
							compSpr.color = Color.red;
						}
					}
				}
			}
			
			// Both values are sent even when only one beat the stored best, and the ints are cast
			// to uint.
			RecordInfo CEvtInfo = new RecordInfo();
			CEvtInfo.WeekBestPoint = (uint)a_Score;
			CEvtInfo.WeekBestDistance = (uint)a_Distance;
			netCom.GDMSRecordReflashReq(GlobalData._GData.MyInfo, CEvtInfo);
		}
    }
	
	public void DpResultDialogBoxOff()
	{
		if(m_DialogBox_Result != null)
			m_DialogBox_Result.SetActive(false);
	}
}
