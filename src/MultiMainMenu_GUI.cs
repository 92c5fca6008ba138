/*
 * Fits the multiplayer main menu, laid out for a 720x1280 reference screen, to the real screen
 * size and wires its buttons to scene loads or quitting. Start rescales every button, image
 * button, sprite and top-level label under the object named "Panel", and records the digit, comma
 * and clover sprites that DisplayDistance, DisplayScore and DisplayClover later show or hide.
 * OnGUI validates and echoes the stored e-mail and password strings. FixedUpdate dispatches queued
 * network responses one per step, and re-sends the login after OnApplicationPause reports that the
 * app has resumed.
 */
using UnityEngine;
using LitJson;
using RenbeTra.NetworkLib;
using RenbeTra.NetworkLib.Network;

public class MultiMainMenu_GUI : MonoBehaviour
{
	private GameObject m_RootObj;
	/// <summary>
	/// Scratch values reused by every rescaling step in Start; they hold no state between calls.
	/// </summary>
	private float m_CacValueXX;
	private float m_CacValueYY;
	/// <summary>
	/// Ratio of the real screen to the 720x1280 reference, e.g. a 1080x1920 screen gives 1.5 on
	/// both axes.
	/// </summary>
	private float m_ScaleXX;
	private float m_ScaleYY;

	GameObject m_Btn_CloverStore = null;
	GameObject m_Btn_RubyStore = null;
	
	GameObject m_Btn_Exit = null;
	GameObject m_GameStartBT = null;
	GameObject m_Btn_Option = null;

	private string m_EMailStr = string.Empty;
	private string m_PassWordStr = string.Empty;
	private UILabel m_E_MailInput_LV = null;
	private UILabel m_PassWordInput_LV = null;

	private int m_PushCount = 0;			//back스마트폰 버튼 클릭 여러번 못하도록 하기 위해

	/// <summary>
	/// Slots 0..2 are the ones, tens and hundreds digit sprites, filled by name in Start.
	/// </summary>
	GameObject[] m_DistanceDigit;
	string[] m_StrSmd;
	UISprite[] m_DistDigitCom = new UISprite[3];

	/// <summary>
	/// Slots 0..6 hold score digits from the ones place upward; slots 7 and 8 hold the thousands
	/// and millions comma sprites.
	/// </summary>
	GameObject[] m_ScoreDigit;
	string[] m_StrDigit;
	UISprite[] m_CacScoreCom = new UISprite[9];


	GameObject m_Bg_Loading = null;
	GameObject m_LoadingPlane = null;

	UISprite[] m_CloverCom;	

	void Start()
	{
		m_DistanceDigit = new GameObject[3];
		for(int ii = 0; ii < 3; ++ii)
			m_DistanceDigit[ii] = null;

		m_StrSmd = new string[10];
		m_StrSmd[0] = "smd_0";
		m_StrSmd[1] = "smd_1";
		m_StrSmd[2] = "smd_2";
		m_StrSmd[3] = "smd_3";
		m_StrSmd[4] = "smd_4";
		m_StrSmd[5] = "smd_5";
		m_StrSmd[6] = "smd_6";
		m_StrSmd[7] = "smd_7";
		m_StrSmd[8] = "smd_8";
		m_StrSmd[9] = "smd_9";

		m_ScoreDigit = new GameObject[9];
		for(int ii = 0; ii < 9; ++ii)
			m_ScoreDigit[ii] = null;

		
		m_StrDigit = new string[10];
		m_StrDigit[0] = "Score_0";
		m_StrDigit[1] = "Score_1";
		m_StrDigit[2] = "Score_2";
		m_StrDigit[3] = "Score_3";
		m_StrDigit[4] = "Score_4";
		m_StrDigit[5] = "Score_5";
		m_StrDigit[6] = "Score_6";
		m_StrDigit[7] = "Score_7";
		m_StrDigit[8] = "Score_8";
		m_StrDigit[9] = "Score_9";

		m_CloverCom = new UISprite[5];
		for(int ii = 0; ii < 5; ++ii)
			m_CloverCom[ii] = null;
		
		SoundManager.PlayMainBGM();

		// Every later size and position is multiplied by these factors, so a 720x1280 screen
		// leaves the layout unchanged.
		m_ScaleXX = (float)Screen.width / 720.0f;
		m_ScaleYY = (float)Screen.height / 1280.0f;


		//재화및 개체등의 별도 UI배치
		m_RootObj = GameObject.Find("Panel");
		if(m_RootObj != null)
		{
			//해상도 변경에 맞추어 버튼들 크기 설정
			UIButton[] bt_LV = m_RootObj.GetComponentsInChildren<UIButton>();
			foreach(UIButton OneBt in bt_LV)
			{
				m_CacValueXX = OneBt.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;

				m_CacValueYY = OneBt.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				OneBt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);


				//해상도 변경에 맞추어 버튼들 위치 설정
				m_CacValueXX = OneBt.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;

				m_CacValueYY = OneBt.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				// World position is scaled the same way and z is forced to 0.
				OneBt.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
			}

			UIImageButton[] imgBt_LV = m_RootObj.GetComponentsInChildren<UIImageButton>();
			foreach(UIImageButton OneImgBt in imgBt_LV)
			{
				// Image buttons that also carry a UIButton were already scaled in the previous
				// loop, and skipping them keeps the factor from being applied twice.
				if(OneImgBt.GetComponent<UIButton>() != null)
					continue;
				m_CacValueXX = OneImgBt.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = OneImgBt.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				OneImgBt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
				
				m_CacValueXX = OneImgBt.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = OneImgBt.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				OneImgBt.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
			}
			
			UISprite[] CombSt_LV = m_RootObj.GetComponentsInChildren<UISprite>();
			foreach(UISprite OneSt in CombSt_LV)
			{
				// Digit and comma sprites are recorded by name and hidden until DisplayDistance or
				// DisplayScore shows them; they still fall through to the scaling below.
				if(OneSt.gameObject.name == "Rst_DLevel_0")
				{	m_DistanceDigit[0] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_DLevel_1")
				{	m_DistanceDigit[1] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_DLevel_2")
				{	m_DistanceDigit[2] = OneSt.gameObject;
					OneSt.active = false;
				}

				if(OneSt.gameObject.name == "Rst_ScorePos_0")
				{	m_ScoreDigit[0] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_ScorePos_1")
				{	m_ScoreDigit[1] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_ScorePos_2")
				{	m_ScoreDigit[2] = OneSt.gameObject;
					OneSt.active = false;
				}

				if(OneSt.gameObject.name == "Rst_ScorePos_3")
				{	m_ScoreDigit[3] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_ScorePos_4")
				{	m_ScoreDigit[4] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_ScorePos_5")
				{	m_ScoreDigit[5] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_ScorePos_6")
				{	m_ScoreDigit[6] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_Score_Comma_1")
				{	
					m_ScoreDigit[7] = OneSt.gameObject;
					OneSt.active = false;
				}
				if(OneSt.gameObject.name == "Rst_Score_Comma_2")
				{	
					m_ScoreDigit[8] = OneSt.gameObject;
					OneSt.active = false;
				}



				// Clover sprites are only recorded here; DisplayClover sets their visibility.
				if(OneSt.gameObject.name == "Item_Clover_0")	m_CloverCom[0] = OneSt;
				if(OneSt.gameObject.name == "Item_Clover_1")	m_CloverCom[1] = OneSt;
				if(OneSt.gameObject.name == "Item_Clover_2")	m_CloverCom[2] = OneSt;
				if(OneSt.gameObject.name == "Item_Clover_3")	m_CloverCom[3] = OneSt;
				if(OneSt.gameObject.name == "Item_Clover_4")	m_CloverCom[4] = OneSt;
				
				// Sprites with these names keep their size and position untouched.
				if(OneSt.gameObject.name != "Background" &&
				   OneSt.gameObject.name != "Checkmark" &&
				   OneSt.gameObject.name != "MyLabel")
				{
					m_CacValueXX = OneSt.transform.localScale.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					
					m_CacValueYY = OneSt.transform.localScale.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					OneSt.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
					
					// A sprite at local (0,0) is still resized but keeps its position, so it stays
					// centred on its parent.
					if(OneSt.transform.localPosition.x == 0.0f && OneSt.transform.localPosition.y == 0.0f)
						continue;
					
					m_CacValueXX = OneSt.transform.position.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					
					m_CacValueYY = OneSt.transform.position.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					OneSt.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, OneSt.transform.position.z);					
				}
			}

			UILabel[] lb_LV = m_RootObj.GetComponentsInChildren<UILabel>();
			foreach(UILabel OneLb in lb_LV)
			{
				// The two input labels are captured before the parent test, so they are found even
				// when nested below another object.
				if(OneLb.gameObject.name == "E_MailInput")
					m_E_MailInput_LV = OneLb;
				if(OneLb.gameObject.name == "PassWordInput")
					m_PassWordInput_LV = OneLb;

				// Only labels that are direct children of "Panel" are rescaled.
				if(OneLb.transform.parent.name != "Panel")
					continue;

				m_CacValueXX = OneLb.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = OneLb.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				OneLb.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
				
				m_CacValueXX = OneLb.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = OneLb.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				OneLb.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, OneLb.transform.position.z);
			}


			// FindChild searches only direct children of the root, so each button must sit
			// directly under "Panel"; a missing one simply gets no click handler.
			Transform Btn_CloverStore_Tr = m_RootObj.transform.FindChild("Btn_CloverStore");
			if(Btn_CloverStore_Tr != null)
				m_Btn_CloverStore = Btn_CloverStore_Tr.gameObject;
			if(m_Btn_CloverStore != null)
				UIEventListener.Get(m_Btn_CloverStore).onClick += Btn_CloverStore;
			
			Transform Btn_RubyStore_Tr = m_RootObj.transform.FindChild("Btn_RubyStore");
			if(Btn_RubyStore_Tr != null)
				m_Btn_RubyStore = Btn_RubyStore_Tr.gameObject;
			if(m_Btn_RubyStore != null)
				UIEventListener.Get(m_Btn_RubyStore).onClick += Btn_RubyStore;
			
			Transform Btn_Exit_Tr = m_RootObj.transform.FindChild("Btn_Exit");
			if(Btn_Exit_Tr != null)
				m_Btn_Exit = Btn_Exit_Tr.gameObject;
			if(m_Btn_Exit != null)
				UIEventListener.Get(m_Btn_Exit).onClick += Btn_ExitClick;

			Transform Btn_GameStart_Tr = m_RootObj.transform.FindChild("Btn_GameStart");
			if(Btn_GameStart_Tr != null)
				m_GameStartBT = Btn_GameStart_Tr.gameObject;
			if(m_GameStartBT != null)
				UIEventListener.Get(m_GameStartBT).onClick += Btn_GameStartClick;
			
			Transform Btn_Option_Tr = m_RootObj.transform.FindChild("Btn_Option");
			if(Btn_Option_Tr != null)
				m_Btn_Option = Btn_Option_Tr.gameObject;
			if(m_Btn_Option != null)
				UIEventListener.Get(m_Btn_Option).onClick += Btn_OptionClick;



			// The background and loading planes are resized but not moved.
			Transform BackPlane_Tr = m_RootObj.transform.FindChild("BackgroundPlane");
			if(BackPlane_Tr != null)
			{
				m_CacValueXX = BackPlane_Tr.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = BackPlane_Tr.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				BackPlane_Tr.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
			}
			
			Transform Bg_LoadingPlane_Tr = m_RootObj.transform.FindChild("Bg_LoadingPlane");	
			if(Bg_LoadingPlane_Tr != null)
			{
				m_CacValueXX = Bg_LoadingPlane_Tr.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = Bg_LoadingPlane_Tr.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				Bg_LoadingPlane_Tr.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
				
				m_LoadingPlane = Bg_LoadingPlane_Tr.gameObject;
			}
		}
	}



	private void Btn_CloverStore(GameObject ubject)
	{
		Application.LoadLevel("CloverStore");
	}

	private void Btn_RubyStore(GameObject ubject)
	{
		Application.LoadLevel("RubyStore");
	}

	private void Btn_ExitClick(GameObject ubject)
	{
		Debug.Log("App Exit");
		Application.Quit();
	}

	private void Btn_GameStartClick(GameObject ubject)
	{
	}

	private void Btn_OptionClick(GameObject ubject)
	{
		Application.LoadLevel("ConfigureBase");
	}










	/// <summary>
	/// Immediate-mode GUI runs each GUI event and shows at most one message, returning at the first
	/// failed check.
	/// </summary>
	void OnGUI()
	{
		//메일주소나 패스워드가 공백일때 표시하지 않음(검사불가로 표시 안함)
		if(m_EMailStr == string.Empty ||
		   m_PassWordStr == string.Empty)
			return;


		Rect TempLb_LV = new Rect(10, 20, 512, 64);


		//한글 입력제한(영문과 숫자만 입력 가능)
		char[] CacM = m_EMailStr.ToCharArray();
		foreach(char OneChar in CacM)		//영문이 아닌 또는 숫자가 아닌 유니코드라면(즉 한글이나 다른언어라면)
		{
			// OtherLetter covers letters without case, such as Hangul syllables; Latin letters and
			// digits fall into other categories and pass.
			if(char.GetUnicodeCategory(OneChar) == System.Globalization.UnicodeCategory.OtherLetter)
			{
				GUI.Label(TempLb_LV, "ID는 E_Mail 영문주소만 가능합니다.");
				return;
			}
		}

		char[] CacP = m_PassWordStr.ToCharArray();
		foreach(char OneChar in CacP)		//영문이 아닌 또는 숫자가 아닌 유니코드라면(즉 한글이나 다른언어라면)
		{
			if(char.GetUnicodeCategory(OneChar) == System.Globalization.UnicodeCategory.OtherLetter)
			{
				GUI.Label(TempLb_LV, "Password는 영문과숫자로 공백없이 입력해 주세요.");
				return;
			}
		}




		//메일주소와 패스워드를 표시(이전에 입력받았던 것이므로)
		if(m_EMailStr == "aaaaaaaa11@bbbbbb.com" ||
		   m_PassWordStr == "Password")
		{
			GUI.Label(TempLb_LV, "이미 존재하는 ID입니다. \n또는 (Password)라는 문장은 패스워드로 \n사용할 수 없어요.");		//이미 존재하는 아이디 또는 쿼리에서 특별 지정문자열로 사용하는 패스워드
			return;
		}

		// The ID is drawn at y 20 and the password line below it at y 40.
		string Message_LV = "ID : " + m_EMailStr;	

		GUI.Label(TempLb_LV, Message_LV);
		
		
		Message_LV = "Password : " + m_PassWordStr;	
		
		TempLb_LV = new Rect(10, 40, 256, 64);		
		GUI.Label(TempLb_LV, Message_LV);
	}


	/// <summary>
	/// Shows a distance in thousands on three digit sprites, e.g. 45678 becomes 45, drawn as 4 and
	/// 5.
	/// </summary>
	public void DisplayDistance(int a_Dist)
	{
		if(a_Dist < 0)
			a_Dist = 0;

		// Clamping to 999999 keeps the value at three digits or fewer after the division.
		if(1000000 <= a_Dist)
			a_Dist = 999999;

		a_Dist /= 1000;

		UISprite Cur_Sp;
		int iTotalDigit = 0;
		
		int[] CacValue = new int[3];
		
		string StrValue = a_Dist.ToString();
		
		for(int ii = 0; ii < 3; ii++)
		{
			CacValue[ii] = 0;
			m_DistDigitCom[ii] = null;
			
			if(m_DistanceDigit[ii] != null)
			{
				Cur_Sp = m_DistanceDigit[ii].GetComponent<UISprite>();
				
				m_DistDigitCom[ii] = Cur_Sp;
				
				// Slots beyond the number's length are hidden, e.g. for 45 only slot 2 is cleared.
				if(StrValue.Length <= ii)
				{	
					Cur_Sp.color = Color.clear;
					Cur_Sp.active = false;
				}
			}
		}
		
		int Cur_Index = 0;
		for(int ii = 0; ii < StrValue.Length; ii++)
		{
			// The string is read left to right but stored reversed, so for "45" CacValue[0] is 5
			// and CacValue[1] is 4, putting the ones digit in slot 0.
			Cur_Index = StrValue.Length - 1 - ii;
			
			CacValue[Cur_Index] = int.Parse(StrValue[ii].ToString());
		}
		
		for(int ii = 0; ii < 3; ii++)
		{
			// All three slots must exist, even for a one-digit value; otherwise nothing is drawn.
			if(CacValue[ii] < 0 || 10 <= CacValue[ii])
				return;
			
			if(m_DistanceDigit[ii] == null)
				return;
			
			if(m_DistDigitCom[ii] == null)
				return;
		}
		
		for(int ii = 0; ii < StrValue.Length; ii++)
		{
			m_DistDigitCom[ii].active = true;
			m_DistDigitCom[ii].color = Color.white;
			
			m_DistDigitCom[ii].spriteName = m_StrSmd[CacValue[ii]];
		}
	}



	/// <summary>
	/// Shows a score up to 9999999 on seven digit sprites plus two comma sprites.
	/// </summary>
	public void DisplayScore(int a_Dist)
	{
		if(a_Dist < 0)
			a_Dist = 0;
		
		// The clamp caps the text at seven characters, so the digit loops never reach the comma
		// slots 7 and 8.
		if(10000000 <= a_Dist)
			a_Dist = 9999999;

		UISprite Cur_Sp;
		int iTotalDigit = 0;
		
		int[] CacValue = new int[9];
		
		string StrValue = a_Dist.ToString();
		
		for(int ii = 0; ii < 9; ii++)
		{
			CacValue[ii] = 0;
			m_CacScoreCom[ii] = null;
			
			if(m_ScoreDigit[ii] != null)
			{
				Cur_Sp = m_ScoreDigit[ii].GetComponent<UISprite>();
				
				m_CacScoreCom[ii] = Cur_Sp;
				
				// The ii < 7 bound keeps the comma slots out of this hiding step; the block at the
				// end sets them instead.
				if(StrValue.Length <= ii && ii < 7)
				{	
					Cur_Sp.color = Color.clear;
					Cur_Sp.active = false;
				}
			}
		}
		
		int Cur_Index = 0;
		for(int ii = 0; ii < StrValue.Length; ii++)
		{
			Cur_Index = StrValue.Length - 1 - ii;
			
			CacValue[Cur_Index] = int.Parse(StrValue[ii].ToString());
		}
		
		// All nine slots, commas included, must be present; otherwise the method returns before
		// drawing anything.
		for(int ii = 0; ii < 9; ii++)
		{
			if(CacValue[ii] < 0 || 10 <= CacValue[ii])
				return;
			
			if(m_ScoreDigit[ii] == null)
				return;
			
			if(m_CacScoreCom[ii] == null)
				return;
		}
		
		for(int ii = 0; ii < StrValue.Length; ii++)
		{
			m_CacScoreCom[ii].active = true;
			m_CacScoreCom[ii].color = Color.white;
			
			m_CacScoreCom[ii].spriteName = m_StrDigit[CacValue[ii]];
		}

		// The first comma shows above three digits and the second above six, e.g. 12345 shows only
		// slot 7 and 1234567 shows both.
		if(StrValue.Length <= 3)
		{	
			m_CacScoreCom[7].color = Color.clear;
			m_CacScoreCom[7].active = false;
			m_CacScoreCom[8].color = Color.clear;
			m_CacScoreCom[8].active = false;
		}
		else if(3 < StrValue.Length && StrValue.Length <= 6)
		{
			m_CacScoreCom[7].active = true;
			m_CacScoreCom[7].color = Color.white;
			m_CacScoreCom[8].active = false;
			m_CacScoreCom[8].color = Color.clear;
		}
		else if(6 < StrValue.Length)
		{
			m_CacScoreCom[7].active = true;
			m_CacScoreCom[7].color = Color.white;
			m_CacScoreCom[8].active = true;
			m_CacScoreCom[8].color = Color.white;
		}
	}



	/// <summary>
	/// Shows the first a_Count of five clover sprites after clamping to 0..5, e.g. 3 leaves slots 0
	/// to 2 visible and 3 and 4 hidden.
	/// </summary>
	public void DisplayClover(int a_Count)
	{
		if(a_Count < 0)
			a_Count = 0;

		if(5 < a_Count)
			a_Count = 5;

		// Every slot is hidden first, so a smaller count also turns off clovers shown by an
		// earlier call.
		for(int ii = 0; ii < 5; ii++)
		{
			if(m_CloverCom[ii] != null)
			{
				m_CloverCom[ii].color = Color.clear;
				m_CloverCom[ii].active = false;
			}
		}

		for(int ii = 0; ii < 5; ii++)
		{
			if(a_Count <= ii)
				continue;

			if(m_CloverCom[ii] != null)
			{
				m_CloverCom[ii].active = true;
				m_CloverCom[ii].color = Color.white;
			}
		}
	}



	/// <summary>
	/// Handles at most one queued network message per fixed step, and any backlog drains over the
	/// following steps.
	/// </summary>
	void FixedUpdate()
	{
		GlobalData._GData.CheckNetState();
		
		if(GlobalData._GData.MsgQueue != null)
		{
			if(GlobalData._GData.MsgQueue.Count > 0)
			{
				// Queue entries are cast to MakeResPacket, so any other type in the queue throws
				// here.
				RenbeTra.NetworkLib.Network.MakeResPacket Msg_LV = (RenbeTra.NetworkLib.Network.MakeResPacket)GlobalData._GData.MsgQueue.Dequeue();
				GlobalData._GData.Dispatcher(Msg_LV);
			}
		}
		
		//애플리케이션 Pause시에 다시 로그인 되도록
		if(GlobalData._GData.DoPause)
		{			
			// The flag is cleared before the request, so each resume sends only one login.
			GlobalData._GData.DoPause = false;
			
			RenbeTra.NetworkLib.NeoInterface TempIf = RenbeTra.NetworkLib.NeoInterface.Instance;
			TempIf.GDMSLoginReq(GlobalData._GData.MyInfo);		//다시 로그인	
		}
	}

	void OnApplicationQuit()
	{
	}

	/// <summary>
	/// value is false when the app resumes, and the login itself is sent from FixedUpdate on a
	/// later step.
	/// </summary>
	void OnApplicationPause(bool value)
	{
		if(!value) 
		{
			//복귀시 아이템 보유정보를 다시 받아야 함
			GlobalData._GData.DoPause = true;
		}
	}
}
