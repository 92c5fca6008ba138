using UnityEngine;

/// <summary>
/// 맵 셀에 위치한 아이템들
/// </summary>

public class MapCellItem : MonoBehaviour
{
	/// <summary>
	/// 아이템 타입
	/// </summary>
	public enum enETU_TYPE
	{
		NONE,
		COIN,		// 코인
		MAX
	}

	// 점수
	public int Point = 0;

	/// <summary>
	/// Base does nothing; subclasses override to apply the item's effect when reached.
	/// </summary>
	public virtual void Affect()
	{

	}
}
