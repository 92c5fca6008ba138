/*
 * Reacts to trigger contacts on an obstacle collider. When the character's own collider enters,
 * the character's current action type is compared with the obstacle's, and a mismatch reports the
 * obstacle's warning type to the gameplay manager. When any other collider enters while the
 * warning state is ALERT_FAIL or beyond, obstacles that need a jump make the wild boar jump. Both
 * paths first require an ObjectInfo_Obstacle on this object, on a child or on an ancestor.
 */
using UnityEngine;

public class ObstacleCollision : MonoBehaviour
{
    /// <summary>
    /// This flag is static, so setting it switches off collision handling for every obstacle at
    /// once; auto run has the same effect.
    /// </summary>
    public static bool IsIgnore = false;

    public enOBSTACLE_ACTION_TYPE ObsActionType;
    public enOBSTACLE_WARN_TYPE ObsWarnType;
    public enEFFECT_TYPE EffectType;

    void OnTriggerEnter(Collider other)
    {
        if(IsIgnore || GamePlayManager.shared.AutoRun)
            return;
            
        if (other.collider == CharacterManager.shared.CharacterCollider)
        {
            // Obstacle에 설정된 모션과 현재 캐릭터의 모션을 비교하여, 모션이 다르면 WrongTiming 메시지 발생시킴
            ObjectInfo_Obstacle _info = findComponentInParent(transform);
            if (_info == null)
            {
                Debug.Log("ObjectInfo is null");
                return;
            }

            if (!checkActionType(CharacterManager.shared.State_To_ActionType))
            {
                GamePlayManager.shared.CheckObstacle(ObsWarnType);
            }
        }
        else 
        {
            if (GamePlayManager.shared.WarnState() >= enGAMEPLAY_WARN_STATE.ALERT_FAIL)
            {
                ObjectInfo_Obstacle _info = findComponentInParent(transform);
                if (_info == null)
                {
                    Debug.Log("ObjectInfo is null");
                    return;
                }

                if (ObsActionType == enOBSTACLE_ACTION_TYPE.JUMP || ObsActionType == enOBSTACLE_ACTION_TYPE.JUMP_AVOID || ObsActionType == enOBSTACLE_ACTION_TYPE.JUMP_SLIDING)
                {
                    WildBoarController.shared.PlayJump();
                }
            }
        }
    }

    protected ObjectInfo_Obstacle findComponentInParent(Transform _tr)
    {
        Transform _tmp = _tr;
        ObjectInfo_Obstacle _component = null;

        _component = _tmp.gameObject.GetComponentInChildren<ObjectInfo_Obstacle>();
        // GetComponentInChildren checks this object and its children first. Only if that finds
        // nothing does the loop walk up through the parents, returning null once it passes the
        // root.
        while(_component == null && _tmp != null)
        {
            _component = _tmp.gameObject.GetComponent<ObjectInfo_Obstacle>();
            _tmp = _tmp.parent;
        }

        return _component;
    }

    /// <summary>
    /// Combined obstacle types accept either of their parts. JUMP_AVOID passes for JUMP or AVOID,
    /// JUMP_SLIDING for JUMP or SLIDING, HIT_JUMP for HIT or JUMP, and HIT_AVOID for HIT or AVOID;
    /// any other mismatch fails.
    /// </summary>
    protected bool checkActionType(enOBSTACLE_ACTION_TYPE _obsActionType)
    {
        if (ObsActionType == _obsActionType)
        {
            return true;
        }
        else if(ObsActionType == enOBSTACLE_ACTION_TYPE.JUMP_AVOID)
        {
			if (_obsActionType == enOBSTACLE_ACTION_TYPE.JUMP)
			{
				return true;
			}
			else if(_obsActionType == enOBSTACLE_ACTION_TYPE.AVOID)
			{
				return true;
			}
        }
        else if(ObsActionType == enOBSTACLE_ACTION_TYPE.JUMP_SLIDING)
        {
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.JUMP)
			{
				return true;
			}
			else if(_obsActionType == enOBSTACLE_ACTION_TYPE.SLIDING)
			{
				return true;
			}
        }
        else if(ObsActionType == enOBSTACLE_ACTION_TYPE.HIT_JUMP)
        {
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.HIT)
			{
				return true;
			}
			else if(_obsActionType == enOBSTACLE_ACTION_TYPE.JUMP)
			{
				return true;
			}
        }
        else if(ObsActionType == enOBSTACLE_ACTION_TYPE.HIT_AVOID)
        {
			if(_obsActionType == enOBSTACLE_ACTION_TYPE.HIT)
			{
				return true;
			}
			else if(_obsActionType == enOBSTACLE_ACTION_TYPE.AVOID)
			{
				return true;
			}
        }
        return false;
    }
}
