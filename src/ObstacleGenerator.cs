/*
 * A singleton that takes obstacle objects from MapResManager, wrapped in ObstacleDB records. It
 * gives them back using the theme and type each record stores, so each release pairs with the
 * allocation that made the record.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class ObstacleGenerator : MonoBehaviour
{
	public static ObstacleGenerator shared = null;
	
	protected int own_level = 0;
    protected List<enOBSTACLE_TYPE> current_level_index = new List<enOBSTACLE_TYPE>();

	void Awake()
	{
		shared = this;
	}

    // Use this for initialization
    void Start()
    {
    }

    public ObstacleDB GetObstacleObject(enMC_THEME_TYPE _theme)
    {
        // Range(0, 100) yields 0 to 99, and modulo 16 plus 4 maps that into 4 to 19; for example,
        // 37 becomes 37 % 16 + 4 = 9.
        int value = UnityEngine.Random.Range(0, 100);

        value = value % 16 + 4;
        return GetObstacleObject(_theme, (enOBSTACLE_TYPE)value);
    }

    public ObstacleDB GetObstacleObject(enMC_THEME_TYPE _theme, enOBSTACLE_TYPE _obs_type)
    {
        GameObject own_obstacle = MapResManager.shared.MapResAllocObstacle(_theme, (int)_obs_type);
        ObstacleDB tmp_obs = new ObstacleDB(own_obstacle, _obs_type, _theme);

        return tmp_obs;
    }

    public void ReleaseObstacleObject(ObstacleDB _obs_remove)
    {
        if (_obs_remove != null)
        {
            MapResManager.shared.MapResReleaseObstacle(_obs_remove.theme, (int)_obs_remove.obsType, _obs_remove.obstacle);
        }
        else
        {
            Debug.LogWarning("Obstacle doesn't released!");
        }
    }
}
