/*
 * Runs the life cycle of one run as a scene-wide singleton. Reset puts each present subsystem back
 * to its start state, reads the revive and checkpoint item counts and restores the time scale.
 * Obstacle warnings and off-road checks lead to gameOver, which freezes running, hides the
 * character and starts a countdown. Update drives every timer each frame: warning decay, the
 * game-over countdown that ends in a rank request and the result dialog, and the magnetic,
 * invisible, hit-ignore, revive and checkpoint timers. DoRevive stops a pending game over and
 * gives control back after a delay counted in frames.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour {

	/// <summary>
	/// Warnings since the last Reset or CancelWarn. At 1 it arms the decay timer in Update, and at
	/// 2 CheckObstacle calls gameOver.
	/// </summary>
	protected int		warning_counter;
	/// <summary>
	/// Counts up in seconds from the first warning, not down; Update calls CancelWarn once it
	/// reaches 5.
	/// </summary>
	protected float		warning_time_start;
	/// <summary>
	/// Seconds left before the result dialog. gameOver sets it to 3 when a revive is available and
	/// to 1 otherwise, and Update counts it down.
	/// </summary>
	protected float		m_scene_change_timer;
	/// <summary>
	/// True from gameOver until the countdown ends or DoRevive runs; while set, gameOver returns at
	/// once, so a second hit is ignored.
	/// </summary>
	protected bool		m_is_gameOver_start;

	[HideInInspector]
	public bool			IsFLY;
	[HideInInspector]
	public bool			AutoRun;
	[HideInInspector]
	public bool			IsAbleRevive;
	[HideInInspector]
	public bool			IsAbleCheckPoint;
	
	/// <summary>
	/// Assigned in Awake, so other scripts can read it only after this object has awoken.
	/// </summary>
	public static GamePlayManager shared = null;

	protected float		MagneticDuration = 5f;
	protected float		InvisibleDuration = 5f;
	[HideInInspector]
	public float		CheckPointDuration = 10f;

	//----------------------------------Damage Ignore——————————
	protected bool		m_is_ignoreHit;
	/// <summary>
	/// Seconds of hit immunity left; SetIgnoreHit sets it and Update lowers it each frame.
	/// </summary>
	protected float		m_ignoreHIt_counter;
	/// <summary>
	/// Set by SetIgnoreHit and cleared by Update on the frame after the counter reaches zero or
	/// below.
	/// </summary>
	public bool IsIgnoreHit
	{
		get
		{
			return m_is_ignoreHit;
		}
	}
	protected bool		m_is_out_of_load;

	//--------------------------Magnetic———----------------------
	protected float		m_magnetic_timer_counter;
	protected bool		m_is_magnetic_timer;
	protected bool		m_is_magnetic;
	/// <summary>
	/// Gets or sets a value indicating whether this instance is magnetic.
	/// </summary>
	/// <value><c>true</c> if this instance is magnetic; otherwise, <c>false</c>.</value>
	public bool Magnetic
	{
		get
		{
			return m_is_magnetic;
		}
		set
		{
			// Enabling starts the timer at MagneticDuration plus the selected character's
			// TaichiLevel, e.g. 5 + 2 = 7 seconds. Disabling clears both flags and leaves the
			// counter as it is; Effect2D_Magnetic(false) is called only from Update when the timer
			// runs out.
			m_is_magnetic_timer = value;
			m_is_magnetic = value;
			if(value)
			{
				m_magnetic_timer_counter = MagneticDuration + GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].TaichiLevel;
			}
		}
	}


	//------------------Invisible---------------------
	protected float m_f_invisible;
	protected bool  m_is_invisible;
	/// <summary>
	/// Whether the 2D invisible effect is still shown, so Update switches it off only once, half a
	/// second before invisibility ends.
	/// </summary>
	protected bool  m_is_invisible_effect;
	public bool Invisible
	{
		get
		{
			return m_is_invisible;
		}
		set
		{
			// Any assignment, true or false, turns AutoRun on; only Update switches it back off
			// when invisibility expires. Enabling sets the duration to InvisibleDuration plus the
			// character's TaoistLevel.
			AutoRun = true;
			m_is_invisible = value;
			m_is_invisible_effect = value;
			if(m_is_invisible)
			{
				m_f_invisible = InvisibleDuration + GlobalData._GData.CharList[GlobalData._GData.MyInfo.SelectCharID].TaoistLevel;
				if(EffectManager.shared != null)
					EffectManager.shared.Effect2D_Invisible(true);
			}
		}
	}

	//---------------------------------CheckPoint-------------------
	protected bool		m_is_checkPoint;
	/// <summary>
	/// Seconds the checkpoint button stays up; ShowButton_CheckPoint sets it to 2.5.
	/// </summary>
	protected float		m_f_checkPoint;
	public bool IsCheckPoint
	{
		get
		{
			return m_is_checkPoint;
		}
	}

	//--------------------------Master-----------------------------
    protected Texture2D m_tex_master_scold;
    protected Texture2D m_tex_master_good;
    protected Texture2D m_tex_master_fail;
	protected Texture2D m_tex_master;
	/// <summary>
	/// Both width and height come from Screen.width, so the area is a square 40% of the screen
	/// width, placed at 60% across and 45% down.
	/// </summary>
	protected Rect m_rect_master = new Rect(Screen.width * 0.6f, Screen.height * 0.45f, Screen.width * 0.4f, Screen.width * 0.4f);
	protected bool m_is_master_on;
	protected float m_master_timer;

	//--------------------------running Intro-------------------------
	protected bool m_is_start;
	protected float m_start_counter;

	//--------------------revive-------------------------
	protected bool m_is_do_revive;
	/// <summary>
	/// Counted in frames, not seconds: DoRevive sets it to 132 and Update subtracts 1 each frame.
	/// </summary>
	protected int m_i_do_revive;

	void Awake()
	{
		shared = this;
		m_is_gameOver_start = false;
	}

	void Start()
	{
		// When the config panel exists, its values replace the default magnetic duration and
		// AutoRun before Reset runs.
		if(SystemConfigPanel.shared != null)
		{
			MagneticDuration = SystemConfigPanel.shared.ITEM_MAGNETIC_MagneticRunningTIme;
			AutoRun = SystemConfigPanel.shared.UTIL_AutoRun;
		}

		Reset();
		SoundManager.PlayMainBGM();
	}

	public void GameOver()
	{
		gameOver();
	}

	public void SetIgnoreHit(float _time)
	{
		m_is_ignoreHit = true;
		//set ignore timer
		m_ignoreHIt_counter = _time;
	}

	protected void gameOver()
	{	
		// Blocks re-entry during the countdown or a revive delay, so effects and timers start only
		// once per death.
		if(m_is_gameOver_start
		   || m_is_do_revive)
			return;
		bool isNeedTutorial = false;
		// Collisions stop at once, even before the tutorial branch; Reset turns them back on.
		ObstacleCollision.IsIgnore = true;

		if(TutorialManager.shared != null)
		{
			isNeedTutorial = TutorialManager.shared.IsNeedTutorial;
		}

		if(CameraManager.shared != null)
		{
			CameraManager.shared.EnableShakeCamera();
		}

		if(WildBoarController.shared != null)
		{
			WildBoarController.shared.WildBoarNormalDirect();
		}

		// While the tutorial is needed, a death restarts the run through Reset and shows the guide
		// instead of ending the game, so the countdown never starts.
		if(isNeedTutorial)
		{	
			Reset();
			TutorialManager.shared.IsTriggerMapGenTutoEvent = true;
			TutorialManager.shared.ShowTutorialGuide();
			return;
		}
		
		if(InputManager.shared != null)
		{
			InputManager.shared.enabled = false;
		}

		if(EffectManager.shared != null)
		{
            EffectManager.shared.MasterEvent(2);
			EffectManager.shared.Effect2D_Death();
		}

		if(RunningManager.shared != null)
		{
			RunningManager.shared.Pause = true;
		}
		if(CharacterManager.shared != null)
		{
			CharacterManager.shared.StopRun();
			CharacterManager.shared.ShowHide(false);
		}
		if(ShadowController.shared != null)
		{
			ShadowController.shared.Off();
		}

		// With a revive available, the player gets 3 seconds to press the revive button; otherwise
		// results follow after 1 second.
		if(IsAbleRevive)
		{
			if(NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_Revival")) {
				NGUIHelper_Mono_Trigger.shared["Btn_Revival"].EnabledUIFilledSprite(true);
			}
			m_scene_change_timer = 3f;
		}
		else
		{
			m_scene_change_timer = 1f;
		}

		m_is_gameOver_start = true;
		m_is_do_revive = false;
	}

	/// <summary>
	/// Each subsystem is reset only if its singleton exists, so a scene may lack any of them.
	/// </summary>
	public void Reset()
	{
		if(MapGenerator.shared != null)		
			MapGenerator.shared.Reset();

		if(RunningManager.shared != null)		
			RunningManager.shared.Reset();

		if(CameraManager.shared != null)		
			CameraManager.shared.Reset();

		if(WildBoarController.shared != null)		
			WildBoarController.shared.Reset();

		if(CharacterManager.shared != null)		
			CharacterManager.shared.Reset();

		if(LevelManager.shared != null)		
			LevelManager.shared.Reset();

		if(ItemManager.shared != null)
			ItemManager.shared.Reset();

		if(ShadowController.shared != null)
		{
			ShadowController.shared.On();
		}

		if(EffectManager.shared != null)
		{
			EffectManager.shared.Reset();
		}

		if(PointManager.shared != null)		
			PointManager.shared.Reset();

		if(UIManager.shared != null)
		{
			UIManager.shared.INGAME_DisplayBallCount(0);
			UIManager.shared.INGAME_DisplayScore(0);
		}

		if(InputManager.shared != null)
		{
			InputManager.shared.enabled = true;
		}

		ObstacleCollision.IsIgnore = false;
		// Set through the property so the magnetic timer flag is cleared as well.
		Magnetic = false;
		warning_counter = 0;
		m_is_out_of_load = false;
		m_is_gameOver_start = false;

		// A positive count of item 20000 allows a revive and of item 20001 a checkpoint. If a key
		// is missing, the flag keeps its previous value and only a log line is written.
		if(GlobalData._GData.ItemList.ContainsKey(20000)) {
			if(GlobalData._GData.ItemList[20000].ItemValue > 0) {
				IsAbleRevive = true;
			}
			else
			{
				IsAbleRevive = false;
			}
		} else {
			Debug.Log("Error!! 20000 is null!");
		}

		if(GlobalData._GData.ItemList.ContainsKey(20001)) {
			if(GlobalData._GData.ItemList[20001].ItemValue > 0) {
				IsAbleCheckPoint = true;
			}
			else
			{
				IsAbleCheckPoint = false;
			}
		} else {
			Debug.Log("Error!! 20001 is null!");
		}

		// The checkpoint button shows only when TutorialManager exists and the tutorial is not
		// needed.
		if(IsAbleCheckPoint && TutorialManager.shared != null)
		{
			// when tutorial...
			if(!TutorialManager.shared.IsNeedTutorial)
			{
				ShowButton_CheckPoint();
			}
		}

		Time.timeScale = 1f;

	}

	public int WarnState()
	{
		return warning_counter;
	}

	public void CancelWarn()
	{
		WildBoarController.shared.WildBoarNormal();
		warning_counter = 0;
		warning_time_start = 0;
	}

	/// <summary>
	/// The first WARNING alerts the boar, plays the warning effects, resets combo and hit counts
	/// and shakes the camera. A second WARNING before the 5-second decay calls gameOver, and OUT
	/// calls it at once.
	/// </summary>
	public void CheckObstacle(enOBSTACLE_WARN_TYPE warn_type)
	{
		if(warn_type == enOBSTACLE_WARN_TYPE.WARNING)
		{
			warning_counter += 1;
			if(warning_counter == 1)
			{
				if(WildBoarController.shared != null)
				{
					WildBoarController.shared.WildBoarWarning();
				}

				if(EffectPlayer.shared.ContainsKey("pref_Effect_Warning"))
				{
					EffectPlayer.shared["pref_Effect_Warning"].StartAnimation();
				}

				if(EffectManager.shared != null)
				{
					EffectManager.shared.MasterEvent(0);
				}

				if(PointManager.shared != null)
				{
					PointManager.shared.ResetComboCount();
					PointManager.shared.ResetHitEventCount();
				}

				if(CameraManager.shared != null)
				{
					CameraManager.shared.EnableShakeCamera();
				}

				warning_time_start = 0f;

			}else if(warning_counter == 2){
				gameOver();
			}

		} else if(warn_type == enOBSTACLE_WARN_TYPE.OUT) {
			gameOver();
		}

	}

	/// <summary>
	/// The best shown is the larger of this run's score and the stored week best, e.g. 1200 against
	/// 900 shows 1200; the stored value is not changed here.
	/// </summary>
	public void ShowResultDialogBox()
	{
		if(GUI_System_Result.shared != null)
		{
			GUI_System_Result.shared.SetResultDistance((int)RunningManager.shared.TotalDist);
			GUI_System_Result.shared.SetResultScore(PointManager.shared.Score);
			GUI_System_Result.shared.SetResultGem(PointManager.shared.NumPointItem);
			GUI_System_Result.shared.SetResultBonus(PointManager.shared.BonusPoint);
			
			int _wBest = (int)GlobalData._GData.MyInfo.WeekBestPoint;
			if(PointManager.shared.Score > _wBest)
				_wBest = PointManager.shared.Score;
			
			GUI_System_Result.shared.SetResultBest(_wBest);
			GUI_System_Result.shared.ShowHide(true);
		}
	}

	/// <summary>
	/// Setting m_is_do_revive first makes gameOver refuse to run and Update skip the countdown.
	/// Clearing IsAbleRevive allows one revive until the next Reset; any showing checkpoint button
	/// is cancelled too.
	/// </summary>
	public void DoRevive()
	{
		m_is_do_revive = true;
		
		if(ShadowController.shared != null)
		{
			ShadowController.shared.On();
		}

		if(NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_Revival")) {
			NGUIHelper_Mono_Trigger.shared["Btn_Revival"].EnabledUIFilledSprite(false);
		}
		
		m_is_gameOver_start = false;
		// Revive delay in frames; at 60 fps this is about 2.2 seconds before running resumes.
		m_i_do_revive = 132;
		warning_counter = 0;
		warning_time_start = 0;
		
		IsAbleRevive = false;
		ObstacleCollision.IsIgnore = false;
		
		m_is_checkPoint = false;
		if(NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_CheckPoint")) {
			NGUIHelper_Mono_Trigger.shared["Btn_CheckPoint"].EnabledUIFilledSprite(false);
		}
		
		if(GUI_System_Result.shared != null)
		{
			GUI_System_Result.shared.ShowHide(false);
		}
		
		if(InputManager.shared != null)
		{
			InputManager.shared.enabled = true;
		}
	}

	public void ShowButton_CheckPoint()
	{
		m_is_checkPoint = true;
		m_f_checkPoint = 2.5f;
		if(NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_CheckPoint")) {
			NGUIHelper_Mono_Trigger.shared["Btn_CheckPoint"].EnabledUIFilledSprite(true);
		}
	}

	void Update()
	{
		// Warning decay: the 5-second check comes before the add, so CancelWarn runs on the frame
		// after the total first reaches 5.
		if(warning_counter == 1)
		{
			if(warning_time_start >= 5)
			{
				CancelWarn();
			}

			warning_time_start += Time.deltaTime;
		}

		if(m_is_gameOver_start && !m_is_do_revive)
		{
			// The button fill is the time left divided by 0.25 and clamped to 0..1, so it stays
			// full until the last quarter second, then drains; e.g. 0.1 s left gives 0.4.
			if(m_scene_change_timer >= 0f)
			{
				m_scene_change_timer -= Time.deltaTime;
				
				if(IsAbleRevive && NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_Revival")) {
					NGUIHelper_Mono_Trigger.shared["Btn_Revival"].SetUIFilledSprite(Mathf.Clamp(m_scene_change_timer/0.25f, 0, 1));
				}
			}
			else
			{
				// Reached once the timer drops below zero. Clearing the flag just after the rank
				// request makes this branch run only once, and then the result dialog opens.
				RenbeTra.NetworkLib.NeoInterface _Instance = RenbeTra.NetworkLib.NeoInterface.Instance;
				_Instance.GDMSRankInitInfoReq(GlobalData._GData.MyInfo); 

				m_is_gameOver_start = false;
				


				if(IsAbleRevive && NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_Revival")) {
					NGUIHelper_Mono_Trigger.shared["Btn_Revival"].EnabledUIFilledSprite(false);
				}

				ShowResultDialogBox();
			}
		}

		if(m_is_magnetic_timer)
		{
		   m_magnetic_timer_counter -= Time.deltaTime;
			// When time runs out, the flags are cleared and the magnetic effect is switched off.
			if(m_magnetic_timer_counter <= 0)
			{
				m_is_magnetic = false;
				m_is_magnetic_timer = false;
				if(EffectManager.shared != null)
					EffectManager.shared.Effect2D_Magnetic(false);
			}
		}

		if(m_is_invisible)
		{
			// The visual effect goes off at 0.5 s left, and the flag and AutoRun are cleared at
			// zero.
			m_f_invisible -= Time.deltaTime;
			if(m_f_invisible <= 0)
			{
				m_is_invisible = false;

				AutoRun = false;
			}
			else if(m_f_invisible <= 0.5f)
			{
				if(m_is_invisible_effect)
				{
					m_is_invisible_effect = false;
					if(EffectManager.shared != null)
						EffectManager.shared.Effect2D_Invisible(false);
				}

			}
		}

		if(m_is_ignoreHit) {
			// The counter is checked before it is lowered, so immunity ends, and the outline turns
			// black, on the frame after it reaches zero.
			if(m_ignoreHIt_counter <= 0)
			{
				m_is_ignoreHit = false;
				if(CharacterManager.shared != null)
				{
					CharacterManager.shared.SetOutlineColor(Color.black);
				}
			}else{
				m_ignoreHIt_counter -= Time.deltaTime;
				if(m_ignoreHIt_counter * 2 < 1) {
					float _value = Mathf.Lerp(m_ignoreHIt_counter * 2, 0f, 1f);
					if(CharacterManager.shared != null)
					{
						CharacterManager.shared.SetOutlineColor(Color.Lerp(Color.yellow, Color.black, _value));
					}
				}
			}
		}

		// Off-road death applies only on OFF_LOAD cells, when not flying, not already in game over
		// and not on AutoRun, which invisibility turns on. The sensor flag is cleared before
		// gameOver so it acts once.
		if(RunningManager.shared.CurrentCell.m_MapTheme == enMC_THEME_TYPE.OFF_LOAD
		   && !IsFLY
		   && !m_is_gameOver_start//for performance
		   && !AutoRun
		   && MotionSensor.shared.IsOUT)
		{
			MotionSensor.shared.IsOUT = false;
			gameOver();
		}

		if(m_is_do_revive)
		{
			m_i_do_revive -= 1;

			// When the revive delay ends, running resumes, the character shows again and brief
			// invisibility protects the restart.
			if(m_i_do_revive <= 0)
			{
				m_is_do_revive = false;

				if(RunningManager.shared != null)
				{
					RunningManager.shared.Pause = false;
				}
				
				if(CharacterManager.shared != null)
				{
					CharacterManager.shared.DoRun();
					CharacterManager.shared.ShowHide(true);
				}

				//set invisible
				Invisible = true;
				// Replaces the length set by the Invisible setter with a fixed 3 seconds, whatever
				// the TaoistLevel.
				m_f_invisible = 3f;
			}
		}

		if(m_is_checkPoint)
		{
			m_f_checkPoint -= Time.deltaTime;
			if(IsAbleCheckPoint && NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_CheckPoint")) {
				NGUIHelper_Mono_Trigger.shared["Btn_CheckPoint"].SetUIFilledSprite(Mathf.Clamp(m_f_checkPoint/0.25f, 0, 1));
			}

			// The checkpoint button ends when its time runs out or as soon as a game over begins.
			if(m_f_checkPoint <= 0 || m_is_gameOver_start)
			{
				m_is_checkPoint = false;
				if(NGUIHelper_Mono_Trigger.shared.ContainsKey("Btn_CheckPoint")) {
					NGUIHelper_Mono_Trigger.shared["Btn_CheckPoint"].EnabledUIFilledSprite(false);
				}
			}
		}
	}
}
