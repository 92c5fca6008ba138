/*
 * Handles a point pickup that flies off toward the top-left of the screen once collected. While
 * idle, Update checks the character each frame: without the magnet the item is taken when the
 * character's collider bounds come within a squared distance of 0.1 of it, and with the magnet
 * when the two are within 5 units on the XZ plane. item_eating_begin then parents the item to the
 * camera, works out camera-local waypoints, awards one point and starts the effect. item_eating
 * steps through the states each frame until the item is parked under the item warehouse, and
 * OnDisable puts everything back so the item can start over.
 */
using UnityEngine;

/// <summary>
/// ItemPoint 점수 이펙트 아이템(붙어 도는놈) 
/// </summary>
public class ItemPoint : MonoBehaviour {
	//이펙트 상태
	protected enum enSTATE_ITEM
	{
		NONE	= 0,
		MOVING1	= 1,	//파팟
		MOVING2	= 2,	//둥둥, 휘우~~
		MOVING3	= 3,	//휘우~~, 아이템창고로 돌아감
		END	= 4,	//끝+초기화
	}
	
	//먹기 이펙트를 시작했는가
	protected bool m_is_eating_start = false;
	//목표위치(재활용을 위해 이런식)
	protected Transform m_current_real_position = null;
	//자석 발동 상태인가
	protected bool m_is_magnetic = false;
	//실제로 이펙트 플레이어
	protected EffectPlayer m_efp = null;
	
	
	/// <summary>
	/// 이펙트 상태
	/// </summary>
	protected enSTATE_ITEM state = enSTATE_ITEM.END;
	/// <summary>
	/// 델타타임..
	/// </summary>
	protected float m_delta_time = 0f;
	/// <summary>
	/// 이펙트 무빙 위치들(자세한 건 enSTATE_ITEM 참고 요망)
	/// </summary>
	protected Vector3 v_moving1 = Vector3.zero;
	/// <summary>
	/// Waypoints in the camera's local space, filled by item_eating_begin; v_end is also where
	/// OnDisable puts the item.
	/// </summary>
	protected Vector3 v_moving2 = Vector3.zero;
	protected Vector3 v_moving3 = Vector3.zero;
	protected Vector3 v_end = Vector3.zero;	//끝 위치
    //원래 위치(재홛용)
    protected Vector3 m_v_local_origin = Vector3.zero;
	
	void Awake(){
        // The PositionDummy child's world position is what the pickup checks measure from.
        PositionDummy pDummy = GetComponentInChildren<PositionDummy>() as PositionDummy;
		if(pDummy != null) {
			m_current_real_position = pDummy.gameObject.transform;
		}

        m_efp = GetComponentInChildren<EffectPlayer>() as EffectPlayer;
        if (m_efp != null) {
            // The effect player's starting local position is kept because the player is detached
            // during a pickup and put back in OnDisable.
            m_v_local_origin = m_efp.transform.localPosition;
        }
        else {
            Debug.Log("EffectPlayer is null");
        }
    }

    void Start()
	{
		m_is_eating_start = false;
		state = enSTATE_ITEM.END;
	}
	void OnDisable()
	{
		transform.localPosition = v_end;
		state = enSTATE_ITEM.END;
		m_is_eating_start = false;

        if (MapResManager.shared != null) {
            transform.parent = MapResManager.shared.goItemWareHouse.transform;
        }

        if (m_efp != null) {
            m_efp.transform.parent = transform;
            m_efp.transform.localPosition = m_v_local_origin;
        }
	}

    private Vector2 pos_self = Vector2.zero;
    private Vector2 pos_char = Vector2.zero;
	/// <summary>
	/// 자석, 체크 등의 상황 발생시 플레이어라는 존재로 이펙트가 빨려들어가기 시작함
	/// </summary>
    protected void item_eating_begin(enSTATE_ITEM _st)
    {
        // Guarded so a pickup starts only once, until item_eating or OnDisable clears the flag.
        if (!m_is_eating_start)
        {
            Camera cam = CameraManager.shared.gameObject.camera;
            Vector3 point_on_screen = cam.WorldToScreenPoint(CharacterManager.shared.CharacterBound.center);
            // Setting parent keeps the world position, so the flight starts from where the item
            // was, now in camera-local coordinates.
            transform.parent = cam.transform;
            // v_moving1 lies on the ray through the character's on-screen centre, 8 units from the
            // camera; v_moving2 and v_moving3 lie 6 units out at 75% of screen height, at 10% of
            // the width and 10% of the width to the left of the screen's left edge.
            v_moving1 = cam.transform.worldToLocalMatrix.MultiplyPoint(cam.ScreenPointToRay(point_on_screen).GetPoint(8f));
            v_moving2 = cam.transform.worldToLocalMatrix.MultiplyPoint(cam.ScreenPointToRay(new Vector3(Screen.width * 0.1f, Screen.height * 0.75f, 0f)).GetPoint(6f));
            v_moving3 = cam.transform.worldToLocalMatrix.MultiplyPoint(cam.ScreenPointToRay(new Vector3(Screen.width * -0.1f, Screen.height * 0.75f, 0f)).GetPoint(6f));
			v_end = new Vector3(0f, 100f, 0f);

            // Random offsets of up to 0.2 keep items collected together from following the same
            // path.
            v_moving2 += new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0f);
            v_moving3 += new Vector3(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0f);

            m_is_eating_start = true;
            state = _st;
			m_delta_time = 0f;

            if (PointManager.shared != null) {
				PointManager.shared.SetPoint(1);
			}
            if (SoundManager.shared != null) {
                SoundManager.shared.PlayItemPointSound();
            }
            if (m_efp != null) {
                m_efp.StartAnimation();

                if (CharacterManager.shared != null) {
                    // The effect player is detached so it stays in the world where the item was
                    // picked up instead of following the camera.
                    m_efp.transform.parent = null;
                }
            }
        }
    }
    protected Vector3 get_cur_position(Vector3 _localV, float step, float r)
    {
        return new Vector3(Mathf.Cos(step * Mathf.PI), 0.3f, Mathf.Sin(step * Mathf.PI)) * r;
    }

	/// <summary>
	/// 이펙트 움직임
	/// </summary>
    protected void item_eating()
    {
        if (state == enSTATE_ITEM.NONE)
        {
            // Only the magnet path starts here: the Slerp factor grows by 4 per second, reaching 1
            // after about a quarter second, and the state moves on once the item is within 0.5 of
            // v_moving1.
            m_delta_time += 4f * Time.deltaTime;
            transform.localPosition = Vector3.Slerp(transform.localPosition, v_moving1, m_delta_time);
            if (Vector3.Distance(transform.localPosition, v_moving1) < 0.5f) {
                state = enSTATE_ITEM.MOVING1;
                transform.localPosition = v_moving1;
            }
        }
        else if (state == enSTATE_ITEM.MOVING1)
        {
            // These stages use a fixed per-frame factor, an ease-out whose speed depends on frame
            // rate, and snap onto the waypoint once within 0.1.
            transform.localPosition = Vector3.Slerp(transform.localPosition, v_moving2, 8f * Time.deltaTime);
            if (Vector3.Distance(transform.localPosition, v_moving2) < 0.1f) {
                state = enSTATE_ITEM.MOVING2;
                transform.localPosition = v_moving2;
            }
        }
        else if (state == enSTATE_ITEM.MOVING2)
        {
            transform.localPosition = Vector3.Slerp(transform.localPosition, v_moving3, 3f * Time.deltaTime);
            if (Vector3.Distance(transform.localPosition, v_moving3) < 0.1f) {
                state = enSTATE_ITEM.MOVING3;
                transform.localPosition = v_moving3;
            }
        }
        else if (state == enSTATE_ITEM.MOVING3)
        {
            // The last stage takes one frame: the item is parked at v_end and handed back to the
            // warehouse.
            transform.localPosition = v_end;
            state = enSTATE_ITEM.END;
            m_is_eating_start = false;
            transform.parent = MapResManager.shared.goItemWareHouse.transform;
        }
    }
    void Update()
    {
        if (!m_is_eating_start)
        {
			// Without a PositionDummy child the item never checks for a pickup.
			if(m_current_real_position != null) {
                pos_self = new Vector2(m_current_real_position.position.x, m_current_real_position.position.z);
                pos_char = new Vector2(CharacterManager.shared.Pos.position.x, CharacterManager.shared.Pos.position.z);
				
				//자석 사용 처리
				if(GamePlayManager.shared.Magnetic == false) {
					m_is_magnetic = false;

					if (CharacterManager.shared.CharacterCollider.bounds.SqrDistance(m_current_real_position.position) < 0.1f) {
                        // The non-magnet path starts at MOVING1, skipping the fly-in to v_moving1
                        // and heading straight for v_moving2.
                        item_eating_begin(enSTATE_ITEM.MOVING1);
					}
				}
				//자석만 먹었을 때
				else {
					// Magnet range compares only x and z, so height differences are ignored.
					if(Vector3.Distance(pos_self, pos_char) < 5f) {
						m_is_magnetic = true;
                        item_eating_begin(enSTATE_ITEM.NONE);
					}
				}
			}
		}
		else
		{
			item_eating();
		}
    }
}
