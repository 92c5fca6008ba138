/*
 * Pairs an allocated obstacle object with its type and theme, and derives from the type the action
 * the character must perform to pass it. CheckActionType then tests a given action against that
 * requirement.
 */
using UnityEngine;



public class ObstacleDB
{
    public GameObject obstacle;
    public enOBSTACLE_TYPE obsType;
    public enOBSTACLE_ACTION_TYPE obsActiontype;
    public enMC_THEME_TYPE theme;
    public ObstacleCollision obsCollision;

    public ObstacleDB(GameObject _g, enOBSTACLE_TYPE _obs_type, enMC_THEME_TYPE _theme)
    {
        obstacle = _g; 
        obsType = _obs_type;
        theme = _theme;

        // Maps each type to its required action. Lean bamboo and the theme-1 gate need SLIDING,
        // and line and lying bamboo need JUMP_SLIDING. Pile bamboo, pile wood and broken need
        // JUMP; both vines need JUMP_AVOID and both half-broken types need AVOID. Both jars and
        // all five enemies need HIT_JUMP, and every other type maps to NONE.
        if(_obs_type == enOBSTACLE_TYPE.OBS_LEAN_BAMBOO || _obs_type == enOBSTACLE_TYPE.OBS_THEME1_GATE)
        {
            obsActiontype = enOBSTACLE_ACTION_TYPE.SLIDING;
        }
        else if(_obs_type == enOBSTACLE_TYPE.OBS_LINE || _obs_type == enOBSTACLE_TYPE.OBS_LYING_BAMBOO)
        {
            obsActiontype = enOBSTACLE_ACTION_TYPE.JUMP_SLIDING;
        }
        else if( _obs_type == enOBSTACLE_TYPE.OBS_PILE_BAMBOO || _obs_type == enOBSTACLE_TYPE.OBS_PILE_WOOD || _obs_type == enOBSTACLE_TYPE.OBS_BROKEN )
        {
            obsActiontype = enOBSTACLE_ACTION_TYPE.JUMP;
        }
		else if(_obs_type == enOBSTACLE_TYPE.OBS_VINE_LEFT || _obs_type == enOBSTACLE_TYPE.OBS_VINE_RIGHT)
		{
			obsActiontype = enOBSTACLE_ACTION_TYPE.JUMP_AVOID;
		}
        else if(_obs_type == enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT || _obs_type == enOBSTACLE_TYPE.OBS_HALF_BROKEN_RIGHT)
        {
            obsActiontype = enOBSTACLE_ACTION_TYPE.AVOID;
        }
        else if(_obs_type == enOBSTACLE_TYPE.OBS_HIT_JAR_BLUE || _obs_type == enOBSTACLE_TYPE.OBS_HIT_JAR_RED)
        {
            obsActiontype = enOBSTACLE_ACTION_TYPE.HIT_JUMP;
        }
        else if(_obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY1 ||
            _obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY2 ||
            _obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY3 ||
            _obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY4 ||
            _obs_type == enOBSTACLE_TYPE.OBS_HIT_ENEMY5
            )
        {
            obsActiontype = enOBSTACLE_ACTION_TYPE.HIT_JUMP;
        }
        else
        {
            obsActiontype = enOBSTACLE_ACTION_TYPE.NONE;
        }
    }

    /// <summary>
    /// Combined requirements accept either part: JUMP_AVOID takes JUMP or AVOID, and JUMP_SLIDING
    /// takes JUMP or SLIDING. HIT_JUMP has no branch here, so for jars and enemies only an exact
    /// HIT_JUMP passes, unlike in ObstacleCollision.checkActionType.
    /// </summary>
    public bool CheckActionType(enOBSTACLE_ACTION_TYPE _obsActionType)
    {
        if (obsActiontype == _obsActionType)
        {
            return true;
        }
        else if(obsActiontype == enOBSTACLE_ACTION_TYPE.JUMP_AVOID)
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
        else if(obsActiontype == enOBSTACLE_ACTION_TYPE.JUMP_SLIDING)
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

        return false;
    }
}
