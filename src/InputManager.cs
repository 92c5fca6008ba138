/*
 * Turns mouse or touch presses into swipe and tap events, handled by delegate lists stored by
 * direction. A press records the start point. While the press is held or released, a drag longer
 * than Drag_Sensitive fires one direction's callbacks and ends the gesture. A release without a
 * swipe counts as a tap. After a swipe, the NONE callbacks fire every frame once InputResetTime
 * has passed, until the next press.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour {
	
	public static InputManager shared = null;

	protected float		m_inputSpendTime;

	protected bool 		bInputStart;
	protected bool 		m_bInputValidStart;
	/// <summary>
	/// True once a swipe has fired in the current gesture; setting it true restarts the after-swipe
	/// timer.
	/// </summary>
	protected bool bInputValidStart
	{
		get
		{
			return m_bInputValidStart;
		}
		set
		{
			if(value)
			{
				m_inputAfterTime = 0f;
			}
			m_bInputValidStart = value;
		}
	}

	[HideInInspector]
	public float		InputResetTime		= 1f;
	[HideInInspector]
	public float		InputReactSensitivity	= 1.1f;

	protected Vector3 	vBeginPoint			= Vector3.zero;
	protected float		m_inputAfterTime	= 999f;
	[HideInInspector]
	public float		Drag_Sensitive		= 0.05f;

	[HideInInspector]
	public Dictionary< enKEY_DIR, List< DirInput > > FuncDirInput = new Dictionary<enKEY_DIR, List<DirInput>>();

	protected string	str_debugging = string.Empty;

	void Awake()
	{
		shared = this;

		// Adds an empty list for each enum value 0 through 5, so subscribers can add handlers and
		// dispatch never lacks a key.
		for(int i = 0; i < 6; i++)
		{
			FuncDirInput.Add((enKEY_DIR)i, new List<DirInput>());
		}
	}

	void Start()
	{
		// Turns the 0.05 fraction into pixels, e.g. 54 px on a 1080-pixel-wide screen.
		Drag_Sensitive *= Screen.width;
	}

	void Update()
	{
		if(Input.GetMouseButtonDown( 0 ))
		{
			inputBegin();
		}
		else if(Input.GetMouseButton(0))
		{
			m_inputSpendTime += Time.deltaTime;
			do_input_process();
		}
		else if(Input.GetMouseButtonUp( 0 ))
		{
			do_input_process();

			// A release counts as a tap only if no swipe fired during this press.
			if(! bInputValidStart)
				do_attack();
		}

		if(bInputValidStart)
		{
			m_inputAfterTime += Time.deltaTime;
			if(m_inputAfterTime > InputResetTime)
			{
				if(FuncDirInput.ContainsKey(enKEY_DIR.NONE))
				{
					foreach(DirInput rs in FuncDirInput[enKEY_DIR.NONE])
					{
						rs();
					}
				}
				else
				{
					Debug.LogError("Key is not in dictionary");
				}
			}
		}
	}

	public void inputBegin()
	{
		vBeginPoint = Input.mousePosition;
		m_inputSpendTime = 0f;
		bInputStart = true;
		bInputValidStart = false;
	}

	protected void do_attack()
	{
		Vector3 vdir = Input.mousePosition - vBeginPoint;

		// A release within Drag_Sensitive of the start point plays the preset animation.
		if(vdir.magnitude <= Drag_Sensitive)
		{
			CharacterManager.shared.PlayPresetAnim();
		}

		if(FuncDirInput.ContainsKey(enKEY_DIR.CLICK))
		{
			foreach(DirInput rs in FuncDirInput[enKEY_DIR.CLICK])
			{
				rs();
			}
		}
		else
		{
			Debug.LogError("Key is not in dictionary");
		}
	}

	protected void do_input_process()
	{
		if(bInputStart){

			Vector3 vdir = Input.mousePosition - vBeginPoint;

			// 0.707 is about cos 45°, so vertical wins within 45° of up or down. E.g. a drag of
			// (30,40) normalizes to (0.6,0.8) and fires UP.
			if(vdir.magnitude > Drag_Sensitive)
			{

				float up_dot = Vector3.Dot(vdir.normalized, Vector3.up);
				float right_dot = Vector3.Dot(vdir.normalized, Vector3.right);

				if(up_dot > 0.707f){

					if(FuncDirInput.ContainsKey(enKEY_DIR.UP))
					{
						foreach(DirInput rs in FuncDirInput[enKEY_DIR.UP])
						{
							rs();
						}
					}

					str_debugging = "[Input] up ";
					//turn up
				}
				else if(up_dot < -0.707f){
					if(FuncDirInput.ContainsKey(enKEY_DIR.DOWN))
					{
						foreach(DirInput rs in FuncDirInput[enKEY_DIR.DOWN])
						{
							rs();
						}
					}

					str_debugging = "[Input] down ";
					//turn down
				}
				else if(right_dot > 0.707f) {			//turn right
					if(FuncDirInput.ContainsKey(enKEY_DIR.RIGHT))
					{
						foreach(DirInput rs in FuncDirInput[enKEY_DIR.RIGHT])
						{
							rs();
						}
					}

					str_debugging = "[Input] right ";
				}
				else if(right_dot < -0.707f)	//turn left
				{
					if(FuncDirInput.ContainsKey(enKEY_DIR.LEFT))
					{
						foreach(DirInput rs in FuncDirInput[enKEY_DIR.LEFT])
						{
							rs();
						}
					}

					str_debugging = "[Input] left ";
				}

				// Clearing bInputStart allows one swipe per press; later movement is ignored until
				// the next press.
				vBeginPoint = Vector3.zero;
				bInputStart = false;
				bInputValidStart = true;

			}
			else
			{
				str_debugging = "[Input] Click ";
			}
		}
	}
}
