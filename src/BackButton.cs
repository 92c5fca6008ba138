/*
 * Implements a two-press exit on the Escape/back key. The first press sets a three-second window
 * and shows a notice: a toast on Tstore builds, otherwise a banner that OnGUI draws at 80% of
 * screen height. A second press inside that window quits the application. Update both counts the
 * window down and reads the key.
 */
using UnityEngine;

public class BackButton : MonoBehaviour {

    protected float m_f_back_timeout = 0.0f;
    protected bool m_is_back_timeout = false;
    protected int m_i_exit_count = 0;

	protected GUIStyle m_gui_style = new GUIStyle();

	// Use this for initialization
	void Start () 
	{
		m_gui_style.alignment = TextAnchor.MiddleCenter;
		m_gui_style.fontSize = 25;
		m_gui_style.fontStyle = FontStyle.Bold;
		m_gui_style.normal.textColor = Color.white;
	}
	
    void OnGUI()
    {
		if( !GUI_Login_parameter.IsTstore )
		{
			if( m_is_back_timeout )
			{
				GUI.Box( new Rect( 0.0f, Screen.height * 0.8f - 5.0f, Screen.width, 55.0f), " " );
				GUI.Box( new Rect( 0.0f, Screen.height * 0.8f - 5.0f, Screen.width, 55.0f), "한번 더 누르면 종료됩니다.", m_gui_style );
			}
		}
    }

    void Update()
    {
        if (m_is_back_timeout)
        {
            m_f_back_timeout -= Time.deltaTime;
            // When the window lapses, the count goes back to zero. So presses at 0 s and 2 s quit,
            // but presses at 0 s and 3.5 s each count as a first press.
            if (m_f_back_timeout <= 0.0f)
            {
                m_is_back_timeout = false;
                m_f_back_timeout = 0.0f;
                m_i_exit_count = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            m_i_exit_count++;

            if (m_i_exit_count >= 2)
            {
                // 인게임, 메인화면, Pray화면에서 백버튼 클릭시
                Application.Quit();
            }
            else if (m_i_exit_count == 1)
            {
				if( GUI_Login_parameter.IsTstore )
				{
					TSGC_APIManager.showToast ("한번 더 누르시면 게임이 종료됩니다.");
				}
				
                m_f_back_timeout = 3.0f;
                m_is_back_timeout = true;

            }


        }
    }
}
