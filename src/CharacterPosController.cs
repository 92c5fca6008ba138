using UnityEngine;

public class CharacterPosController : MonoBehaviour {

	public static CharacterPosController shared = null;

	void Awake()
	{
		shared = this;
	}

	void Start () 
	{
		MotionSensor.shared.AddTransformToGetMotionSensor(transform);
	}

	public void SetHeight(float _height)
	{
		Vector3 pos = transform.position;
		pos.y = _height;
		transform.position = pos;
	}

	//모서리에서 소수점 자리로 인해 스킨과 튤팁, 오브젝트 간 충돌이 생길 수 있으므로
	//범위 내에서만 회전하는 함수
	public void TurnCornerRePosition()
	{
		Vector3 pos = transform.localPosition;
		if (CharacterManager.shared.CurrentDir == enMC_DIR.NORTH ||
			CharacterManager.shared.CurrentDir == enMC_DIR.SOUTH)
		{
			pos.z = 0.0f;
			
		}
		else if (CharacterManager.shared.CurrentDir == enMC_DIR.EAST ||
			CharacterManager.shared.CurrentDir == enMC_DIR.WEST)
		{
			pos.x = 0.0f;
		}
		transform.localPosition = pos;
	}
}
