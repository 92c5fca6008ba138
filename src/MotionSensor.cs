/*
 * Smooths device tilt and slides registered transforms sideways to follow it. Awake publishes the
 * instance as shared and empties the list, and other scripts register transforms through
 * AddTransformToGetMotionSensor. On each unpaused frame it filters the accelerometer, sets IsOUT
 * when tilt reaches MaxLean, and maps the clamped tilt onto whichever local axis is lateral to the
 * character's heading.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Motion sensor.
/// </summary>

public class MotionSensor : MonoBehaviour {

	private float getY;
	[HideInInspector] public bool 	IsOUT 	= false;

	[HideInInspector] public float PosX;
	private Vector3 accel = Vector3.zero;

	public float MaxLean = 0.1f;
	public float HalfWidth = 1.3f;

	protected List<Transform> list_applyMotionSensor = new List<Transform> ();

	public static MotionSensor 	shared	= null;
	void Awake() {
		shared = this;
		list_applyMotionSensor.Clear ();
	}

	void Start ()
	{
	}

	public void AddTransformToGetMotionSensor(Transform tr_add)
	{
		if (!list_applyMotionSensor.Contains (tr_add)) {
			list_applyMotionSensor.Add (tr_add);	
		}
	}

	void Update ()
	{
		if (RunningManager.shared.Pause) {
			return;	
		}

		// A blend factor of 0.036 per frame makes the filtered value follow the raw reading
		// slowly.
		accel = Vector3.Lerp(accel, Input.acceleration, 0.2f * 0.18f);

		if (accel.x >= MaxLean) {
			IsOUT = true;
		} else if (accel.x <= -MaxLean) {
			IsOUT = true;
		} else {
			IsOUT = false;
		}

		getY = Mathf.Clamp (accel.x, -MaxLean, MaxLean);
		// For example, tilt 0.05 with MaxLean 0.1 and HalfWidth 1.3 gives PosX 0.65.
		PosX = (getY / (MaxLean)) * HalfWidth;

		Vector3 vTarPos = Vector3.zero;
		for (int i = 0; i < list_applyMotionSensor.Count; i++) {
			vTarPos = list_applyMotionSensor [i].localPosition;	

			if (CharacterManager.shared.CurrentDir == enMC_DIR.NORTH) {
				vTarPos.x = PosX;
			} else if (CharacterManager.shared.CurrentDir == enMC_DIR.SOUTH) {
				vTarPos.x = -PosX;
			} else if (CharacterManager.shared.CurrentDir == enMC_DIR.EAST) {
				vTarPos.z = -PosX;
			} else if (CharacterManager.shared.CurrentDir == enMC_DIR.WEST) {
				vTarPos.z = PosX;
			}
			list_applyMotionSensor [i].localPosition	= vTarPos;
		}
	}
}
