/*
 * Drives the player character of a runner game as a singleton MonoBehaviour. It turns input and
 * outside calls into animation requests, keeps an enCHAR_STATE that other code reads, and fires
 * step, jump and sliding effects and sounds. Start binds the up and down direction inputs to jump
 * and slide, then registers callbacks at set times inside each animation clip. Those callbacks are
 * what change State, so State follows clip progress rather than the request itself. doAction gates
 * most requests and does nothing while GamePlayManager reports flying, and Update turns the model
 * a share of the way toward CurrentDir every frame.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour 
{	
	/// <summary>
	/// Assigned in Awake, so the most recently awoken instance is the one other code reaches.
	/// </summary>
	public static CharacterManager shared = null;

	protected enCHAR_STATE m_state;
	protected enCHAR_STATE m_prev_state;

	public float roter_speed = 0.5f;
	/// <summary>
	/// State restored by returnToIdleAnimation; beginState_RUN, beginState_MAGNETIC and
	/// beginState_FLY overwrite it.
	/// </summary>
	protected enCHAR_STATE m_idle_state = enCHAR_STATE.ST_RUN;
	/// <summary>
	/// Local height DoFly lifts the character to; DoRun puts it back to zero.
	/// </summary>
	public float WalkEffectHeight = 2.0f;

	protected SkinnedMeshRenderer m_skinned_mesh;
	protected AnimationController m_ani_control;
	
	[HideInInspector] public enMC_DIR CurrentDir;
	[HideInInspector] public Transform m_char_pos;
	protected Collider m_char_collider;
	public Transform m_char_foot_tr;
	public Transform Tr_effectPos;

	protected float target_yaw;
	// Debug용 변수 ----------
	private string str_debugging;	
	//-------------------------
	
	protected Vector3 m_v_hit_position;
	protected GameObject m_disappear_object;
	/// <summary>
	/// Set with a target by EnableHitEvent, cleared by DisableHitEvent and by the PUNCH and KICK
	/// return events.
	/// </summary>
	protected bool m_is_enable_hit_event;
	
	protected enANIM_SUDO_NAME m_rotate_anim = enANIM_SUDO_NAME.PUNCH;
	protected enANIM_SUDO_NAME m_preset_anim;
	/// <summary>
	/// Armed by PresetAttackAnimation; besides choosing the clip in PlayPresetAnim it is required
	/// for the dash and kick speed-ups.
	/// </summary>
	protected bool isPresetOn;	

	public enCHAR_STATE State 
	{
		get { return m_state; }
		// The old value is saved before the overwrite, so setting the same state twice leaves
		// PrevState equal to State.
		set 
		{
			m_prev_state = m_state;
			m_state = value;	
		}
		
	}
	
	public enCHAR_STATE PrevState 
	{
		get { return m_prev_state; }
	}
	public enOBSTACLE_ACTION_TYPE State_To_ActionType 
	{
		get 
		{
			// States with no case here, such as ST_FLY or ST_MAGNETIC, keep this NONE default.
			enOBSTACLE_ACTION_TYPE v_type = enOBSTACLE_ACTION_TYPE.NONE;
			switch(m_state)
			{
			case enCHAR_STATE.ST_NONE:
				v_type = enOBSTACLE_ACTION_TYPE.NONE;
				break;
			case enCHAR_STATE.ST_JUMP:
				v_type = enOBSTACLE_ACTION_TYPE.JUMP;
				break;
			case enCHAR_STATE.ST_SLIDING:
				v_type = enOBSTACLE_ACTION_TYPE.SLIDING;
				break;
			case enCHAR_STATE.ST_HIT:
				v_type = enOBSTACLE_ACTION_TYPE.HIT;
				break;
			case enCHAR_STATE.ST_RUN:
				v_type = enOBSTACLE_ACTION_TYPE.NONE;
				break;
			}
			return v_type;
		}	
	}
	
	public Bounds CharacterBound 
	{
		get 
		{
			// Looks the renderer up on every read instead of using the one cached in Start.
			SkinnedMeshRenderer skinned_mesh = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();									
			return skinned_mesh.bounds;
		}
	}
	public Transform Pos 
	{
		get { return m_char_pos; }
	}

	public Vector3 CharacterPivot 
	{
		get 
		{
			Vector3 v_pivot = CharacterBound.center;
			// Drops from the box centre to its bottom face, e.g. centre y 1.0 with height 2.0
			// gives a pivot at y 0.0.
			v_pivot.y -= (CharacterBound.size.y * 0.5f);
			return v_pivot;		
		}	
	}

	public Collider CharacterCollider 
	{
		get 
		{
			if(m_char_collider == null)
				m_char_collider = gameObject.GetComponentInChildren<Collider>();
			return m_char_collider;
		}
	}
	public Transform CharFootTransform 
	{
		get
		{
			// Lazy fallback to the first child collider's transform; it also overwrites
			// m_char_collider with that collider.
			if(m_char_foot_tr == null)
			{
				m_char_collider = gameObject.GetComponentInChildren<Collider>();				
				if(m_char_collider != null)
					m_char_foot_tr = m_char_collider.transform;
			}
			return m_char_foot_tr;
		}	
	}
	
	void Awake () 
	{
		shared = this;	
		// Without a PositionDummy child m_char_pos stays null and Pos returns null.
		PositionDummy pivot_dummy = GetComponentInChildren<PositionDummy>();
		if(pivot_dummy != null)
		{
			m_char_pos = pivot_dummy.transform;	
		}
	}

	void Start () 
	{
		// InputManager.shared and its UP and DOWN lists must already exist when this Start runs.
		InputManager.shared.FuncDirInput[enKEY_DIR.UP].Add(new DirInput(DoJumpAction));
		InputManager.shared.FuncDirInput[enKEY_DIR.DOWN].Add(new DirInput(DoSlidingAction));

		Application.targetFrameRate = 60;
		m_skinned_mesh = GetComponentInChildren<SkinnedMeshRenderer>();
		if(m_skinned_mesh == null)
		{
			Debug.Log("no skinned mesh!");	
		}

		// Fetched before registerEndDelegate, which calls into it for every registration.
		m_ani_control = GetComponent<AnimationController>();				
		if(m_ani_control == null)
		{
			Debug.LogWarning("No AnimationController attached!");	
		}
		
		registerEndDelegate();
		
		if(m_ani_control != null)
			m_ani_control.Play(enANIM_SUDO_NAME.RUN);		
		// Both fields are set directly so PrevState also starts as RUN instead of the setter
		// copying the default.
		m_state = m_prev_state = enCHAR_STATE.ST_RUN;
	}
	
	public void SetNextDirection(enMC_DIR _dir)
	{			
		// Directions other than the four listed leave target_yaw unchanged.
		CurrentDir = _dir;
		if(_dir == enMC_DIR.NORTH)
		{
			target_yaw = 0.0f;
		}
		else if(_dir == enMC_DIR.EAST)
		{
			target_yaw = 90.0f;
		}
		else if(_dir == enMC_DIR.WEST)
		{
			target_yaw = 270.0f;
		}
		else if(_dir == enMC_DIR.SOUTH)
		{
			target_yaw = 180.0f;
		}
	}
	
	public void StopRun()
	{
		m_ani_control.Stop(enANIM_SUDO_NAME.RUN);			
	}
	
	public void registerEndDelegate()
	{		
		// A time of 0.0 fires at the start of the clip, so JUMP and SLIDING enter their state as
		// soon as the clip begins.
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.JUMP,new NTAnimationEventDelegate(beginState_JUMP),0.0f);
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.SLIDING,new NTAnimationEventDelegate(beginState_SLIDING),0.0f);
		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.SLIDING,new NTAnimationEventDelegate(aniEvent_Effect_Sliding),0.0f);		
			m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.SLIDING,new NTAnimationEventDelegate(aniEvent_Sound_Hit),0.0f);
		
		// PUNCH and KICK both enter ST_HIT and both return through returnToRunAnimation_HIT_Event,
		// at 0.56 and 0.4 respectively.
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.PUNCH,new NTAnimationEventDelegate(beginState_HIT),0.0f);		
			m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.PUNCH,new NTAnimationEventDelegate(aniEvent_Sound_Hit),0.0f);		
		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.KICK,new NTAnimationEventDelegate(beginState_HIT),0.0f);		
			m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.KICK,new NTAnimationEventDelegate(aniEvent_Sound_Hit),0.0f);		
		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.FLY_BEGIN,new NTAnimationEventDelegate(beginState_FLY),0.0f);
			m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.FLY_BEGIN,new NTAnimationEventDelegate(aniEvent_Sound_Hit),0.0f);
		
		// Two step callbacks per RUN cycle, left then right; they only spawn effects while State
		// is ST_RUN.
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.RUN,new NTAnimationEventDelegate(aniEvent_Effect_StepLeft),0.1666f);		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.RUN,new NTAnimationEventDelegate(aniEvent_Effect_StepRight),0.3666f);		
		
		// The return to running and the landing effect share the 0.7 time, so the landing puff
		// appears as JUMP ends.
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.JUMP,new NTAnimationEventDelegate(returnToRunAnimation),0.7f);		
		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.JUMP,new NTAnimationEventDelegate(aniEvent_Effect_Jump),0.0f);		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.JUMP,new NTAnimationEventDelegate(aniEvent_Effect_Landing),0.7f);

		// Return and effect stop share one time so the looping slide effects end together with
		// ST_SLIDING.
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.SLIDING,new NTAnimationEventDelegate(returnToRunAnimation),99.0f);			
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.SLIDING,new NTAnimationEventDelegate(aniEvent_Effect_Sliding_Stop),99.0f);
		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.PUNCH,new NTAnimationEventDelegate(returnToRunAnimation_HIT_Event),0.56f);
		
		m_ani_control.AddAnimEvent(enANIM_SUDO_NAME.KICK,new NTAnimationEventDelegate(returnToRunAnimation_HIT_Event),0.4f);
	}
	
	public void ShowHide(bool bShowHide)
	{
		SkinnedMeshRenderer skinned_mesh = GetComponentInChildren<SkinnedMeshRenderer>();
		if(skinned_mesh != null)
			skinned_mesh.enabled = bShowHide;
	}
	
	public void EnableHitEvent(GameObject _g)
	{
		// Stores the object; this class only keeps it and the flag for other code to read.
		m_is_enable_hit_event = true;
		m_disappear_object = _g;					
	}
	
	public void DisableHitEvent()
	{
		m_is_enable_hit_event = false;		
	}
	
	public void SetHitEventPosition(Vector3 _v_pos)
	{
		m_v_hit_position = _v_pos;	
	}	
	protected void	returnToRunAnimation_HIT_Event()
	{		
		this.State = enCHAR_STATE.ST_RUN;
		// Ends the hit window at the same moment the punch or kick hands control back to running.
		m_is_enable_hit_event = false;
	}
	
	protected void	returnToIdleAnimation()
	{						
		this.State = m_idle_state;
	}
	
	protected void	returnToRunAnimation()
	{								
		// The RUN clip is requested only when leaving flight; from any other state only State
		// changes.
		if(State == enCHAR_STATE.ST_FLY)
		{
			m_ani_control.Play(enANIM_SUDO_NAME.RUN);
		}
		this.State = enCHAR_STATE.ST_RUN;
	}
	
	protected void beginState_JUMP()
	{
		this.State = enCHAR_STATE.ST_JUMP;
	}
	protected void beginState_SLIDING()
	{
		this.State = enCHAR_STATE.ST_SLIDING;
	}
	protected void beginState_RUN()
	{
		// Besides changing State, these three also make the new state the idle state.
		this.State = m_idle_state = enCHAR_STATE.ST_RUN;
	}
	protected void beginState_HIT()
	{
		this.State = enCHAR_STATE.ST_HIT;
	}
	protected void beginState_MAGNETIC()
	{
		this.State = m_idle_state = enCHAR_STATE.ST_MAGNETIC;
	}
	protected void beginState_FLY()
	{
		this.State = m_idle_state = enCHAR_STATE.ST_FLY;
	}
	
	public void SetLastMotion()
	{			
		// Works on the legacy Animation component of this GameObject, not on the
		// AnimationController.
		if(this.animation.isPlaying)
		{
			this.animation.Sample();			
		}
	}
	protected void aniEvent_boostOn()
	{		
		if(EffectManager.shared != null)
			EffectManager.shared.BoostEffectOn(true, 0.5f);
	}
	
	protected void aniEvent_Dash_SpeedUp()
	{
		// Only fires with a preset attack armed; the dash targets 1.2 times the current speed,
		// e.g. 10 becomes 12.
		if(RunningManager.shared != null && isPresetOn)
		{
			RunningManager.shared.DoDash(RunningManager.shared.RunningSpeed * 1.2f);
		}
	}
	
	protected void aniEvent_Dash_SpeedReturn()
	{
		if(RunningManager.shared != null)
		{			
			RunningManager.shared.TemporarySpeedUpReturn();			
		}
	}
	
	protected void aniEvent_Kick_SpeedUp()
	{
		if(RunningManager.shared != null && isPresetOn)
		{
			// Same gate, with 1.25 times the speed, e.g. 8 becomes 10.
			RunningManager.shared.TemporarySpeedUp(RunningManager.shared.RunningSpeed * 1.25f);
		}
	}
	
	protected void aniEvent_Kick_SpeedReturn()
	{
		if(RunningManager.shared != null)
		{			
			RunningManager.shared.TemporarySpeedUpReturn();			
		}
	}
	
	protected void aniEvent_Effect_StepLeft()
	{
		// The ST_RUN check keeps step effects from appearing mid-jump or mid-slide even though the
		// RUN callbacks keep firing.
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Step_left") && State == enCHAR_STATE.ST_RUN)
		{			
			EffectPlayer.shared["pref_Effect_Step_left"].StartAnimation();			
		}
	}
	
	protected void aniEvent_Effect_StepRight()
	{
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Step_right") && State == enCHAR_STATE.ST_RUN)
		{			
			EffectPlayer.shared["pref_Effect_Step_right"].StartAnimation();			
		}
	}
	
	protected void aniEvent_Effect_Jump()
	{
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Jump"))
		{						
			EffectPlayer.shared["pref_Effect_Jump"].StartAnimation();			
		}
	}
	
	protected void aniEvent_Effect_Landing()
	{
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Landing"))
		{						
			EffectPlayer.shared["pref_Effect_Landing"].StartAnimation();			
		}
	}
	
	protected void aniEvent_Effect_Sliding()
	{		
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Sliding"))
		{						
			// Both effects loop until aniEvent_Effect_Sliding_Stop runs at the end of SLIDING.
			EffectPlayer.shared["pref_Effect_Sliding"].StartAnimationLoop();			
		}
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Sliding_down"))
		{						
			EffectPlayer.shared["pref_Effect_Sliding_down"].StartAnimationLoop();			
		}
	}
	
	protected void aniEvent_Effect_Sliding_Stop()
	{
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Sliding"))
		{						
			EffectPlayer.shared["pref_Effect_Sliding"].StopAnimation();			
		}
		if(EffectPlayer.shared.ContainsKey("pref_Effect_Sliding_down"))
		{						
			EffectPlayer.shared["pref_Effect_Sliding_down"].StopAnimation();			
		}
	}
	
	protected void aniEvent_Sound_Hit(){
		if(SoundManager.shared!=null){
			// Shared by the SLIDING, PUNCH, KICK and FLY_BEGIN clip-start events.
			SoundManager.shared.PlayCrySound();
		}
	}
	
	public void DoJumpAction()
	{
		doAction(enANIM_SUDO_NAME.JUMP);
		// The sound plays even when doAction ignored the jump because flying is active.
		if(SoundManager.shared!=null){
			SoundManager.shared.PlayJumpSound();
		}		
	}
	public void DoSlidingAction()
	{
		doAction(enANIM_SUDO_NAME.SLIDING);
	}
	
	public void DoAttackAction()
	{	
		if(SoundManager.shared!=null){
			SoundManager.shared.PlayJumpSound();			
		}		
		doAction(enANIM_SUDO_NAME.PUNCH);	
	}
	public void DoKickAction()
	{				
		doAction(enANIM_SUDO_NAME.KICK);	
	}
	
	public void DoMagnetic()
	{
		doAction(enANIM_SUDO_NAME.MAGNETIC);	
	}
	
	public void DoRun()
	{			
		// PlayForce skips doAction's flying gate; the character is then set back to ground height
		// and the boost overlay is switched off.
		m_ani_control.PlayForce(enANIM_SUDO_NAME.RUN);				
		
		Vector3 v_position = this.transform.localPosition;
		v_position.y = 0.0f;		
		this.transform.localPosition = v_position;	
		
		if(EffectManager.shared != null)
			EffectManager.shared.BoostEffectOn(false, 0.0f);
	}
	
	public void DoFly()
	{
		m_ani_control.PlayForce(enANIM_SUDO_NAME.FLY);						
		
		Vector3 v_position = this.transform.localPosition;
		v_position.y = WalkEffectHeight;		
		this.transform.localPosition = v_position;
		
		// FLY_BEGIN goes through doAction, so if GamePlayManager already reports flying only the
		// forced FLY clip plays.
		doAction(enANIM_SUDO_NAME.FLY_BEGIN);		
	}
	
	public void DoFlyEnd()
	{
		doAction(enANIM_SUDO_NAME.FLY_END);		
	}
	
	protected void doAction(enANIM_SUDO_NAME _sudo_name)
	{		
		// While flying every request routed through here is dropped, including jump, slide,
		// attacks and FLY_END.
		if(GamePlayManager.shared != null && GamePlayManager.shared.IsFLY)
			return;
		m_ani_control.Play(_sudo_name);
	}
	
	protected void step_event()
	{	
		if(State == enCHAR_STATE.ST_RUN && SoundManager.shared != null)
		{			
			SoundManager.shared.PlayStepSound();
		}
	}
	
	//-----------------------------------------------------------------------------------
	// Preset AttackAnimation 
	//-----------------------------------------------------------------------------------		
		
	public void PresetAttackAnimation(enANIM_SUDO_NAME _preset_name)
	{
		// The preset stays armed after PlayPresetAnim until CancelPresetAttackAnimation clears it.
		m_preset_anim = _preset_name;	
		isPresetOn = true;
	}
	
	public void CancelPresetAttackAnimation()
	{
		isPresetOn = false;						
	}
	
	public void PlayPresetAnim()
	{
		// Without a preset the attack falls back to KICK.
		if(isPresetOn)
			doAction(m_preset_anim);
		else
			PlaySequnceAttackAnim();
	}
	
	public void PlaySequnceAttackAnim()
	{
		doAction(enANIM_SUDO_NAME.KICK);
	}
	
	
	protected void rotateCharacter()
	{		
		Vector3 forward = this.transform.forward;
		// Zeroing y keeps the turn in the horizontal plane.
		forward.y = 0.0f;
		
		Vector3 target = Vector3.zero;		
		if(this.CurrentDir == enMC_DIR.NORTH)
		{
			target = new Vector3(0,0,1.0f);
		}
		else if(this.CurrentDir == enMC_DIR.SOUTH)
		{
			target = new Vector3(0,0,-1.0f);
		}
		else if(this.CurrentDir == enMC_DIR.EAST)
		{			
			target = new Vector3(1.0f,0,0);					
		}
		else if(this.CurrentDir == enMC_DIR.WEST)
		{	
			target = new Vector3(-1.0f,0,0);					
		}
		else
		{
			target = new Vector3(0,0,1.0f);
		}
		
		// The sign of the cross product's y gives the turn direction: facing north (0,0,1) with
		// target east (1,0,0) gives 1*1 - 0*0 = 1, a positive turn.
		float sign = Vector3.Cross(forward, target).y;
	
		if(sign != 0.0f)
		{
			sign /= Mathf.Abs(sign);
			// Lerp from 0 to the angle at roter_speed is angle times roter_speed; at 0.5 a 90
			// degree gap turns 45, then 22.5, halving each frame. Facing exactly opposite the
			// target gives a zero cross product, so no turn starts.
			float t = Mathf.Lerp(0.0f,Vector3.Angle(forward,target),roter_speed);
			this.transform.RotateAround(Vector3.up, sign*t*Mathf.Deg2Rad);	
		}
	}
	
	//=============================================================
	// shader를 이용한 오브젝트 선택효과 
	public void SetOutlineColor(Color c)
	{
		if(m_skinned_mesh != null)
		{
			// Reading .material gives this renderer its own material instance, so the colour
			// change does not touch the shared asset.
			m_skinned_mesh.material.SetColor("_OutlineColor", c);
		}
	}
	
	
	void Update () 
	{					
		rotateCharacter();
	}
	
	public void Reset()
	{
		// During a tutorial DoRun is skipped, so the running clip and ground height are not reset
		// here.
		if(!TutorialManager.shared.IsNeedTutorial)
			DoRun();
		ShowHide(true);
		
		// Black is also the colour EffectItemGettingLevel falls back to for undefined levels.
		SetOutlineColor(Color.black);
	}
}
