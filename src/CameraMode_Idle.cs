/*
 * Keeps the camera on a circle of the given radius around CharacterPosController.shared, at a
 * compass-like angle, and each frame yaws it to face TrackingObject in the horizontal plane.
 * SetNextDirection sets a target angle that Update eases toward, while SetNextDirectionDirect,
 * Begin and Reset jump there at once. Angles run from +z toward +x, so 0 places the camera on +z
 * and 90 on +x.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraMode_Idle : CameraModeBase 
{
	public GameObject TrackingObject = null;

    public float radius = 4.0f;
    public float TurnSpeed = 0.5f;


    protected float TargetAngle = 0.0f;
    /// <summary>
    /// Ranges from 0 to 360 so that turns between SOUTH and EAST can take the short way around.
    /// </summary>
    protected float CurrentAngle = 0.0f;
    protected float TargetRotateAngle = 0.0f;
    protected bool m_is_rotate = false;
    protected float m_f_target_angle = 0.0f;
    protected float m_f_angle_sign = 0.0f;

    protected Vector3 m_v_target_dir = Vector3.zero;

	public override bool Begin()
	{
        CurrentAngle = 0.0f; 
        SetNextDirectionDirect(enMC_DIR.NORTH);
		return true;
	}

	/// <summary>
	/// Each frame covers a TurnSpeed fraction of the remaining angle and snaps once within 1
	/// degree. Example: from 0 to 90 with TurnSpeed 0.5, the angle goes to 45, then 67.5, and so
	/// on; the rate depends on frames, not time.
	/// </summary>
	public override bool Update()
	{
        if ( CurrentAngle != TargetAngle)
        {
            if (Mathf.Abs(CurrentAngle - TargetAngle) > 1.0f)
            {
                float lerp = Mathf.Lerp(CurrentAngle, TargetAngle, TurnSpeed);
                setLocalPosByAngle(lerp);
            }
            else
            {
                setLocalPosByAngle(TargetAngle);
            }
        }

        rotateCamera();
		return true;
	}

    public void Reset()
    {
        CurrentAngle = 0.0f;
        TargetRotateAngle = 0.0f;
        m_is_rotate = false;
		m_v_target_dir = Vector3.zero; 
        m_f_target_angle = 0.0f;
        SetNextDirectionDirect(enMC_DIR.NORTH);
    }

    protected Vector3 getVectorByAngle(float _angle)
    {

        if (_angle < 0.0f)
        {
            _angle = 360.0f + _angle;
        }
        float sin = Mathf.Sin(Mathf.Deg2Rad * _angle);
        float cos = Mathf.Cos(Mathf.Deg2Rad * _angle);
        Vector3 temp = Vector3.zero;
        temp.x = sin;
        temp.z = cos;
        return temp;
    }


    /// <summary>
    /// Only x and z follow the angle; the camera's localPosition.y is reused as the world height.
    /// </summary>
    protected void setLocalPosByAngle(float _angle)
    {
        Vector3 dir = getVectorByAngle(_angle);
        if (dir == Vector3.zero)
        {
            return;
        }

        dir.x = dir.x * radius;
        dir.z = dir.z * radius;
        cam.transform.position = dir + new Vector3(CharacterPosController.shared.transform.position.x, cam.transform.localPosition.y, CharacterPosController.shared.transform.position.z);
        CurrentAngle = _angle;
        

    }

    /// <summary>
    /// Rotates around world up by the angle between the flattened forward vector and the flattened
    /// direction to TrackingObject; the sign of the cross product's y gives the turn direction.
    /// </summary>
    protected void rotateCamera()
    {
        Vector3 camForwardDir = cam.transform.forward;
        camForwardDir.y = 0.0f;

        Vector3 newCamForwardDir = TrackingObject.transform.position - cam.transform.position;
        newCamForwardDir.y = 0.0f;

        float angle = Vector3.Angle(camForwardDir, newCamForwardDir);
        
        if (angle > 0.01f)
        {


            float sign = Vector3.Cross(camForwardDir, newCamForwardDir).y;
            sign = sign / Mathf.Abs(sign);
            cam.transform.forward = Quaternion.AngleAxis(sign * angle, Vector3.up) * cam.transform.forward;

        }
    }

    /// <summary>
    /// Targets are NORTH 180, WEST 90, EAST 270, and SOUTH 0 or 360. From EAST, SOUTH targets 360
    /// so the camera turns 90 degrees instead of 270. Going EAST from 0 first rewrites CurrentAngle
    /// as 360 for the same reason, and WEST from 360 rewrites it as 0; both are the same position.
    /// </summary>
    public void SetNextDirection(enMC_DIR _dir)
    {
        if (_dir == enMC_DIR.NORTH)
        {
            TargetAngle = 180.0f;
        }
        else if (_dir == enMC_DIR.SOUTH)
        {
            if (CurrentAngle >= 270.0f)
            {
                TargetAngle = 360.0f;
            }
            else
            {
                TargetAngle = 0.0f;
            }
        }
        else if ( _dir == enMC_DIR.EAST)
        {


            if (CurrentAngle <= 0.0f)
            {
                CurrentAngle += 360.0f;
            }
            TargetAngle = 270.0f;
        }
        else if (_dir == enMC_DIR.WEST)
        {
            if (CurrentAngle >= 360.0f)
            {
                CurrentAngle -= 360.0f;
            }
            TargetAngle = 90.0f;
        }
	 }

    /// <summary>
    /// Uses the same targets as SetNextDirection, then places the camera there immediately.
    /// </summary>
    public void SetNextDirectionDirect(enMC_DIR _dir)
    {
		if (_dir == enMC_DIR.NORTH)
		{
			TargetAngle = 180.0f;
		}
		else if (_dir == enMC_DIR.SOUTH)
		{
			if (CurrentAngle >= 270.0f)
			{
				TargetAngle = 360.0f;
			}
			else
			{
				TargetAngle = 0.0f;
			}
		}
		else if ( _dir == enMC_DIR.EAST)
		{
			if (CurrentAngle <= 0.0f)
			{
				CurrentAngle += 360.0f;
			}
			TargetAngle = 270.0f;
		}
		else if (_dir == enMC_DIR.WEST)
		{
			if (CurrentAngle >= 360.0f)
			{
				CurrentAngle -= 360.0f;
			}
			TargetAngle = 90.0f;
		}
		setLocalPosByAngle(TargetAngle);
    }
}
