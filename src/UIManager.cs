/*
 * Updates in-game HUD numbers and shows fever and combo notices through NGUIHelper, hiding each
 * notice about 3 seconds after it was last shown. Each display call sets a flag and resets a
 * countdown, and Update decrements the countdowns and hides a notice once its countdown reaches
 * zero.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {
	static public UIManager shared = null;

	protected bool m_is_feverTime;
	protected float m_f_feverTime;

	protected bool m_is_combo;
	protected float m_f_combo;

	private void Awake()
	{
		shared = this;
	}

	private void Start()
	{
		// The HUD starts at zero for score and ball count.
		INGAME_DisplayScore (0);
		INGAME_DisplayBallCount (0);
	}

	public void INGAME_DisplayScore(int _score) {
		NGUIHelper_Display_score.SetScore ("point", _score);
	}
	public void INGAME_DisplayBallCount(int _ballCount) {
		NGUIHelper_Display_score.SetScore ("ballCount", _ballCount);
	}

	public void INGAME_DisplayFeverTime(bool _is_display) {
		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime"].EnabledUISprite (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime_Back"].EnabledUISprite (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime_Back"].EnabledUISpriteAnimation( _is_display );

		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime_Start_Left"].EnabledUISprite (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime_Start_Right"].EnabledUISprite( _is_display );

		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime"].EnabledTweenScale (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime_Back"].EnabledTweenScale (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime_Start_Left"].EnabledTweenScale( _is_display );
		NGUIHelper_Mono_Trigger.shared ["NOTICE_FeverTime_Start_Right"].EnabledTweenScale( _is_display );

		// The countdown resets on hide too; it only runs while the flag is set.
		m_f_feverTime = 3.0f;
		
		m_is_feverTime = _is_display;
	}

	public void INGAME_DisplayCombo(int _combo_count) {
		// The scale factor grows by 0.2 per combo from 1, capped at 8: combo 5 gives 2.0, and
		// combo 40 gives 9, clamped to 8.
		float local_scale_value = Mathf.Clamp( _combo_count * 0.2f + 1.0f, 0.0f, 8.0f );
		
		// Digit 0's tween target is the base for all three digits, each of which then starts from
		// that base times the factor.
		Vector3 backup_t_scale = NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_0"].GetTweenScaleTo ();

		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_0"].EnabledTweenScale (true);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_1"].EnabledTweenScale (true);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_2"].EnabledTweenScale (true);

		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_0"].SetTweenScaleFrom( local_scale_value*backup_t_scale );
		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_1"].SetTweenScaleFrom( local_scale_value*backup_t_scale );
		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_2"].SetTweenScaleFrom( local_scale_value*backup_t_scale );
		
		NGUIHelper_Display_score.SetScore ("combo",_combo_count);
		
		// Each new combo restarts the 3 second countdown.
		INGAME_DisplayCombo (true);
	}

	public void INGAME_DisplayCombo(bool _is_display) {
		NGUIHelper_Mono_Trigger.shared ["NOTICE_Combo_Text"].EnabledUISprite (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_0"].EnabledUISprite (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_1"].EnabledUISprite (_is_display);
		NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_2"].EnabledUISprite (_is_display);

		if ( _is_display == false ) {
			NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_0"].EnabledTweenScale (false);
			NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_1"].EnabledTweenScale (false);
			NGUIHelper_Mono_Trigger.shared ["NOTICE_ComboNum_2"].EnabledTweenScale (false);
		}
	
		m_f_combo = 3.0f;
		m_is_combo = _is_display;
	}
	
	void Update()
	{
		if (m_is_feverTime == true ) {
			// Checked before decrementing, so the notice hides on the first frame after the
			// countdown has dropped to zero or below.
			if ( m_f_feverTime <= 0.0f ) {
				INGAME_DisplayFeverTime(false);

				m_is_feverTime = false;
			}

			m_f_feverTime -= Time.deltaTime;
		}

		if (m_is_combo == true ){
			// Same countdown rule as the fever notice, using the combo timer.
			if ( m_f_combo <= 0.0f ) {
				INGAME_DisplayCombo(false);
				
				m_is_combo = false;
			}
			
			m_f_combo -= Time.deltaTime;
		}
	}
}
