/*
 * Runs a state machine for each obstacle that the character must hit with a click. While idle, the
 * obstacle watches its ground-plane distance to the running pivot. Once in range, it presets a
 * punch or kick, starts the target marker and registers a click callback. Clicks made while the
 * character is inside the hit range are scored by distance. On leaving that range, it reports a
 * miss if it was neither hit nor met with the right action, then unregisters the callback. In
 * ignore-hit or auto-run mode the state machine is bypassed and close contact scores
 * automatically.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class ObstacleCollision_HitItem : MonoBehaviour
{
    public enOBSTACLE_ACTION_TYPE ObsActionType = enOBSTACLE_ACTION_TYPE.HIT;

    public enOBSTACLE_WARN_TYPE ObsWarnType;
    public float TargetOnRange = 5.5f;
    public float HitRange = 1.0f;

    /// <summary>
    /// m_vBase is the direction from the pivot to the obstacle, captured while idle. m_vOffset
    /// shifts the obstacle's measured point HitOffset units along that direction.
    /// </summary>
    protected Vector3	m_vOffset = Vector3.zero;
    protected Vector3 	m_vBase = Vector3.zero;

    public float HitOffset;      // 장애물의 중심점으로 부터 offset의 거리를 이용해서 실제 hit 여부 판정

    public float DistGreat = 1.0f;
    public float DistGood = 2.5f;

    public float ObsDist = 0.5f;

    public enEFFECT_TYPE	EffectType;

    protected Transform	m_effect_position = null;
    protected enCOLL_STATE m_coll_state = enCOLL_STATE.NONE;

    protected TargetOn m_target_on;
    protected bool	m_is_hit;
    protected bool	m_is_hit_done;

    protected bool	m_is_action;

    protected Vector2 m_pos_self;
    protected Vector2 m_pos_char;

    protected int	m_update_count = 0;

    /// <summary>
    /// Shared by all instances and cached once from the running manager in the first Start that
    /// finds it null.
    /// </summary>
    protected static Transform Tr_RunningPivot = null;

    /// <summary>
    /// States advance one way across updates: NONE until target range is reached, APPROCH until
    /// inside HitRange, ENTER until leaving it, EXIT for one cleanup pass, then END. In END nothing
    /// more happens until OnEnable resets the state to NONE.
    /// </summary>
    protected enum enCOLL_STATE
    {
        NONE,
        APPROCH,
        ENTER,
        EXIT,
        END,
        MAX,
    }

    /// <summary>
    /// Grades the distance between the positions last computed by get_each_pos: under DistGreat is
    /// GREAT, under DistGood is GOOD, otherwise NONE.
    /// </summary>
    protected enHIT_CORRECT_GRADE get_hit_correct()
    {
        float fDist = Vector2.Distance(m_pos_self, m_pos_char);
        if (fDist < DistGreat)
        {
            return enHIT_CORRECT_GRADE.GREAT;
        }
        else if (fDist < DistGood)
        {
            return enHIT_CORRECT_GRADE.GOOD;
        }

        return enHIT_CORRECT_GRADE.NONE;
    }
    void Awake()
    {
        PositionDummy tmp = GetComponentInChildren<PositionDummy>();
        if (tmp != null)
        {
            m_effect_position = tmp.gameObject.transform;
        }

        m_target_on = GetComponentInChildren<TargetOn>();
    }

    void Start()
    {
        m_is_hit = false;
        m_is_hit_done = false;
        m_coll_state = enCOLL_STATE.NONE;
        if (m_target_on != null)
        {
            m_target_on.enabled = false;
        }

        if (Tr_RunningPivot == null)
        {
            Tr_RunningPivot = RunningManager.shared.RunningPivot.transform;
        }
    }


    protected ObjectInfo_Obstacle findComponentInParent(Transform _tr)
    {
        Transform _tmp = _tr;
        ObjectInfo_Obstacle _component = null;

        _component = _tmp.gameObject.GetComponentInChildren<ObjectInfo_Obstacle>();
        while(_component == null && _tmp != null)
        {
            _component = _tmp.gameObject.GetComponent<ObjectInfo_Obstacle>();
            _tmp = _tmp.parent;
        }

        return _component;
    }

    protected bool checkActionType(enOBSTACLE_ACTION_TYPE _obsActionType)
    {
        if (ObsActionType == _obsActionType)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// This is the click callback. It only sets a flag, which Update reads on its next working
    /// pass.
    /// </summary>
    protected void get_action_timing()
    {
        m_is_hit = true;
    }

    /// <summary>
    /// Resets the state machine to idle whenever the object is enabled again.
    /// </summary>
    protected void OnEnable()
    {
        m_coll_state = enCOLL_STATE.NONE;
    }

    /// <summary>
    /// Refreshes both x/z positions and returns an extra distance allowance. The allowance is 2
    /// while the obstacle still lies on the side given by m_vBase (the dot product of the unit
    /// vectors is above 0.3, within about 72.5 degrees), and 0 otherwise. For example, with
    /// TargetOnRange 5.5 the target check uses 7.5 while the obstacle is ahead.
    /// </summary>
    protected float get_each_pos()
    {
        m_pos_self = new Vector2( transform.position.x + m_vOffset.x, transform.position.z + m_vOffset.z );
        m_pos_char = new Vector2( Tr_RunningPivot.position.x , Tr_RunningPivot.position.z );

        Vector3 _vDelta = new Vector3( m_pos_self.x - m_pos_char.x, 0.0f, m_pos_self.y - m_pos_char.y );
        
        if( Vector3.Dot( _vDelta.normalized, m_vBase.normalized ) > 0.3f ) 
        {
            return 2.0f;
        }

        return 0.0f;
    }

     void Update()
     {
        // Works on every other frame only: counts 0, 2 and 4 run, while 1, 3 and 5 return.
        if( m_update_count++ % 2 != 0 )
        {
            return;
        }

        if (GamePlayManager.shared.IsIgnoreHit || GamePlayManager.shared.AutoRun)
        {
            get_each_pos();

            // The Vector2 positions convert to Vector3 with zero z, so this is still the
            // ground-plane distance. Within HitRange, the hit scores 15 with a GREAT effect
            // regardless of timing.
            if(Vector3.Distance(m_pos_self, m_pos_char) <= HitRange)
            {
                int combo_count = 0;
                if (PointManager.shared != null)
                {
                    PointManager.shared.AddHitScore(15);
                    PointManager.shared.SetHitCount(1);
                    PointManager.shared.AddComboOneCount();
                    combo_count = PointManager.shared.GetComboCount();
                }

                if (EffectManager.shared != null)
                {
                    EffectManager.shared.EmitEffect(CharacterManager.shared.Tr_effectPos.position, EffectType);
                    EffectManager.shared.EmitEffect(CharacterManager.shared.Tr_effectPos.position, enEFFECT_TYPE.GREAT);

                    if (SoundManager.shared != null)
                    {
                        SoundManager.shared.PlayHitSound();
                    }

                    if (UIManager.shared != null)
                    {
                        UIManager.shared.INGAME_DisplayCombo(combo_count);
                    }
                }

                // Moving the item to (0, 100, 0) takes it away from the character while leaving it
                // enabled; m_is_hit_done marks it as hit.
                transform.position = new Vector3( 0, 100, 0 );
                m_is_hit_done = true;
            }

            return;
        }

		if( m_coll_state == enCOLL_STATE.NONE )
		{
            // Recomputed on every idle pass, so the base direction and offset are those from the
            // last frame before target range is reached.
            m_vBase = transform.position - Tr_RunningPivot.position;
            m_vOffset = HitOffset * m_vBase.normalized;

            float correct = get_each_pos();
		    
            if(Vector3.Distance(m_pos_self, m_pos_char) < TargetOnRange+correct)
            {
                // Picks the attack from the obstacle type: blue jars get a punch, while red jars
                // and the five enemy types get a kick. Any other type presets nothing.
                ObjectInfo_Obstacle _info = findComponentInParent(transform);
                    if (_info == null)
                    {
                        Debug.Log("ObjectInfo is null");
                        return;
                    }

                    if (_info.obs_type == enOBSTACLE_TYPE.OBS_HIT_JAR_BLUE)
                    {
                        CharacterManager.shared.PresetAttackAnimation(enANIM_SUDO_NAME.PUNCH);
                    }
                    else if(_info.obs_type == enOBSTACLE_TYPE.OBS_HIT_JAR_RED)
                    {
                        CharacterManager.shared.PresetAttackAnimation(enANIM_SUDO_NAME.KICK);
                    }
                    else if(_info.obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY1 ||
                             _info.obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY2 ||
                            _info.obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY3 ||
                            _info.obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY4 ||
                            _info.obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY5
                            )
                    {
                        CharacterManager.shared.PresetAttackAnimation(enANIM_SUDO_NAME.KICK);
                    }
                
                if(m_target_on != null)
                {
                    m_target_on.StartTargetOn();
                }

                m_coll_state = enCOLL_STATE.APPROCH;

                // Sets fresh flags for this approach. m_is_action starts true and is cleared only
                // by a wrong action near the obstacle.
                m_is_hit = false;
                m_is_hit_done = false;
                m_is_action = true;

                // The click handler stays registered until the EXIT state removes it.
                InputManager.shared.FuncDirInput[enKEY_DIR.CLICK].Add(new DirInput(get_action_timing));
            }
		}
		else if( m_coll_state == enCOLL_STATE.APPROCH ) 
		{
            float correct = get_each_pos();
			if(Vector3.Distance(m_pos_self, m_pos_char) < HitRange+correct)
			{
				m_coll_state = enCOLL_STATE.ENTER;
			}
			
			// Clicks made before entering the hit range are discarded here, so only clicks made
			// during ENTER count.
			if( m_is_hit == true )
			{
				m_is_hit = false;
			}
		}
		else if( m_coll_state == enCOLL_STATE.ENTER ) 
		{
            float correct = get_each_pos();

            float fDist = Vector3.Distance(m_pos_self, m_pos_char);

            // A wrong action within ObsDist (plus the allowance) of the obstacle marks it as not
            // acted on; the right action leaves m_is_action true.
            if( Util.CheckActionType(ObsActionType, CharacterManager.shared.State_To_ActionType) == false )
            {
                if (fDist <= ObsDist + correct)
                {
                    m_is_action = false;
                }
            }

			// The range check comes before the click check, so a click on the frame the character
			// leaves the range still scores in this pass.
			if(fDist >= HitRange+correct)
			{
				m_coll_state = enCOLL_STATE.EXIT;
			}

			if( m_is_hit == true )
			{
                if (m_is_hit_done == false)
                {
                    float fHitDist = Vector2.Distance(m_pos_self, m_pos_char);
                    // Take the defaults DistGreat 1 and DistGood 2.5 with an allowance of 2. A hit
                    // under 3 units scores 15 as GREAT and one under 4.5 scores 5 as GOOD. A
                    // farther hit scores nothing but still plays the sound and effect and moves
                    // the item away.
                    if (fHitDist < DistGreat+correct)
                    {
                        int combo_count = 0;
                        if (PointManager.shared != null)
                        {
                            PointManager.shared.AddHitScore(15);
                            PointManager.shared.SetHitCount(1);
                            PointManager.shared.AddComboOneCount();
                            combo_count = PointManager.shared.GetComboCount();
                        }
                        if( EffectManager.shared != null)
                        {
                            EffectManager.shared.EmitEffect(CharacterManager.shared.Tr_effectPos.position, enEFFECT_TYPE.GREAT);
                            if (UIManager.shared != null)
                            {
                                UIManager.shared.INGAME_DisplayCombo(combo_count);
                            }
                        }
                    }
                    else if (fHitDist < DistGood+correct)
                    {
                        int combo_count = 0;
                        if (PointManager.shared != null)
                        {
                            PointManager.shared.AddHitScore(5);
                            PointManager.shared.SetHitCount(1);
                            PointManager.shared.AddComboOneCount();
                            combo_count = PointManager.shared.GetComboCount();
                        }
                        if( EffectManager.shared != null)
                        {
                            EffectManager.shared.EmitEffect(CharacterManager.shared.Tr_effectPos.position, enEFFECT_TYPE.GOOD);
                            if (UIManager.shared != null)
                            {
                                UIManager.shared.INGAME_DisplayCombo(combo_count);
                            }
                        }
                    }

                    if (SoundManager.shared != null)
                    {
                        SoundManager.shared.PlayHitSound();
                    }

                    EffectManager.shared.EmitEffect(CharacterManager.shared.Tr_effectPos.position, EffectType);
					transform.position = new Vector3( 0, 100, 0 );
                    m_is_hit_done = true;

					if(m_target_on != null)
					{
						m_target_on.StopTargetOn();
					}
                }
            }
        }
		else if( m_coll_state == enCOLL_STATE.EXIT ) 
		{
            // A miss is reported only if the item was never hit and the character used a wrong
            // action near it.
            if( m_is_hit_done == false && m_is_action == false ) 
			{
				GamePlayManager.shared.CheckObstacle( ObsWarnType );
                EffectManager.shared.EmitEffect( CharacterManager.shared.Tr_effectPos.position, enEFFECT_TYPE.BAD );
            }

            // A new DirInput built from the same method on the same instance compares equal to the
            // registered delegate, so Contains and Remove find it.
            if (InputManager.shared.FuncDirInput[enKEY_DIR.CLICK].Contains(new DirInput(get_action_timing)))
            {
                InputManager.shared.FuncDirInput[enKEY_DIR.CLICK].Remove(new DirInput(get_action_timing));
            }

            if(m_target_on != null)
            {
                m_target_on.StopTargetOn();
            }
			// Clears the punch or kick preset made on entering target range, whether or not the
			// hit happened.
			CharacterManager.shared.CancelPresetAttackAnimation();

            m_coll_state = enCOLL_STATE.END;
		}
    }
}
