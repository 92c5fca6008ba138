/*
 * Runs the in-game tutorial as a fixed chain of steps from ST_STEP1 to ST_TUTO_FINISH, stored as a
 * next-step dictionary. Awake reads from saved data whether the tutorial is needed and, if so,
 * registers a click handler with InputManager. Five seconds after Awake, Update calls that handler
 * once to leave ST_STEP1; later steps advance through DoNextStep. Each step assignment sets a flag
 * that IsTriggerMapGenTutoEvent exposes and lets callers clear. Reaching ST_TUTO_FINISH turns the
 * tutorial off, saves that state and zeroes the score and ball displays.
 */
using UnityEngine;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour
{
	public static TutorialManager shared = null;

	void Awake()
	{
		shared = this;

		// SaveDataManager.shared and InputManager.shared must already exist here, since both are
		// used without a null check.
		m_isNeedTutorial = SaveDataManager.shared.Load_tutorial_state();
		// Assigning through the property also sets the trigger flag, so it starts true, and it
		// records the enum's default value as the previous step.
		CurrentStep = enTUTORIAL_STEP.ST_STEP1;

		// The handler is registered only when the tutorial is needed; relaseTutorialMode removes
		// it later.
		if(m_isNeedTutorial)	InputManager.shared.FuncDirInput[enKEY_DIR.CLICK].Add(inputClick);

		// Each entry maps a step to its successor. ST_TUTO_FINISH has no entry of its own, so it
		// ends the chain.
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_STEP1, enTUTORIAL_STEP.ST_TUTO_POINT1);
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_TUTO_POINT1, enTUTORIAL_STEP.ST_TUTO_POINT2);
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_TUTO_POINT2, enTUTORIAL_STEP.ST_TUTO_JUMP);
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_TUTO_JUMP, enTUTORIAL_STEP.ST_TUTO_SLIDING);
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_TUTO_SLIDING, enTUTORIAL_STEP.ST_TUTO_LEFT);
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_TUTO_LEFT, enTUTORIAL_STEP.ST_TUTO_RIGHT);
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_TUTO_RIGHT, enTUTORIAL_STEP.ST_TUTO_HIT);
		m_dict_tuto_step.Add(enTUTORIAL_STEP.ST_TUTO_HIT, enTUTORIAL_STEP.ST_TUTO_FINISH);

		m_is_start = true;
		m_f_start = 5.0f;
	}



    protected enTUTORIAL_STEP m_current_tutorial_step;
    protected enTUTORIAL_STEP m_prev_tutorial_step;
    protected bool m_is_start;
    protected float m_f_start;
    protected bool m_is_TriggerMapGenerateTutoEvent = false;
    protected bool m_isNeedTutorial;
    protected Dictionary<enTUTORIAL_STEP, enTUTORIAL_STEP> m_dict_tuto_step = new Dictionary<enTUTORIAL_STEP, enTUTORIAL_STEP>();

    public enTUTORIAL_STEP CurrentStep                  // 2) 세터 , 튜토리얼 스캡 지정 ( 스캡이 바뀌면 방해 공사 튜토리얼 )
    {
        get
        {
            return m_current_tutorial_step;
        }

        // Every assignment records the previous step and sets the trigger flag, even when the new
        // value equals the current one.
        set
        {
            m_is_TriggerMapGenerateTutoEvent = true;
            m_prev_tutorial_step = m_current_tutorial_step;
            m_current_tutorial_step = value;
        }
    }
	
	// 3) 게터
    public bool IsTriggerMapGenTutoEvent                 
    {
        get
        {
            var returnValue = m_is_TriggerMapGenerateTutoEvent;
            return returnValue;
        }
        set { m_is_TriggerMapGenerateTutoEvent = value; }
    }

	//4) 셋,게터,  튜토리얼을 여부을 제어
	public bool IsNeedTutorial
	{
		get
		{
			return m_isNeedTutorial;
		}
		set
		{
			// Turning the tutorial off unhooks the click handler before the flag is stored;
			// setting it to true does not register the handler again.
			if (value == false)
			{
				relaseTutorialMode();
			}
			
			m_isNeedTutorial = value;
		}
	}
   
	// 튜토리얼 스캡 세팅
    protected void setNextStep()
    {
        // Looks up the successor of the current step and assigns it through CurrentStep, so each
        // advance also sets the trigger flag.
        CurrentStep = m_dict_tuto_step[CurrentStep];
    }

	// 다음 튜토리얼 스텝 반환
    public enTUTORIAL_STEP GetNextStep(enTUTORIAL_STEP curr_step)
    {
        return m_dict_tuto_step[curr_step];
    }

	// 터치 시간으로 next Step 이동
    void inputClick()                                              
    {
        // Only ST_STEP1 reacts to a click. At every later step this does nothing, so those steps
        // advance only through DoNextStep.
        if (CurrentStep == enTUTORIAL_STEP.ST_STEP1)
        {
            setNextStep();
            
            return;
        }
    }

    public void DoNextStep()
    {
        // For example, at ST_TUTO_HIT this moves to ST_TUTO_FINISH and runs the wrap-up below.
        setNextStep();                              // 튜토리얼 다음 스캡
        if (CurrentStep == enTUTORIAL_STEP.ST_TUTO_FINISH)
        {
			// This goes through the IsNeedTutorial setter so the click handler is removed, and
			// then the now-false value is saved.
			shared.IsNeedTutorial = false;			
			SaveDataManager.shared.Save_tutorial_state(shared.IsNeedTutorial);       // 튜토리얼 완료
            PointManager.shared.Reset();
            UIManager.shared.INGAME_DisplayScore(0);
            UIManager.shared.INGAME_DisplayBallCount(0);
        }
    }
	

	// 튜터리얼 보여주기와 안보여 주기
	public void ShowTutorialGuide()
	{
		// Each step turns on its own guide. The two point steps enable tilt sprites. The other
		// steps place the finger sprite and tween it along the gesture, e.g. jump moves it from y
		// -30 to 100 and sliding reverses that.
		if(CurrentStep == enTUTORIAL_STEP.ST_TUTO_POINT1)
		{
			NGUIHelper_Mono_Trigger.shared["TiltShaking_Left"].EnabledUISprite(true);
			NGUIHelper_Mono_Trigger.shared["TiltShaking_Left"].EnabledTweenRoation(true);
		}
		else if(CurrentStep == enTUTORIAL_STEP.ST_TUTO_POINT2)
		{
			NGUIHelper_Mono_Trigger.shared["TiltShaking_Right"].EnabledUISprite(true);
			NGUIHelper_Mono_Trigger.shared["TiltShaking_Right"].EnabledTweenRoation(true);
		}
		else if(CurrentStep == enTUTORIAL_STEP.ST_TUTO_JUMP)
		{
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].transform.localPosition = new Vector3(0.0f, -30.0f, 0.0f);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].SetTweenPositionFromTo(new Vector3(0.0f, -30.0f, 0.0f), new Vector3(0.0f, 100.0f, 0.0f));
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledTweenPosition(true);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledUISprite(true);
		}
		else if(CurrentStep == enTUTORIAL_STEP.ST_TUTO_SLIDING)
		{
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].transform.localPosition = new Vector3(0.0f, 100.0f, 0.0f);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].SetTweenPositionFromTo(new Vector3(0.0f, 100.0f, 0.0f), new Vector3(0.0f, -30.0f, 0.0f));
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledTweenPosition(true);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledUISprite(true);
		}
		else if(CurrentStep == enTUTORIAL_STEP.ST_TUTO_LEFT)
		{
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].transform.localPosition = new Vector3(40.0f, 30.0f, 0.0f);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].SetTweenPositionFromTo(new Vector3(40.0f, 30.0f, 0.0f), new Vector3(-40.0f, 30.0f, 0.0f));
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledTweenPosition(true);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledUISprite(true);
		}
		else if(CurrentStep == enTUTORIAL_STEP.ST_TUTO_RIGHT)
		{
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].transform.localPosition = new Vector3(-40.0f, 30.0f, 0.0f);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].SetTweenPositionFromTo(new Vector3(-40.0f, 30.0f, 0.0f), new Vector3(40.0f, 30.0f, 0.0f));
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledTweenPosition(true);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledUISprite(true);
		}
		else if(CurrentStep == enTUTORIAL_STEP.ST_TUTO_HIT)
		{
			// The hit step keeps the position fixed and instead shrinks the finger's scale from
			// 525x300 to 214x100.
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].transform.localPosition = new Vector3(0.0f, 30.0f, 0.0f);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].transform.localScale = new Vector3(525.0f, 300.0f, 0.0f);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].SetTweenPositionFromTo(new Vector3(0.0f, 30.0f, 0.0f), new Vector3(0.0f, 30.0f, 0.0f));
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].SetTweenScaleFromTo(new Vector3(525.0f, 300.0f, 0.0f), new Vector3(214.0f, 100.0f, 0.0f));
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledTweenScale(true);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledTweenPosition(true);
			NGUIHelper_Mono_Trigger.shared["Tutorial_Finger"].EnabledUISprite(true);
		}
		
	}

	void relaseTutorialMode()
	{			
		// Checking Contains first means nothing is removed when the handler was never added or is
		// already gone.
		if (InputManager.shared.FuncDirInput[enKEY_DIR.CLICK].Contains(inputClick))
		{
			InputManager.shared.FuncDirInput[enKEY_DIR.CLICK].Remove(inputClick);
		}
	}

    void TutorialStart()
    {
    }

    void Update()                               
    {
        // Counts down once from the 5 s set in Awake, then clears m_is_start so the click fires
        // only one time.
        if (m_is_start)                         // 튜토리얼 Start
        {
            m_f_start -= Time.deltaTime;
            if (m_f_start <= 0.0f)
            {
                m_is_start = false;
                inputClick();
            }
        }
    }
}
