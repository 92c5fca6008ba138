using UnityEngine;

/// <summary>
/// 디버그 용도
/// </summary>
public class SystemConfigPanel : MonoBehaviour {
	
	/// <summary>
	/// Set by the last panel to run Awake; other scripts reach debug values through it.
	/// </summary>
	public static SystemConfigPanel shared = null;
	
	// 입력 관련
	//********************************************************************************************//
	public float INPUT_InputReset = 0.5f;		// 레인 이동 입력 초기화 (터치)
	/// <summary>
	/// Minimum drag distance after first touch before a lane change counts.
	/// </summary>
	public float INPUT_DragSensitive = 0.05f;	// 드래그 감도			(터치, 처음 터치 후 이 값이상으로 드래그 후에만 입력 가능)
	
	// 게임 진행 관련
	//********************************************************************************************//
	public float DISPLAY_DistanceInterval = 500f;			// 난이도 변경 기준 하는 수치 (m)
	/// <summary>
	/// Filled in at runtime, not in the inspector.
	/// </summary>
	public float[] SPEED_LevelRunningSpeed;					// 속도 기준 (자동 설정)
	public float[] TARGET_LevelRunningDist;					// 거리 기준 (자동 설정)
	
	// 아이템 관련
	//********************************************************************************************//
	public float ITEM_MAGNETIC_MagneticRunningTIme = 10f;	// 자석 효과 시간
	public float ITEM_WALK_WalkRunningTIme = 5f;			// 무적 효과 시간
	
	// 포인트 점수 산정 기준
	//********************************************************************************************//
	public int POINT_GoodJobHitCount = 20;					// GoodJob 이깔리는 것 기준 (PointManager.cs)
	
	// 디버깅
	//********************************************************************************************//
	public bool UTIL_AutoRun;
	
	public bool UTIL_Magnetic;
	public bool UTIL_Walk;
	
	public bool UTIL_CameraShake;
	
	public bool TEST_UIFeverTime;
	
	//캐릭터 변경
	public enCHAR_CATEGORY SELET_Character = enCHAR_CATEGORY.KUNGCAT;
	
	//********************************************************************************************//
	//********************************************************************************************//
	
	void Awake ()
	{
		shared = this;
	}
	
	/// <summary>
	/// Each debug toggle fires once and clears itself, so ticking it in the inspector acts like a
	/// button press.
	/// </summary>
	void Update ()
	{
		if(UTIL_Magnetic)
		{
			// If the manager is not loaded yet the request is dropped, because the flag is cleared
			// anyway.
			if(ItemManager.shared != null) ItemManager.shared.Use_ItemMagnetic();
			UTIL_Magnetic = false;
		}
		
		if(UTIL_Walk)
		{
			if(ItemManager.shared != null) ItemManager.shared.Use_ItemWalk();
			UTIL_Walk = false;
		}
		
		if(UTIL_CameraShake)
		{
			if(CameraManager.shared != null) CameraManager.shared.EnableShakeCamera();
			UTIL_CameraShake = false;
		}
		
		if(TEST_UIFeverTime)
		{
			if(UIManager.shared != null) UIManager.shared.INGAME_DisplayFeverTime(true);
			TEST_UIFeverTime = false;
		}
	}
}
