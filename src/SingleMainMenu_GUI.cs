/*
 * Runs the single-player main menu. Start scales the widgets under the object named "Panel" from a
 * 720x1280 layout to the current screen. It also caches the sprites used for the distance digits,
 * score digits and clovers, and wires the store, exit and start buttons. Pressing start plays a
 * sound, and Update loads the game scene once the clip's length has passed. DisplayDistance,
 * DisplayScore and DisplayClover draw numbers and counts by switching cached sprites on and off
 * and setting their digit sprite names. OnGUI checks the e-mail and password strings and shows
 * them as plain labels.
 */
using UnityEngine;
using System.Globalization;

public class SingleMainMenu_GUI : MonoBehaviour {

	/// <summary>
	/// Found by name in Start. If no object named "Panel" exists, nothing is scaled or wired and
	/// the digit slots stay null.
	/// </summary>
	private GameObject m_RootObj     = null;
	
    /// <summary>
    /// Scratch values reused by every scaling step in Start; they carry no state between calls.
    /// </summary>
    private float m_CacValueXX;
    private float m_CacValueYY;
	/// <summary>
	/// Screen size divided by the 720x1280 reference; a 1080x1920 screen gives 1.5 on both axes.
	/// </summary>
	private float m_ScaleXX;
	private float m_ScaleYY;

    private GameObject m_Btn_CloverStore = null;
    private GameObject m_Btn_RubyStore = null;
    private GameObject m_Btn_Exit = null;

    private GameObject m_GameStartBT = null;

    private UILabel m_E_MailInput_LV = null;
    
    private UILabel m_PassWordInput_LV = null;
    
    private int m_PushCount = 0;

    /// <summary>
    /// Filled again on each DisplayDistance call. Slots 0 to 5 are digits from the ones place
    /// upward, slot 6 is the unit sprite and slot 7 is the comma.
    /// </summary>
    private UISprite[] m_DistDigitCom = new UISprite[8];
    private GameObject[] m_DistanceDigit = null;
    /// <summary>
    /// Indexed by digit value, so m_StrDigit[7] is the sprite name for the digit 7.
    /// </summary>
    private string[] m_StrDigit = null;

    /// <summary>
    /// Filled again on each DisplayScore call. Slots 0 to 6 are digits from the ones place upward,
    /// and slots 7 and 8 are the two commas.
    /// </summary>
    private UISprite[] m_CacScoreCom = new UISprite[9];
    private GameObject[] m_ScoreDigit = null;

    private string m_EMailStr = string.Empty;
    private string m_PassWordStr = string.Empty;

	private GameObject m_Bg_Loading = null;
	private GameObject m_LoadingPlane = null;

    private UISprite[] m_CloverCom = null;
	
	/// <summary>
	/// True from the first start click until the scene load fires, so repeated clicks do not
	/// restart the sound or the timer.
	/// </summary>
	protected bool m_is_start_click = false;
	protected float m_start_click_timer = 0;
	public AudioClip m_AudioClip_start_click = null;
	
	void Start() 
    {
        m_DistanceDigit = new GameObject[8];
        for (int ii = 0; ii < 8; ++ii)
        {
            m_DistanceDigit[ii] = null;
        }

        m_StrDigit = new string[10];
        m_StrDigit[0] = "Score_0" ;
        m_StrDigit[1] = "Score_1" ;
        m_StrDigit[2] = "Score_2" ;
        m_StrDigit[3] = "Score_3" ;
        m_StrDigit[4] = "Score_4" ;
        m_StrDigit[5] = "Score_5" ;
        m_StrDigit[6] = "Score_6" ;
        m_StrDigit[7] = "Score_7" ;
        m_StrDigit[8] = "Score_8" ;
        m_StrDigit[9] = "Score_9" ;

        m_ScoreDigit = new GameObject[9];
        for (int ii = 0; ii < 9; ++ii)
        {
            m_ScoreDigit[ii] = null;
        }

        m_CloverCom = new UISprite[5];
        for( int ii = 0; ii < 5; ++ii )
        {
            m_CloverCom[ii] = null;
        }

		SoundManager.PlayMainBGM();

        m_ScaleXX = ((float)Screen.width / 720.0f );
		m_ScaleYY = ((float)Screen.height / 1280.0f );

        // Every later lookup in Start searches below this object.
        m_RootObj = GameObject.Find("Panel");
        
        if (m_RootObj != null)
        {
			UIButton[] b_Button = m_RootObj.GetComponentsInChildren<UIButton>();
			foreach( UIButton b_Comp in b_Button )
			{
				{
					// Scales the button's local size by the screen ratio and forces z to 1.
					m_CacValueXX = b_Comp.transform.localScale.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					m_CacValueYY = b_Comp.transform.localScale.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					b_Comp.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f );
				}				
				{
					// Scales the world position too, so the button keeps its relative place on
					// screen; z is set to 0.
					m_CacValueXX = b_Comp.transform.position.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					m_CacValueYY = b_Comp.transform.position.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					b_Comp.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f );
				}				
			}
			
			UIImageButton[] b_ImageButton = m_RootObj.GetComponentsInChildren<UIImageButton>();
			foreach( UIImageButton b_Comp in b_ImageButton )
			{
				// An image button that also has a UIButton was already scaled in the loop above,
				// and scaling it again would apply the ratio twice.
				if(b_Comp.GetComponent<UIButton>() != null)
					continue;
				{
					m_CacValueXX = b_Comp.transform.localScale.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					m_CacValueYY = b_Comp.transform.localScale.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					b_Comp.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f );
				}				
				{
					m_CacValueXX = b_Comp.transform.position.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					m_CacValueYY = b_Comp.transform.position.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
					b_Comp.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f );
				}			
			}
			
			UISprite[] b_Sprite = m_RootObj.GetComponentsInChildren<UISprite>();
			foreach( UISprite b_Comp in b_Sprite )
			{
                // The digit, unit and comma sprites are hidden here and only appear when
                // DisplayDistance or DisplayScore turns them on.
                if (b_Comp.gameObject.name == "Rst_Diatance_0" )
                {
                    m_DistanceDigit[0] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_Diatance_1" )
                {
                    m_DistanceDigit[1] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_Diatance_2" )
                {
                    m_DistanceDigit[2] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_Diatance_3" )
                {
                    m_DistanceDigit[3] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_Diatance_4" )
                {
                    m_DistanceDigit[4] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_Diatance_5" )
                {
                    m_DistanceDigit[5] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if ( b_Comp.gameObject.name == "Rst_Distance_m" )
                {
                    m_DistanceDigit[6] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if ( b_Comp.gameObject.name == "Rst_Distance_Comma" )
                {
                    m_DistanceDigit[7] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                
                if (b_Comp.gameObject.name == "Rst_ScorePos_0" )
                {
                    m_ScoreDigit[0] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_ScorePos_1" )
                {
                    m_ScoreDigit[1] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_ScorePos_2" )
                {
                    m_ScoreDigit[2] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_ScorePos_3" )
                {
                    m_ScoreDigit[3] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_ScorePos_4" )
                {
                    m_ScoreDigit[4] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_ScorePos_5" )
                {
                    m_ScoreDigit[5] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if (b_Comp.gameObject.name == "Rst_ScorePos_6" )
                {
                    m_ScoreDigit[6] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if ( b_Comp.gameObject.name == "Rst_Score_Comma_1" )
                {
                    m_ScoreDigit[7] = b_Comp.gameObject;
                    b_Comp.active = false;
                }
                if ( b_Comp.gameObject.name == "Rst_Score_Comma_2" )
                {
                    m_ScoreDigit[8] = b_Comp.gameObject;
                    b_Comp.active = false;
                }

                // Clover sprites are only recorded here; their visibility is left alone until
                // DisplayClover runs.
                if (b_Comp.gameObject.name == "Item_Clover_0" )
                {
                    m_CloverCom[0] = b_Comp;
                }
                if (b_Comp.gameObject.name == "Item_Clover_1" )
                {
                    m_CloverCom[1] = b_Comp;
                }
                if (b_Comp.gameObject.name == "Item_Clover_2" )
                {
                    m_CloverCom[2] = b_Comp;
                }
                if (b_Comp.gameObject.name == "Item_Clover_3" )
                {
                    m_CloverCom[3] = b_Comp;
                }
                if (b_Comp.gameObject.name == "Item_Clover_4" )
                {
                    m_CloverCom[4] = b_Comp;
                }
				
				// Sprites with these three names are left unscaled; every other sprite, digits and
				// clovers included, gets its size scaled.
				if( b_Comp.gameObject.name != "Background" &&
					b_Comp.gameObject.name != "Checkmark" &&
					b_Comp.gameObject.name != "MyLabel" )
				{
	                m_CacValueXX = b_Comp.transform.localScale.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
	
	                m_CacValueYY = b_Comp.transform.localScale.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
	
	                b_Comp.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f );
	                // A sprite sitting exactly at its parent's local origin keeps its position and
	                // is only resized. For example, a sprite at local (0,0) stays put, while one
	                // at local (100,0) has its world x multiplied by the ratio.
	                if (b_Comp.transform.localPosition.x == 0.0f)
	                {
	                    if (b_Comp.transform.localPosition.y == 0.0f)
	                    {
	                        continue;
	                    }
	                }
	                m_CacValueXX = b_Comp.transform.position.x;
					m_CacValueXX = m_CacValueXX * m_ScaleXX;
					
	                m_CacValueYY = b_Comp.transform.position.y;
					m_CacValueYY = m_CacValueYY * m_ScaleYY;
	
	                // Unlike buttons and labels, sprites keep their original z so their draw depth
	                // is preserved.
	                b_Comp.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, b_Comp.transform.position.z);
				}
			}
						
			UILabel[] b_Label = m_RootObj.GetComponentsInChildren<UILabel>();
			foreach( UILabel b_Comp in b_Label )
			{
                // The input labels are recorded before the parent check below, so they are found
                // even when they are not direct children of Panel.
                if (b_Comp.gameObject.name == "E_MailInput" )
                {
                    m_E_MailInput_LV = b_Comp;
                }
                if (b_Comp.gameObject.name == "PassWordInput" )
                {
                    m_PassWordInput_LV = b_Comp;
                }

                // Only labels whose direct parent is named "Panel" are scaled; nested labels are
                // skipped here.
                if (b_Comp.transform.parent.name != "Panel" )
                {
                    continue;
                }

                m_CacValueXX = b_Comp.transform.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
                m_CacValueYY = b_Comp.transform.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
                b_Comp.transform.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                m_CacValueXX = b_Comp.transform.position.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
				m_CacValueYY = b_Comp.transform.position.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
					
                b_Comp.transform.position = new Vector3(m_CacValueXX, m_CacValueYY, 0.0f);
			}
			
            // FindChild searches only the direct children of Panel. A button that is missing or
            // nested deeper stays null and gets no click handler.
            Transform b_BT_CloverStoreTF = m_RootObj.transform.FindChild("Btn_CloverStore");
            if( b_BT_CloverStoreTF != null )
            {
                m_Btn_CloverStore = b_BT_CloverStoreTF.gameObject;
            }
            if( m_Btn_CloverStore != null )
            {
                UIEventListener.Get(m_Btn_CloverStore).onClick += Btn_CloverStore;
            }

            Transform b_BT_RubyStoreTF = m_RootObj.transform.FindChild("Btn_RubyStore");
            if( b_BT_RubyStoreTF != null )
            {
                m_Btn_RubyStore = b_BT_RubyStoreTF.gameObject;
            }
            if( m_Btn_RubyStore != null )
            {
                UIEventListener.Get(m_Btn_RubyStore).onClick += Btn_RubyStore;
            }

            Transform b_BT_ExitTF = m_RootObj.transform.FindChild("Btn_Exit");
            if( b_BT_ExitTF != null )
            {
                m_Btn_Exit = b_BT_ExitTF.gameObject;
            }
            if( m_Btn_Exit != null )
            {
                UIEventListener.Get(m_Btn_Exit).onClick += Btn_ExitClick;
            }

            Transform b_BTGameStartTF = m_RootObj.transform.FindChild("Btn_GameStart");
            if( b_BTGameStartTF != null )
            {
                m_GameStartBT = b_BTGameStartTF.gameObject;
            }
            if( m_GameStartBT != null )
            {
                UIEventListener.Get(m_GameStartBT).onClick += Btn_GameStartClick;
            }

            // The background plane is resized only; its position is not scaled.
            Transform b_BG_PlaneTF = m_RootObj.transform.FindChild("SingleMainMenuBGPlane");
            if( b_BG_PlaneTF != null )
            {
                m_CacValueXX = b_BG_PlaneTF.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
                m_CacValueYY = b_BG_PlaneTF.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
                b_BG_PlaneTF.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);
            }

            Transform b_GT_Bg_loading = m_RootObj.transform.FindChild("Bg_loadingPlane");
            if( b_GT_Bg_loading != null )
            {
				m_CacValueXX = b_GT_Bg_loading.localScale.x;
				m_CacValueXX = m_CacValueXX * m_ScaleXX;
				
                m_CacValueYY = b_GT_Bg_loading.localScale.y;
				m_CacValueYY = m_CacValueYY * m_ScaleYY;
				
                b_GT_Bg_loading.localScale = new Vector3(m_CacValueXX, m_CacValueYY, 1.0f);

                // Kept so Btn_GameStartClick can switch on the loading plane's renderer.
                m_LoadingPlane = b_GT_Bg_loading.gameObject;
            }
		}
	}
	
    void Btn_CloverStore(GameObject ubject)
    {
        Application.LoadLevel("CloverStore");
    }
	
    void Btn_RubyStore(GameObject ubject)
    {
        Application.LoadLevel("RubyStore");
    }
	
    void Btn_ExitClick(GameObject ubject)
    {
        if( Application.platform == RuntimePlatform.Android )
        {
        }
        Debug.Log("App Exit");
        // Quits on every platform; the Android branch above does nothing.
        Application.Quit();
    }
	
	void Btn_GameStartClick(GameObject ubject)
    {
		// The loading plane is shown on every click, even while a start is already pending.
		if( m_LoadingPlane != null )
		{
			m_LoadingPlane.renderer.enabled = true;
		}
		
		if (m_is_start_click == false)
		{
	        m_is_start_click = true;
			// Using the clip length as the delay lets the whole start sound play before Update
			// loads the game scene.
			m_start_click_timer = m_AudioClip_start_click.length;
		    NGUITools.PlaySound(m_AudioClip_start_click);
		}
    }
	
	void OnGUI()
    {
        // Nothing is drawn until both the e-mail and the password strings are non-empty.
        if (m_EMailStr == string.Empty || m_PassWordStr == string.Empty)
        {
            return;
        }
        
        Rect b_Rect = new Rect(10, 20, 512, 64);
        
        char[] b_EmailArray = m_EMailStr.ToCharArray();
        foreach( char index_Email in b_EmailArray )
        {
	        // OtherLetter covers letters without case, such as Hangul syllables and CJK
	        // ideographs; a single such character shows a warning label and stops.
	        if( CharUnicodeInfo.GetUnicodeCategory(index_Email) == System.Globalization.UnicodeCategory.OtherLetter )
            {
                GUI.Label(b_Rect, "ID는 E_Mail 영문주소만 가능합니다.");
                return;
            }
        }
        
        char[] b_PasswordArray = m_PassWordStr.ToCharArray();
        foreach( char index_PW in b_PasswordArray )
        {
            if( CharUnicodeInfo.GetUnicodeCategory(index_PW) == System.Globalization.UnicodeCategory.OtherLetter )
            {
                GUI.Label(b_Rect, "Password는 영문과숫자로 공백없이 입력해 주세요.");
                return;
            }
        }
        
        // A fixed e-mail string, or the literal password "Password", is rejected with a warning
        // label instead of being echoed.
        if (m_EMailStr == "taken_user@mail.example" ||
            m_PassWordStr == "Password" )
        {
            GUI.Label(b_Rect, "이미 존재하는 ID입니다. \n또는 (Password)라는 문장은 패스워드로 \n사용할 수 없어요.");
            return;
        }

        // Once every check passes, the ID is drawn at y=20 and the password in plain text at y=40.
        string b_LastString = "ID : " + m_EMailStr;

        GUI.Label(b_Rect, b_LastString);
        
        b_LastString = "Password : " + m_PassWordStr;
        
        b_Rect = new Rect(10, 40, 256, 64);
        GUI.Label(b_Rect, b_LastString);


        return;
    }

	void Update()
	{
		if( m_is_start_click == true )
		{
			m_start_click_timer -= Time.deltaTime;
			// When the countdown set in Btn_GameStartClick reaches zero, the game scene is loaded
			// and the flag is cleared.
			if( m_start_click_timer <= 0 )
			{
				Application.LoadLevel("InGame");
				m_is_start_click = false;
			}
		}
	}

    /// <summary>
    /// Shows a distance of at most six digits plus a unit sign and a comma. Input is clamped to
    /// 0..999999, so -5 shows 0 and 1234567 shows 999999.
    /// </summary>
    public void DisplayDistance( int a_Dist )
    {
        if (a_Dist < (int)(0))
        {
            a_Dist = (int)(0);
        }
        if ((int)(999999) < a_Dist)
        {
            a_Dist = (int)(999999);
        }

        int[] iaDistanceArray = new int[8];
        UISprite b_UISprite = null;
        
        string b_strDistance = a_Dist.ToString();

        for (int jj = (int)(0); jj < (int)(8); ++jj)
        {
            iaDistanceArray[jj] = (int)(0);
            m_DistDigitCom[jj] = null;
            if (m_DistanceDigit[jj] != null)
            {
                b_UISprite = m_DistanceDigit[jj].GetComponent<UISprite>();
                m_DistDigitCom[jj] = b_UISprite;
                // Digit slots at or beyond the number's length are hidden. Slots 6 and 7 are
                // skipped here and set at the end.
                if ( b_strDistance.Length <= jj && jj < 6 )
                {
                    {
                        b_UISprite.color = Color.clear;
                        b_UISprite.active = false;
                    }
                }
            }
        }
        
        int iLastIndex = (int) (0);
        // Reverses the digits so index 0 holds the ones place. For 1234, the array becomes
        // [4,3,2,1,0,0,0,0].
        for (int ll = 0; ll < b_strDistance.Length; ++ll)
        {
            iLastIndex = b_strDistance.Length - 1 - ll;
            iaDistanceArray[iLastIndex] = int.Parse(b_strDistance[ll].ToString());
        }
        
        // If any of the eight slots has no sprite, the method returns without drawing. Digits
        // parsed from the string always fall within 0 to 9.
        for (int kk = (int)(0); kk < (int)(8); ++kk)
        {
            if (iaDistanceArray[kk] < (int)(0) || (int)(10) <= iaDistanceArray[kk])
            {
                return;
            }
            if (m_DistanceDigit[kk] == null)
            {
                return;
            }
            if (m_DistDigitCom[kk] == null)
            {
                return;
            }
        }

        // Each used slot shows the sprite for its digit; for 1234, slots 0 to 3 get Score_4,
        // Score_3, Score_2 and Score_1.
        for (int ii = (int) (0); ii < b_strDistance.Length; ++ii )
        {
            m_DistDigitCom[ii].active = true;
            m_DistDigitCom[ii].color = Color.white;
            m_DistDigitCom[ii].spriteName = m_StrDigit[iaDistanceArray[ii]];
        }
            
        // The unit sprite is always shown once all slots are present.
        m_DistDigitCom[6].active = true;
        m_DistDigitCom[6].color = Color.white;
        
        // The comma appears only with four or more digits: 999 shows no comma, while 1000 does.
        if (b_strDistance.Length <= 3)
        {
            m_DistDigitCom[7].color = Color.clear;
            m_DistDigitCom[7].active = false;
        }
        else if (3 < b_strDistance.Length)
        {
            m_DistDigitCom[7].active = true;
            m_DistDigitCom[7].color = Color.white;
        }
    }
	
	/// <summary>
	/// Works like DisplayDistance but uses up to seven digits and two commas. Input is clamped to
	/// 0..9999999, and there is no unit sprite.
	/// </summary>
	public void DisplayScore( int a_Dist )
    {
        if (a_Dist < (int)(0))
        {
            a_Dist = (int)(0);
        }
        if ((int)(9999999) < a_Dist)
        {
            a_Dist = (int)(9999999);
        }

        int[] iaDistanceArray = new int[9];
        UISprite b_UISprite = null;
        
        string b_strDistance = a_Dist.ToString();

        for (int jj = (int)(0); jj < (int)(9); ++jj)
        {
            iaDistanceArray[jj] = (int)(0);
            m_CacScoreCom[jj] = null;
            if (m_ScoreDigit[jj] != null)
            {
                b_UISprite = m_ScoreDigit[jj].GetComponent<UISprite>();
                m_CacScoreCom[jj] = b_UISprite;
                // Digit slots 0 to 6 beyond the number's length are hidden; the comma slots 7 and
                // 8 are set at the end.
                if ( b_strDistance.Length <= jj && jj < 7 )
                {
                    {
                        b_UISprite.color = Color.clear;
                        b_UISprite.active = false;
                    }
                }
            }
        }
        
        int iLastIndex = (int) (0);
        for (int ll = 0; ll < b_strDistance.Length; ++ll)
        {
            iLastIndex = b_strDistance.Length - 1 - ll;
            // The digits are stored with the ones place first; 56789 becomes [9,8,7,6,5,0,0,0,0].
            iaDistanceArray[iLastIndex] = int.Parse(b_strDistance[ll].ToString());
        }
        
        // The method returns without drawing if any of the nine slots lacks a sprite.
        for (int kk = (int)(0); kk < (int)(9); ++kk)
        {
            if (iaDistanceArray[kk] < (int)(0) || (int)(10) <= iaDistanceArray[kk])
            {
                return;
            }
            if (m_ScoreDigit[kk] == null)
            {
                return;
            }
            if (m_CacScoreCom[kk] == null)
            {
                return;
            }
        }

        for (int ii = (int) (0); ii < b_strDistance.Length; ++ii )
        {
            m_CacScoreCom[ii].active = true;
            m_CacScoreCom[ii].color = Color.white;
            m_CacScoreCom[ii].spriteName = m_StrDigit[iaDistanceArray[ii]];
        }
            
        // Commas follow the digit count. One to three digits show none, four to six show only
        // comma 7, and seven digits show both; 1234567 shows both commas.
        if (b_strDistance.Length <= 3)
        {
            m_CacScoreCom[7].color = Color.clear;
            m_CacScoreCom[7].active = false;
            m_CacScoreCom[8].color = Color.clear;
            m_CacScoreCom[8].active = false;
        }
        else if (3 < b_strDistance.Length && b_strDistance.Length <= 6)
        {
            m_CacScoreCom[7].active = true;
            m_CacScoreCom[7].color = Color.white;
            m_CacScoreCom[8].active = false;
            m_CacScoreCom[8].color = Color.clear;
        }
        else if (6 < b_strDistance.Length)
        {
            m_CacScoreCom[7].active = true;
            m_CacScoreCom[7].color = Color.white;
            m_CacScoreCom[8].active = true;
            m_CacScoreCom[8].color = Color.white;
        }
    }
    
    /// <summary>
    /// Shows the first a_Count clover sprites after clamping the count to 0..5. For example, 3
    /// shows clovers 0 to 2 and 7 shows all five.
    /// </summary>
    public void DisplayClover(int a_Count)
    {
        if (a_Count < (int)(0))
        {
            a_Count = (int)(0);
        }
        if ((int)(5) < a_Count)
        {
            a_Count = (int)(5);
        }

        for (int ii = (int)(0); ii < (int)(5); ++ii)
        {
            // Every clover is hidden first, so lowering the count also hides clovers that were
            // shown before.
            if (m_CloverCom[ii] != null)
            {
                m_CloverCom[ii].color = Color.clear;
                m_CloverCom[ii].active = false;
            }
        }
        
        for (int ii = (int)(0); ii < (int)(5); ++ii)
        {
            // Slots at or past the count stay hidden; missing clover sprites are skipped.
            if ((int)(a_Count) <= ii)
            {
                continue;
            }
            if (m_CloverCom[ii] != null)
            {
                {
                    m_CloverCom[ii].active = true;
                    m_CloverCom[ii].color = Color.white;
                }
            }
        }
    }
}
