/*
 * Moves the camera height from OriginPos.y to HeigtSliding while sliding, and back again after
 * Ending is called. Each move takes 30% of the SLIDING Duration read from the controller
 * registered as "KungCat". Example: a Duration of 1.0 gives 0.3 seconds each way. Update returns
 * false once the return move finishes, and End sets the height back exactly.
 */
using System;
using UnityEngine;

[Serializable]
public class CameraMode_Sliding : CameraModeBase
{
	public float HeigtSliding = 1.0f;

	protected float height_origin = 0.0f;
	protected float duration = 0.8f;
	[HideInInspector] public Vector3 OriginPos = Vector3.zero;

	protected float time_lap = 0.0f;
	protected float begin_dur = 0.0f;
	protected float end_dur = 0.0f;
	protected bool is_begining = false;
	protected bool is_ending = false;

	/// <summary>
	/// Restarts the clock for the return move; Begin must run first so that end_dur is set.
	/// </summary>
	public void Ending()
	{
		is_ending = true;
		time_lap = 0.0f;
	}

	public override bool Begin()
	{
		NTAnimationSetting sliding_setting = AnimationController.shared["KungCat"].GetAnimInfo(enANIM_SUDO_NAME.SLIDING);
		height_origin = OriginPos.y;
		duration = sliding_setting.Duration;
		end_dur = begin_dur = duration * 0.3f;
		time_lap = 0.0f;
		is_begining = true;
		is_ending = false;
		return true;
	}

	public override bool Update()
	{
		if (is_begining)
		{
			if (time_lap < begin_dur)
			{
				Vector3 pos = cam.transform.position;
				pos.y = Mathf.Lerp(height_origin, HeigtSliding, time_lap / begin_dur);
				cam.transform.position = pos;
			}
			else
			{
				is_begining = false;
			}
			time_lap += Time.deltaTime;
		}

		if (is_ending)
		{
			if (time_lap < end_dur)
			{
				Vector3 pos3 = cam.transform.position;
				pos3.y = Mathf.Lerp(HeigtSliding, height_origin, time_lap / end_dur);
				cam.transform.position = pos3;
			}
			else
			{
				is_ending = false;
				return false;
			}
			time_lap += Time.deltaTime;
		}
		return true;
	}

	public override void End()
	{
		Vector3 pos = cam.transform.position;
		pos.y = height_origin;
		cam.transform.position = pos;
	}
}
