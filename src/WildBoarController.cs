/*
 * Keeps a group of three boars circling its parent at a radius and angle that ease toward targets
 * each frame, and shifts single boars sideways out of formation for a short spell. Callers set the
 * heading with SetNextDirection, the radius with the Warning and Normal methods, and a sidestep
 * with Formation_AvoidLeft or Formation_AvoidRight. Update then eases the angle, the radius and
 * each boar's local position toward those targets, and turns the object toward RunningManager's
 * pivot. Start must run before any avoid call, because it records the boars' home positions and
 * the offset they subtract.
 */
using UnityEngine;

public class WildBoarController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so if several instances exist, the last one to wake is the one reached here.
	/// </summary>
	public static WildBoarController shared = null;
	protected enum enFORMATION_STATE
	{
		NONE = 0,
		NORMAL,
		WARNING,
		LEFT_AVOID,
		RIGHT_AVOID,
		MAX
	};
	/// <summary>
	/// Heading in degrees on the circle: 180 is north, 270 east, 90 west, and 0 or 360 south.
	/// </summary>
	protected float currentAngle = 180;
	protected float targetAngle = 180;
	public float TurnSpeed = 0.3f;

	public GameObject gWildBoar1;
	public GameObject gWildBoar2;
	public GameObject gWildBoar3;

	/// <summary>
	/// Orbit radii: the boars close in to 1.3 on a warning and sit at 3.0 otherwise.
	/// </summary>
	protected float m_warn_dist = 1.3f;
	protected float m_normal_dist = 3.0f;

	protected float m_dist = 0;
	protected float m_target_dist = 0;
	protected float m_timer = 0;
	protected Vector3 targetLocalWB1 = Vector3.zero;
	protected Vector3 targetLocalWB2 = Vector3.zero;
	protected Vector3 targetLocalWB3 = Vector3.zero;
	protected Vector3 warn_vector = Vector3.zero;

	protected Vector3 originLocalWB1 = Vector3.zero;
	protected Vector3 originLocalWB2 = Vector3.zero;
	protected Vector3 originLocalWB3 = Vector3.zero;

	protected enFORMATION_STATE formation_state;

	private void Awake()
	{
		shared = this;
	}

	void Start() 
	{
		AnimationController.shared["WildBoar_1"].Play("wildboar_run_");
		AnimationController.shared["WildBoar_2"].Play("wildboar_run_");
		AnimationController.shared["WildBoar_3"].Play("wildboar_run_");
		m_dist = m_normal_dist;
		m_target_dist = m_dist;

		// Home positions that Formation_Return restores and that the avoid offsets are measured
		// from.
		targetLocalWB1 = originLocalWB1 = gWildBoar1.transform.localPosition;
		targetLocalWB2 = originLocalWB2 = gWildBoar2.transform.localPosition;
		targetLocalWB3 = originLocalWB3 = gWildBoar3.transform.localPosition;

		// At angle 180 and radius 3 this is about (0, y1, -3), where y1 is boar 1's height.
		// Subtracting it moves a boar 3 units along +z and takes y1 off its height. It is zero if
		// boar 1 starts at its parent's origin.
		warn_vector = setLocalPosByAngle (originLocalWB1, currentAngle, m_normal_dist);
	}

	public void Formation_AvoidLeft()
	{
		// Moves boars 1 and 2 and leaves boar 3 in place. Update counts the one-second timer down
		// and then calls Formation_Return.
		targetLocalWB1 = originLocalWB1 - warn_vector;
		targetLocalWB2 = originLocalWB2 - warn_vector;
		formation_state = enFORMATION_STATE.LEFT_AVOID;
		m_timer = 1;
	}

	public void Formation_AvoidRight()
	{
		targetLocalWB2 = originLocalWB2 - warn_vector;
		targetLocalWB3 = originLocalWB3 - warn_vector;
		formation_state = enFORMATION_STATE.RIGHT_AVOID;
		m_timer = 1;
	}

	public void Formation_Return()
	{
		targetLocalWB1 = originLocalWB1;
		targetLocalWB2 = originLocalWB2;
		targetLocalWB3 = originLocalWB3;
		formation_state = enFORMATION_STATE.NORMAL;
	}

	public void PlayJump()
	{
		AnimationController.shared [gWildBoar1.name].Play (enANIM_SUDO_NAME.JUMP);
		AnimationController.shared [gWildBoar2.name].Play (enANIM_SUDO_NAME.JUMP);
		AnimationController.shared [gWildBoar3.name].Play (enANIM_SUDO_NAME.JUMP);
	}

	/// <summary>
	/// The result keeps the input's y and puts x at sin(angle)*radius and z at cos(angle)*radius.
	/// For example, 270 degrees at radius 3 gives x=-3 and z≈0. An input of exactly zero returns
	/// zero, so an object at its parent's origin stays there.
	/// </summary>
	protected Vector3 setLocalPosByAngle( Vector3 origin, float angle, float radius )
	{
		if (angle < 0)
		{
			angle = 360 + angle;
		}
		float cos = Mathf.Sin(Mathf.Deg2Rad * angle);
		float sin = Mathf.Cos(Mathf.Deg2Rad * angle);
		Vector3 ret = origin;
		if( ret == Vector3.zero )
		{
			return Vector3.zero;
		}

		ret.x = cos * radius;
		ret.z = sin * radius;
		return ret;
	}
	
	protected void rotateCamera( )
	{
		Vector3 dir = transform.forward;
		dir.y = 0;
		Vector3 target_dir = RunningManager.shared.RunningPivot.transform.position - transform.position;
		target_dir.y = 0;
		// The y of the cross product gives the turning side; Vector3.Angle alone has no sign.
		// Parallel vectors give sign 1.
		float sign = Vector3.Cross( dir, target_dir ).y;
		if( sign != 0 )
		{
			sign /= Mathf.Abs(sign);
		}
		else
		{
			sign = 1;
		}
		float angle = Vector3.Angle( dir, target_dir );
		transform.RotateAround( Vector3.up, angle * sign * Mathf.Deg2Rad );
	}

	/// <summary>
	/// For south, the code picks whichever of 0 or 360 lies nearer the current angle. East and west
	/// first unwrap the current angle so the ease takes the short way: at 0, east becomes a turn
	/// from 360 down to 270, not a turn from 0 up through 180.
	/// </summary>
	public void SetNextDirection(enMC_DIR _dir)
	{
		if (_dir == enMC_DIR.NORTH) 
		{
			targetAngle = 180;
		}
		else if (_dir == enMC_DIR.SOUTH) 
		{
			if (currentAngle >= 270)
			{
				targetAngle = 360;
			}
			else
			{
				targetAngle = 0;
			}
		}
		else if (_dir == enMC_DIR.EAST) 
		{
			if (currentAngle <= 0) 
			{
				currentAngle += 360;
			}
			targetAngle = 270;
		}
		else if (_dir == enMC_DIR.WEST) 
		{
			if( currentAngle >= 360 )
			{
				currentAngle -= 360;
			}
			targetAngle = 90;
		}
	}

	public void WildBoarWarning()
	{
		m_target_dist = m_warn_dist;
		formation_state = enFORMATION_STATE.WARNING;
		if( SoundManager.shared != null )
		{
			SoundManager.shared.PlayWildBoarSound();
		}
	}

	public void WildBoarNormal()
	{
		m_target_dist = m_normal_dist;
		formation_state = enFORMATION_STATE.NORMAL;
		Formation_Return();
	}

	/// <summary>
	/// Sets the radius at once, with no easing and no sound.
	/// </summary>
	public void WildBoarWarningDirect()
	{
		m_target_dist = m_dist = m_warn_dist;
		formation_state = enFORMATION_STATE.WARNING;
	}

	public void WildBoarNormalDirect()
	{
		m_target_dist = m_dist = m_normal_dist;
		formation_state = enFORMATION_STATE.NORMAL;
		transform.localPosition = setLocalPosByAngle(transform.localPosition, targetAngle, m_dist);
		Formation_Return();
	}

	public void Reset()
	{
		// Places the object at the old target angle first, then moves it to north (180) at the
		// normal radius.
		WildBoarNormalDirect();
		SetNextDirection(enMC_DIR.NORTH);
		transform.localPosition = setLocalPosByAngle(transform.localPosition, targetAngle, m_dist);
	}

	void Update()
	{
		if (currentAngle != targetAngle) 
		{
			if( Mathf.Abs ( currentAngle - targetAngle ) > 1 )
			{
				// Each frame covers 30% of the remaining arc, so the turn speed depends on the
				// frame rate. From 180 toward 270 the angle goes 207, then 225.9, and so on, and
				// snaps to 270 within 1 degree.
				float new_angle = Mathf.Lerp( currentAngle, targetAngle, TurnSpeed);
				transform.localPosition = setLocalPosByAngle(transform.localPosition, new_angle, m_dist);
				currentAngle = new_angle;
			}
			else
			{
				transform.localPosition = setLocalPosByAngle(transform.localPosition, targetAngle, m_dist);
				currentAngle = targetAngle;
			}
		}
		// Easing from 3.0 to 1.3 gives 2.49, then 2.133, and so on, and snaps when within 0.1.
		// This branch places the object at targetAngle, so a radius change cuts short any turn in
		// progress.
		if (m_dist != m_target_dist) 
		{
			m_dist = Mathf.Lerp( m_dist, m_target_dist, 0.3f);
			if( Mathf.Abs (m_target_dist - m_dist) < 0.1f )
			{
				m_dist = m_target_dist;
			}
			transform.localPosition = setLocalPosByAngle(transform.localPosition, targetAngle, m_dist);
			currentAngle = targetAngle;
		}

		if (targetLocalWB1 != gWildBoar1.transform.localPosition) 
		{
			gWildBoar1.transform.localPosition = Vector3.Lerp( gWildBoar1.transform.localPosition, targetLocalWB1, 0.3f);
			if( Vector3.Distance( gWildBoar1.transform.localPosition, targetLocalWB1 ) < 0.1f )
			{
				gWildBoar1.transform.localPosition = targetLocalWB1;
			}
		}

		if (targetLocalWB2 != gWildBoar2.transform.localPosition) 
		{
			gWildBoar2.transform.localPosition = Vector3.Lerp( gWildBoar2.transform.localPosition, targetLocalWB2, 0.3f);
			if( Vector3.Distance( gWildBoar2.transform.localPosition, targetLocalWB2 ) < 0.1f )
			{
				gWildBoar2.transform.localPosition = targetLocalWB2;
			}
		}

		if (targetLocalWB3 != gWildBoar3.transform.localPosition) 
		{
			gWildBoar3.transform.localPosition = Vector3.Lerp( gWildBoar3.transform.localPosition, targetLocalWB3, 0.3f);
			if( Vector3.Distance( gWildBoar3.transform.localPosition, targetLocalWB3 ) < 0.1f )
			{
				gWildBoar3.transform.localPosition = targetLocalWB3;
			}
		}
		
		// Only a sidestep counts the timer down; a warning or normal state leaves it alone.
		if (formation_state == enFORMATION_STATE.LEFT_AVOID || formation_state == enFORMATION_STATE.RIGHT_AVOID) 
		{
			m_timer -= Time.deltaTime;
			if( m_timer <= 0 )
			{
				m_timer = 0;
				Formation_Return();
			}
		}
		rotateCamera();
	}
}
