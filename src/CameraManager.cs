/*
 * Drives the scene camera as a singleton: Awake publishes it in shared, gives CameraModeBase the
 * camera and starts the idle mode. Each Update ticks every mode in running_pool, calls End on
 * those whose Update returns false and drops them. LateUpdate then layers two timed effects on the
 * transform: a short yaw shake started by EnableShakeCamera and a height ease started by
 * ChangeCameraHeight.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 런 게임의 카메라 관리.
/// </summary>
public class CameraManager : MonoBehaviour {
	
	#region CameraMode
	public enum enCAM_MODE
	{
		NONE    = 0,
		IDLE    = 1,
		SLIDING = 2,
		MAX		= 3
	}

	/// <summary>
	/// Shake state: whether a shake is running, the seconds left, and which side the next frame
	/// swings to.
	/// </summary>
	protected bool m_is_shakeCamera = false;
	protected float m_shakeCamera_timer = 0.0f;
	protected bool m_is_dir = false;

    /// <summary>
    /// 카메라 높이 보정 사용 여부
    /// </summary>
    protected bool m_is_height_compensation = false;

    /// <summary>
    /// 카메라 높이 보정 시간(초) - 코드 안에서 다루는 사항
    /// </summary>
    protected float m_target_height_timer = 0f;

    /// <summary>
    /// Full length of the current height ease, used as the divisor when turning the time left into
    /// a lerp factor.
    /// </summary>
    protected float m_org_target_height_timer = 0f;

    /// <summary>
	/// idle mode
	/// </summary>
	public CameraMode_Idle		idle		= new CameraMode_Idle();
	/// <summary>
	/// sliding mode
	/// </summary>
	public CameraMode_Sliding	sliding		= new CameraMode_Sliding();

	/// <summary>
	/// 현재 actor의 각 상태별 구현체에서 update문을 돌린다
	/// </summary>
    protected List<CameraModeBase> running_pool = new List<CameraModeBase>();

    /// <summary>
    /// 카메라 쉐이킹 기능
    /// </summary>
    protected Vector3 m_cam_angle_origin = Vector3.zero;

    /// <summary>
    /// Base yaw swing in degrees; EnableShakeCamera sets it to 0.5 unless a power is passed.
    /// </summary>
    protected float m_shake_width = 1f;
	#endregion

	#region Cache method

    #region Static Value
    public static CameraManager shared = null;
    #endregion

	void Awake() {
        shared = this;
        // Set here, before the idle mode's Begin runs below, so the modes have a camera to work
        // with.
        CameraModeBase.cam = gameObject.camera;
		// Records the camera's starting position for the sliding mode.
		sliding.OriginPos = transform.position;

		running_AddCamearMode(idle);
	}

    void Start() {
        if (MotionSensor.shared != null) {
            MotionSensor.shared.AddTransformToGetMotionSensor(transform);
        }
    }

	/// <summary>
	/// A mode joins the pool only if it is non-null and its Begin returns true; the Contains check
	/// stops a mode that is added again while still running from being ticked twice per frame,
	/// though its Begin still runs again.
	/// </summary>
	protected void running_AddCamearMode(CameraModeBase _add_mode) {
		if (_add_mode == null) {
			return;
		}

        //CameraModeBase 의 begin을 시작하면 true 이다
        if (!_add_mode.Begin()) {
			return;
		}

        if (!running_pool.Contains(_add_mode)) {
            running_pool.Add(_add_mode);
		}
	}
	
	protected void setSlidingMode() {
		running_AddCamearMode(sliding);
	}
	
	protected void endSlidingMode() {
        sliding.Ending();

	}
	
	public void SetNextDirection(enMC_DIR _dir) {
		idle.SetNextDirection(_dir);
	}

	void Update () {
        // Finished modes are collected and removed after the loop, because removing from a List
        // inside its own foreach throws InvalidOperationException.
        List<CameraModeBase> _removeObjects = new List<CameraModeBase>();
        foreach (CameraModeBase i in running_pool) {
            if (!i.Update()) {
                i.End();
                _removeObjects.Add(i);
            }
        }

        if (_removeObjects.Count > 0) {
            foreach (CameraModeBase i in _removeObjects) {
                running_pool.Remove(i);
            }
        }
	}
    #endregion

	#region function
    /// <summary>
    /// Starts a 0.2 second shake around the current angles, which are saved so camera_shaking can
    /// restore them when time runs out.
    /// </summary>
    public void EnableShakeCamera() {
        m_is_shakeCamera = true;
        m_shakeCamera_timer = 0.2f;
        m_cam_angle_origin = transform.eulerAngles;
        m_shake_width = 0.5f;
    }

    public void EnableShakeCamera(float shake_power) {
        EnableShakeCamera();
        m_shake_width = shake_power;
    }

    protected void camera_shaking(){
		if(m_is_shakeCamera == true){
			if(m_shakeCamera_timer <= 0f){
                m_is_shakeCamera = false;
                transform.eulerAngles = m_cam_angle_origin;
            }
			else {
                // The yaw offset is the width plus a random amount in [-0.5, 0.5], and its sign
                // flips every frame; with the default width of 0.5 the camera jumps between up to
                // 1 degree left and right.
                float _width = m_shake_width + UnityEngine.Random.Range(-0.5f, 0.5f);
                if (m_is_dir) {

                    transform.eulerAngles = m_cam_angle_origin + new Vector3(0f, -_width, 0f);
                    m_is_dir = false;
                }
                else {
                    transform.eulerAngles = m_cam_angle_origin + new Vector3(0f, _width, 0f);
                    m_is_dir = true;
                }

                m_shakeCamera_timer -= Time.deltaTime;
            }
        }
    }
    #endregion

    #region ChangeCameraHeight
    /// <summary>
    /// 목적값
    /// </summary>
    protected float m_target_height = 0f;

    protected bool m_is_get_new_pos = false;
    protected float m_new_height = 0f;
    protected float m_f_prev_height = 0f;

    /// <summary>
    /// 카메라 높이를 변경한다
    /// </summary>
    public void ChangeCameraHeight(float _height) {
        // Starts a 0.6 second ease toward the given y; a new call restarts the timer from wherever
        // the camera is now.
        m_target_height = _height;
        m_is_height_compensation = true;

        m_org_target_height_timer = m_target_height_timer = 0.6f;
    }

    /// <summary>
    /// 카메라 상태를 리셋시킨다
    /// </summary>
    public void Reset() {
        // Only the idle mode is reset; any running shake or height ease continues.
        idle.Reset();
    }

    protected void camera_height_compensation() {

        if (m_is_height_compensation) {
            Vector3 _pos = transform.position;
            // The factor is elapsed time over total and is applied to the current y each frame: on
            // the first frame it is 0 and nothing moves, and with 0.3 of 0.6 seconds left it is
            // 0.5, so the camera covers half the remaining gap that frame.
            _pos.y = Mathf.Lerp(_pos.y, m_target_height, (m_org_target_height_timer - m_target_height_timer) / m_org_target_height_timer);
            transform.position = _pos;

            m_target_height_timer -= Time.deltaTime;
            // The ease stops once time is up, leaving the camera where the last lerp put it, with
            // a last factor close to but below 1.
            if (m_target_height_timer <= 0f) {
                m_is_height_compensation = false;
            }
        }
    }
    #endregion

    /// <summary>
    /// Runs after Update, so the shake and height changes are applied on top of what the camera
    /// modes did this frame.
    /// </summary>
    void LateUpdate() {
        camera_shaking();
        camera_height_compensation();
    }


}
