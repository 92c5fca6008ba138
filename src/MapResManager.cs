/*
 * Pre-instantiates every map tile, obstacle, item and junction prefab during Awake and parks the
 * copies under two far-off holder objects, so gameplay borrows and returns objects instead of
 * creating them. Tiles and obstacles sit in paired pool and using lists, keyed by theme and then
 * by shape or obstacle index. An alloc moves the last pooled copy to the using list and activates
 * it; a release moves it back, deactivates it and restacks it in the holder. Items also switch
 * their scripts on and off, while junction pieces stay in fixed lists and are handed out in
 * rotation. Reset returns everything at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class MapResManager : MonoBehaviour
{
    /// <summary>
    /// Parent of all pooled tiles, obstacles and junction pieces; Awake creates it at z = 1000, so
    /// parked copies are grouped far along z.
    /// </summary>
    [HideInInspector]
    public GameObject goWareHouse;

    /// <summary>
    /// Parent of all pooled items; Awake creates it at y = 1000.
    /// </summary>
    [HideInInspector]
    public GameObject goItemWareHouse;

    /// <summary>
    /// Rotation counters for the six junction lists, read modulo 5 in MapResAllocJunction. They
    /// only grow between calls to Reset, which sets them back to 0. As MapResAllocJunction shows,
    /// g_o counts Great Wall to Offload, b_g Bridge to Great Wall, and so on.
    /// </summary>
    protected int m_obj_g_o_index = 0;
    protected int m_obj_o_g_index = 0;
    protected int m_obj_g_b_index = 0;
    protected int m_obj_b_g_index = 0;
    protected int m_obj_b_o_index = 0;
    protected int m_obj_o_b_index = 0;
    /// <summary>
    /// Copies made per tile slot; MaxCellPerOnce_Non_Usual replaces it for the slots picked out in
    /// loadAllMapResource.
    /// </summary>
    protected int MaxCellPerOnce = 10;
    protected int MaxCellPerOnce_Non_Usual = 5;
    /// <summary>
    /// The POINT item gets MaxItemCount copies and every other item type gets MaxSpecialItemCount.
    /// </summary>
    protected int MaxItemCount = 120;
    protected int MaxSpecialItemCount = 5;
    /// <summary>
    /// Copies made for each obstacle prefab and each theme that loads it.
    /// </summary>
    protected int MaxObstacle = 7;

    /// <summary>
    /// Keyed by theme, then indexed by the position of the path in that theme's m_mapPath row. A
    /// copy moved only through these methods is in either the pool list or the using list, never
    /// both.
    /// </summary>
    public Dictionary<enMC_THEME_TYPE, List<List<GameObject>>> listMap_Pool = new Dictionary<enMC_THEME_TYPE, List<List<GameObject>>>();
    public Dictionary<enMC_THEME_TYPE, List<List<GameObject>>> listMap_Using = new Dictionary<enMC_THEME_TYPE, List<List<GameObject>>>();

    /// <summary>
    /// One inner list per m_obstacle_mapPath entry for every theme. Themed obstacles fill their own
    /// theme's slot, and untagged obstacles fill only the NONE theme's slot.
    /// </summary>
    public Dictionary<enMC_THEME_TYPE, List<List<GameObject>>> listObs_Pool = new Dictionary<enMC_THEME_TYPE, List<List<GameObject>>>();
    public Dictionary<enMC_THEME_TYPE, List<List<GameObject>>> listObs_Using = new Dictionary<enMC_THEME_TYPE, List<List<GameObject>>>();

    /// <summary>
    /// Keyed by enITEM_TYPE. Loading casts each m_itemPath position to enITEM_TYPE, so the order of
    /// m_itemPath must follow that enum.
    /// </summary>
    public Dictionary<enITEM_TYPE, List<GameObject>> listItem_Pool = new Dictionary<enITEM_TYPE, List<GameObject>>();
    public Dictionary<enITEM_TYPE, List<GameObject>> listItem_Using = new Dictionary<enITEM_TYPE, List<GameObject>>();

    /// <summary>
    /// Five copies each, filled once in loadAllMapResource. The alloc and release methods never
    /// remove them from these lists.
    /// </summary>
    [HideInInspector]
    public List<GameObject> m_obj_junction_g_o = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> m_obj_junction_o_g = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> m_obj_junction_b_g = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> m_obj_junction_b_o = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> m_obj_junction_g_b = new List<GameObject>();

    [HideInInspector]
    public List<GameObject> m_obj_junction_o_b = new List<GameObject>();

    /// <summary>
    /// The position in this array is the item type it is pooled under.
    /// </summary>
    protected string[] m_itemPath = { string.Empty
                                    , "Item/ItemPoint"
                                    , "Item/ItemWalk"
                                    , "Item/ItemMagnetic"
                                    , "Item/ItemSansam"
                                    , "Item/ItemInvisible"
    };

    /// <summary>
    /// The outer index is the theme. The inner index is the tile shape for the road themes and a
    /// variant number for the background row. An empty entry gets no copies, so MapResAlloc warns
    /// and returns null for that slot.
    /// </summary>
    protected string[][] m_mapPath = { new string[]{//NONE Type
                                            string.Empty
                                        }
                                        , new string[]{//Great Wall
                                            "Map/Load/NONE_TYPE"
                                            , "Map/Load/GREATWALL_I_TILE"
                                            , "Map/Load/GREATWALL_L_TILE"
                                            , "Map/Load/GREATWALL_T_TILE"
                                        }
                                        , new string[]{//Offload
                                             "Map/Load/NONE_TYPE"
                                             , "Map/Load/OFFLOAD_I_TILE"
                                             , "Map/Load/OFFLOAD_L_TILE"
                                             , "Map/Load/OFFLOAD_T_TILE"
                                        }
                                        , new string[]{//bridge
                                             "Map/Load/NONE_TYPE"
                                             , "Map/Load/BRIDGE_I_TILE"
                                             , "Map/Load/BRIDGE_L_TILE"
                                             , "Map/Load/BRIDGE_T_TILE"
                                        }
                                        , new string[]{//Background
                                            string.Empty
                                            , "Map/BackGround/Stony_Mounain1"
                                            , "Map/BackGround/Stony_Mounain2"
                                            , "Map/BackGround/Stony_Mounain3"
                                            , "Map/BackGround/BG_HOUSE_01" 
                                            , "Map/BackGround/BG_HOUSE_02" 
                                            , "Map/BackGround/BG_HOUSE_03" 
                                            , "Map/BackGround/BG_HOUSE_04" 
                                            , "Map/BackGround/DragonKite1"
                                            , "Map/BackGround/DragonKite2" 
                                            , "Map/BackGround/WaterFall"
                                        }
                                        , new string[]{//Junction
                                             string.Empty
                                        }
    };

    /// <summary>
    /// The index is the obstacle type. Entries with the [THEME] placeholder are loaded once per
    /// theme that has a name in m_theme_name.
    /// </summary>
    protected string[] m_obstacle_mapPath = { string.Empty
                                             , "Map/Obstacle/[THEME]/OBS_BROKEN"
                                             , "Map/Obstacle/[THEME]/OBS_HALF_BROKEN_LEFT"
                                             , "Map/Obstacle/[THEME]/OBS_HALF_BROKEN_RIGHT"
                                             , "Map/Obstacle/COMMON/OBS_VINE_LEFT"
                                             , "Map/Obstacle/COMMON/OBS_VINE_RIGHT"
                                             , "Map/Obstacle/COMMON/OBS_PILE_BAMBOO"
                                             , "Map/Obstacle/COMMON/OBS_PILE_WOOD"
                                             , "Map/Obstacle/COMMON/OBS_LYING_BEAR"
                                             , "Map/Obstacle/COMMON/OBS_LYING_BAMBOO"
                                             , "Map/Obstacle/COMMON/OBS_LINE"
                                             , "Map/Obstacle/COMMON/OBS_LEAN_BAMBOO"
                                             , "Map/Obstacle/HIT/OBS_HIT_JAR_BLUE" 
                                             , "Map/Obstacle/HIT/OBS_HIT_JAR_RED"
                                             , "Map/Obstacle/HIT/OBS_HIT_Enemy1"
                                             , "Map/Obstacle/HIT/OBS_HIT_Enemy2"
                                             , "Map/Obstacle/HIT/OBS_HIT_Enemy3"
                                             , "Map/Obstacle/HIT/OBS_HIT_Enemy4"
                                             , "Map/Obstacle/HIT/OBS_HIT_Enemy5"
                                             , "Map/Obstacle/COMMON/OBS_CART"
    };

    /// <summary>
    /// The folder name put in place of [THEME], indexed by theme; an empty entry means that theme
    /// loads no themed obstacles.
    /// </summary>
    protected string[] m_theme_name = { string.Empty
                                       , "GREATWALL"
                                       , "OFFLOAD"
                                       , "BRIDGE"
                                       , string.Empty
    };

    /// <summary>
    /// Example: OBS_BROKEN with GREAT_WALL gives "Map/Obstacle/GREATWALL/OBS_BROKEN".
    /// </summary>
    protected string parseThemeTag(string x, enMC_THEME_TYPE _theme)
    {
        return x.Replace("[THEME]", m_theme_name[(int)_theme]);
    }

    /// <summary>
    /// Decides whether an obstacle is pooled per theme or once under NONE. Loading, alloc and
    /// release all use this same test, so they agree on which slot to use.
    /// </summary>
    protected bool containThemeTag(string x)
    {
        return x.Contains("[THEME]");
    }

    /// <summary>
    /// Set in Awake; if several instances wake, the last one wins.
    /// </summary>
    public static MapResManager shared = null;
    // Use this for initialization
    void Awake()
    {
        shared = this;
        goWareHouse = new GameObject("WareHouse");
        goWareHouse.transform.position = new Vector3(0.0f, 0.0f, 1000.0f);

        goItemWareHouse = new GameObject("ItemWareHouse");
        goItemWareHouse.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);

        // Runs inside Awake, so for objects present at scene load the pools are filled before
        // other scripts' Start methods run.
        loadAllMapResource();
    }

    protected void loadAllMapResource()
    {
        // Adds a key for every theme below MAX, so m_mapPath must have at least that many rows.
        for (int index_theme = 0; index_theme < (int)enMC_THEME_TYPE.MAX; index_theme++)
        {
            listMap_Pool.Add((enMC_THEME_TYPE)index_theme, new List<List<GameObject>>());
            listMap_Using.Add((enMC_THEME_TYPE)index_theme, new List<List<GameObject>>());

            listObs_Pool.Add((enMC_THEME_TYPE)index_theme, new List<List<GameObject>>());
            listObs_Using.Add((enMC_THEME_TYPE)index_theme, new List<List<GameObject>>());

            // A list is made for every slot, even an empty one, so shape indices line up with the
            // m_mapPath positions.
            for (int shape_index = 0; shape_index < m_mapPath[index_theme].Length; shape_index++)
            {
                listMap_Pool[(enMC_THEME_TYPE)index_theme].Add(new List<GameObject>());
                listMap_Using[(enMC_THEME_TYPE)index_theme].Add(new List<GameObject>());

                int MaxLoop = MaxCellPerOnce;

                // Only NONE and FORWARD shapes, and every background entry, get the larger count.
                // For example, a Great Wall L tile gets 5 copies and a Great Wall ground tile gets
                // 10.
                if (index_theme != (int)enMC_THEME_TYPE.BACKGROUND && shape_index != (int)enMC_SHAPE_TYPE.NONE && shape_index != (int)enMC_SHAPE_TYPE.FORWARD)
                {
                    MaxLoop = MaxCellPerOnce_Non_Usual;
                }


                // The empty-path check sits inside this loop, so an empty slot keeps its empty
                // list and simply loads nothing.
                for (int i = 0; i < MaxLoop; i++)
                {
                    if (m_mapPath[index_theme][shape_index] == string.Empty)
                    {
                        continue;
                    }
                    Object resource = Resources.Load(m_mapPath[index_theme][shape_index]);
                    if (resource != null)
                    {
                        GameObject go = (GameObject)Object.Instantiate(resource);
                        if (go != null)
                        {
                            go.transform.parent = goWareHouse.transform;
                            // Lays copies on an 8-unit grid inside the warehouse. Example: shape
                            // 2, copy 3 lands at local (16, 0, 24).
                            go.transform.localPosition = new Vector3(shape_index * 8.0f, 0.0f, i * 8.0f);
                            listMap_Pool[(enMC_THEME_TYPE)index_theme][shape_index].Add(go);
                            go.SetActive(false);
                        }
                    }
                    else
                    {
                        // A missing prefab only logs a warning, and the slot ends up with fewer
                        // copies, possibly none.
                        Debug.LogWarning("Warining!! Theme type = " + index_theme + " Shape type = " + shape_index);
                    }
                }

            }

            // Every theme gets a list for every obstacle index, so lookups by obstacle type find a
            // list even for themes that load nothing there.
            for (int i = 0; i < m_obstacle_mapPath.Length; i++)
            {
                listObs_Pool[(enMC_THEME_TYPE)index_theme].Add(new List<GameObject>());
                listObs_Using[(enMC_THEME_TYPE)index_theme].Add(new List<GameObject>());
            }
        }

        for (int i = 0; i < m_obstacle_mapPath.Length; i++)
        {
            if (this.containThemeTag(m_obstacle_mapPath[i]) == true)
            {
                // Only the themes before BACKGROUND are tried, and themes with an empty name are
                // skipped.
                for (int index_theme = 0; index_theme < (int)enMC_THEME_TYPE.BACKGROUND; index_theme++)
                {
                    if (m_theme_name[index_theme] == string.Empty)
                    {
                        continue;
                    }

                    string path = parseThemeTag(m_obstacle_mapPath[i], (enMC_THEME_TYPE)index_theme);
                    Object resource = Resources.Load(path);
                    if (resource != null)
                    {
                        for (int k = 0; k < MaxObstacle; k++)
                        {
                            GameObject go = (GameObject)Object.Instantiate(resource);
                            if (go != null)
                            {
                                go.transform.parent = goWareHouse.transform;
                                // Copies sit on a diagonal at height 50, clear of the tile grid at
                                // height 0.
                                go.transform.localPosition = new Vector3(k * 8.0f, 50.0f, k * 8.0f);
                                listObs_Pool[(enMC_THEME_TYPE)index_theme][i].Add(go);
                                go.SetActive(false);
                            }
                        }
                    }
                    else
                    {
                        Debug.LogWarning("Warining!! obstacle Theme type = " + (enMC_THEME_TYPE)index_theme + " Obstacle type = " + (enOBSTACLE_TYPE)i);
                    }
                }
            }
            else
            {
                if (m_obstacle_mapPath[i] == string.Empty)
                {
                    continue;
                }

                Object resource = Resources.Load(m_obstacle_mapPath[i]);
                if (resource != null)
                {
                    for (int k = 0; k < MaxObstacle; k++)
                    {
                        GameObject go = (GameObject)Object.Instantiate(resource);
                        if (go != null)
                        {
                            go.transform.parent = goWareHouse.transform;
                            go.transform.localPosition = new Vector3(i * 8.0f, 50.0f, k * 8.0f);
                            // Untagged obstacles are pooled only under NONE; MapResAllocObstacle
                            // and MapResReleaseObstacle redirect to NONE to match.
                            listObs_Pool[enMC_THEME_TYPE.NONE][i].Add(go);
                            go.SetActive(false);
                        }
                    }

                }
                else
                {
                    Debug.LogWarning("Warining!! obstacle Theme type = " + enMC_THEME_TYPE.NONE + " Shape type = " + i);
                }
            }

        }

        for (int index_Item = 0; index_Item < (int)enITEM_TYPE.MAX; index_Item++)
        {
            listItem_Pool.Add((enITEM_TYPE)index_Item, new List<GameObject>());
            listItem_Using.Add((enITEM_TYPE)index_Item, new List<GameObject>());
        }

        for (int i = 0; i < m_itemPath.Length; i++)
        {
            // Item prefabs that fail to load are skipped without a warning, which leaves that
            // type's pool empty.
            Object resource = Resources.Load(m_itemPath[i]);
            if (resource != null)
            {
                int MaxCount = 0;
                // Example: POINT gets 120 copies and the magnetic item gets 5.
                if (i == (int)enITEM_TYPE.POINT)
                {
                    MaxCount = MaxItemCount;
                }
                else
                {
                    MaxCount = MaxSpecialItemCount;
                }

                for (int j = 0; j < MaxCount; j++)
                {
                    GameObject go = (GameObject)Object.Instantiate(resource);
                    if (go != null)
                    {
                        go.transform.parent = goItemWareHouse.transform;
                        go.transform.localPosition = new Vector3(i * 8.0f, 0.0f, j * 8.0f);
                        listItem_Pool[(enITEM_TYPE)i].Add(go);
                        // The scripts are disabled as well as the object; MapResAllocItem turns
                        // them back on and MapResReleaseItem turns them off again.
                        MonoBehaviour[] components = go.GetComponentsInChildren<MonoBehaviour>();
                        foreach (MonoBehaviour mono in components)
                        {
                            mono.enabled = false;
                        }
                        go.SetActive(false);
                    }
                }
            }
        }

        // Five copies each of six junction prefabs, placed at world y = 1000 and left active. The
        // count of five must match the modulo 5 in MapResAllocJunction.
        Object junction = Resources.Load("Map/JUNCTION/OBS_BROKEN_JUNCTION_G_O");
        GameObject obj = null;
        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Object.Instantiate(junction);
            obj.transform.parent = goWareHouse.transform;
            obj.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
            m_obj_junction_g_o.Add(obj);
        }

        junction = Resources.Load("Map/JUNCTION/OBS_BROKEN_JUNCTION_O_G");
        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Object.Instantiate(junction);
            obj.transform.parent = goWareHouse.transform;
            obj.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
            m_obj_junction_o_g.Add(obj);
        }
        junction = Resources.Load("Map/JUNCTION/OBS_BROKEN_JUNCTION_B_G");
        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Object.Instantiate(junction);
            obj.transform.parent = goWareHouse.transform;
            obj.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
            m_obj_junction_b_g.Add(obj);
        }
        junction = Resources.Load("Map/JUNCTION/OBS_BROKEN_JUNCTION_G_B");
        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Object.Instantiate(junction);
            obj.transform.parent = goWareHouse.transform;
            obj.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
            m_obj_junction_g_b.Add(obj);
        }
        junction = Resources.Load("Map/JUNCTION/OBS_BROKEN_JUNCTION_O_B");
        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Object.Instantiate(junction);
            obj.transform.parent = goWareHouse.transform;
            obj.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
            m_obj_junction_o_b.Add(obj);
        }
        junction = Resources.Load("Map/JUNCTION/OBS_BROKEN_JUNCTION_B_O");
        for (int i = 0; i < 5; i++)
        {
            obj = (GameObject)Object.Instantiate(junction);
            obj.transform.parent = goWareHouse.transform;
            obj.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
            m_obj_junction_b_o.Add(obj);
        }
    }

    /// <summary>
    /// Returns a junction copy for the given theme pair in rotation, without removing it from its
    /// list. Once five have been handed out, the next request for the same pair returns the first
    /// copy again. Any pair not listed, including same-theme pairs, uses the Great Wall to Offload
    /// list and counter.
    /// </summary>
    public GameObject MapResAllocJunction(enMC_THEME_TYPE theme_from, enMC_THEME_TYPE theme_to)
    {
        GameObject retObj = null;
        if (theme_from == enMC_THEME_TYPE.GREAT_WALL
              && theme_to == enMC_THEME_TYPE.OFF_LOAD)
        {
            // Post-increment: the first call uses copy 0. Example: after 7 earlier calls, 7 % 5 =
            // 2.
            int idx = (m_obj_g_o_index++) % 5;
            retObj = m_obj_junction_g_o[idx];
        }
        else if (theme_from == enMC_THEME_TYPE.OFF_LOAD
              && theme_to == enMC_THEME_TYPE.GREAT_WALL)
        {
            int idx = (m_obj_o_g_index++) % 5;
            retObj = m_obj_junction_o_g[idx];
        }
        else if (theme_from == enMC_THEME_TYPE.BRIDGE
              && theme_to == enMC_THEME_TYPE.GREAT_WALL)
        {
            int idx = (m_obj_b_g_index++) % 5;
            retObj = m_obj_junction_b_g[idx];
        }
        else if (theme_from == enMC_THEME_TYPE.GREAT_WALL
              && theme_to == enMC_THEME_TYPE.BRIDGE)
        {
            int idx = (m_obj_g_b_index++) % 5;
            retObj = m_obj_junction_g_b[idx];
        }
        else if (theme_from == enMC_THEME_TYPE.BRIDGE
              && theme_to == enMC_THEME_TYPE.OFF_LOAD)
        {
            int idx = (m_obj_b_o_index++) % 5;
            retObj = m_obj_junction_b_o[idx];
        }
        else if (theme_from == enMC_THEME_TYPE.OFF_LOAD
              && theme_to == enMC_THEME_TYPE.BRIDGE)
        {
            int idx = (m_obj_o_b_index++) % 5;
            retObj = m_obj_junction_o_b[idx];
        }
        else
        {
            int idx = (m_obj_g_o_index++) % 5;
            retObj = m_obj_junction_g_o[idx];
        }

        return retObj;
    }

    /// <summary>
    /// Only moves the piece back to world y = 1000; it stays active and stays in its list.
    /// </summary>
    public void MapResReleaseJunction(GameObject _g)
    {
        _g.transform.position = new Vector3(0.0f, 1000.0f, 0.0f);
    }

    /// <summary>
    /// Takes the last pooled copy of the type and moves it to the using list. It then places the
    /// copy at the given world position, activates it and enables all its scripts. It logs and
    /// returns null when nothing can be taken.
    /// </summary>
    public GameObject MapResAllocItem(enITEM_TYPE _item, Vector3 _v_pos)
    {
        // Count here is the number of item-type keys added in loadAllMapResource.
        if (listItem_Pool.Count > 0)
        {
            // For an empty pool the index is -1, which sends control to the logging branch.
            int index = listItem_Pool[_item].Count - 1;
            if (index >= 0 && index < listItem_Pool[_item].Count)
            {
                GameObject go = listItem_Pool[_item][index];
                listItem_Pool[_item].Remove(go);
                listItem_Using[_item].Add(go);
                go.transform.position = _v_pos;
                go.SetActive(true);
                MonoBehaviour[] components = go.GetComponentsInChildren<MonoBehaviour>();
                foreach (MonoBehaviour mono in components)
                {
                    mono.enabled = true;
                }
                return go;
            }
            else
            {
                Debug.Log("Error : index error!! item type " + _item + " pos : " + _v_pos);
            }
        }
        else
        {
            Debug.Log("MapResAllocItem : No resource = " + m_itemPath[(int)_item]);
        }
        return null;
    }

    /// <summary>
    /// Finds the item's type by searching each type's using list in turn. An object not found in
    /// any using list is only logged.
    /// </summary>
    public void MapResReleaseItem(GameObject _g)
    {
        enITEM_TYPE type = enITEM_TYPE.NONE;

        for (int i = 0; i < (int)enITEM_TYPE.MAX; i++)
        {
            if (listItem_Using[(enITEM_TYPE)i].Contains(_g))
            {
                type = (enITEM_TYPE)i;
                break;
            }
        }
        if (type != enITEM_TYPE.NONE)
        {
            listItem_Using[type].Remove(_g);
            listItem_Pool[type].Add(_g);
            MonoBehaviour[] components = _g.GetComponentsInChildren<MonoBehaviour>();
            foreach (MonoBehaviour mono in components)
            {
                mono.enabled = false;
            }
            // Restacks the copy by its new pool position. Example: a copy that becomes the fourth
            // in its pool gets z = 24, and x comes from the type's numeric value.
            int idx = listItem_Pool[type].IndexOf(_g);
            _g.transform.localPosition = new Vector3((int)type * 8.0f, 0.0f, idx * 8.0f);

            _g.SetActive(false);
        }
        else
        {
            Debug.Log("MapResReleaseItem : error");
        }
    }

    /// <summary>
    /// Out-of-range types return null. When the pool for the slot is empty, this clones the first
    /// in-use copy, tracks the clone as in use and returns it. The clone is not parented to the
    /// warehouse, so the slot grows past MaxObstacle.
    /// </summary>
    public GameObject MapResAllocObstacle(enMC_THEME_TYPE _theme_type, int _obs_type)
    {
        if (_obs_type < 0 || _obs_type >= (int)enOBSTACLE_TYPE.MAX)
        {
            return null;
        }
        if (containThemeTag(m_obstacle_mapPath[_obs_type]) == false)
        {
            _theme_type = enMC_THEME_TYPE.NONE;
        }

        int smallIndex = listObs_Pool[_theme_type][_obs_type].Count;
        if (smallIndex <= 0)
        {
            Debug.LogWarning("Can not alloc map! [" + _theme_type + "][" + _obs_type + "]");
            GameObject dupicateObj = (GameObject)MonoBehaviour.Instantiate(listObs_Using[_theme_type][_obs_type][0]);
            listObs_Using[_theme_type][_obs_type].Add(dupicateObj);
            return dupicateObj;
        }
        // Takes the last pooled copy, as tile and item allocation also do.
        GameObject retObj = listObs_Pool[_theme_type][_obs_type][smallIndex - 1];
        listObs_Using[_theme_type][_obs_type].Add(retObj);
        listObs_Pool[_theme_type][_obs_type].Remove(retObj);

        retObj.SetActive(true);
        return retObj;
    }

    /// <summary>
    /// Ignores null and any object not in the matching using list, so a second release of the same
    /// object does nothing.
    /// </summary>
    public void MapResReleaseObstacle(enMC_THEME_TYPE _theme_type, int _obs_type, GameObject gRelease)
    {
        if (gRelease == null)
        {
            return;
        }

        if (containThemeTag(m_obstacle_mapPath[_obs_type]) == false)
        {
            _theme_type = enMC_THEME_TYPE.NONE;
        }

        if (listObs_Using[_theme_type][_obs_type].Contains(gRelease) == false)
        {
            return;
        }
        listObs_Pool[_theme_type][_obs_type].Add(gRelease);
        listObs_Using[_theme_type][_obs_type].Remove(gRelease);

        int idx = listObs_Pool[_theme_type][_obs_type].IndexOf(gRelease);

        gRelease.SetActive(false);
        // Restacks the copy by theme on x and by its new pool position on z.
        gRelease.transform.localPosition = new Vector3((int)_theme_type * 8.0f, 0.0f, idx * 8.0f);
    }

    /// <summary>
    /// Casts the shape to its index and forwards to the int overload.
    /// </summary>
    public GameObject MapResAlloc(enMC_THEME_TYPE _theme_type, enMC_SHAPE_TYPE _shape_type)
    {
        return MapResAlloc(_theme_type, (int)_shape_type);
    }

    /// <summary>
    /// The shape range check is skipped for BACKGROUND, whose index is a variant position in
    /// m_mapPath rather than a shape. An empty pool returns null after a warning; unlike obstacles,
    /// no clone is made.
    /// </summary>
    public GameObject MapResAlloc(enMC_THEME_TYPE _theme_type, int _shape_type)
    {
        if (_theme_type != enMC_THEME_TYPE.BACKGROUND)
        {
            if (_shape_type < 0 || _shape_type >= (int)enMC_SHAPE_TYPE.MAX)
            {
                return null;
            }
        }
        int smallIndex = listMap_Pool[_theme_type][_shape_type].Count;
        if (smallIndex <= 0)
        {
            Debug.LogWarning("Can not alloc map! [" + _theme_type + "][" + (enMC_SHAPE_TYPE)_shape_type + "]");
            return null;
        }
        GameObject retObj = listMap_Pool[_theme_type][_shape_type][smallIndex - 1];
        listMap_Using[_theme_type][_shape_type].Add(retObj);
        listMap_Pool[_theme_type][_shape_type].Remove(retObj);

        retObj.SetActive(true);
        return retObj;
    }

    /// <summary>
    /// Searches every theme and shape for the object. The break leaves only the inner loop, but the
    /// object is no longer in any using list, so later themes find nothing. Unknown objects are
    /// ignored.
    /// </summary>
    public void MapResRelease(GameObject gRelease)
    {
        if (gRelease == null)
        {
            return;
        }
        // Casting i back to a theme works because loadAllMapResource added keys 0 to MAX - 1 in
        // order.
        for (int i = 0; i < listMap_Using.Count; i++)
        {
            for (int j = 0; j < listMap_Using[(enMC_THEME_TYPE)i].Count; j++)
            {
                if (listMap_Using[(enMC_THEME_TYPE)i][j].Contains(gRelease))
                {
                    listMap_Using[(enMC_THEME_TYPE)i][j].Remove(gRelease);
                    listMap_Pool[(enMC_THEME_TYPE)i][j].Add(gRelease);
                    gRelease.SetActive(false);
                    // This overload places the copy by theme and shape, whereas the typed overload
                    // uses theme and pool position.
                    gRelease.transform.localPosition = new Vector3((int)i * 8.0f, 0.0f, j * 8.0f);
                    break;
                }
            }
        }
    }

    public void MapResRelease(enMC_THEME_TYPE _theme_type, enMC_SHAPE_TYPE _shape_type, GameObject gRelease)
    {
        this.MapResRelease(_theme_type, (int)_shape_type, gRelease);
    }

    /// <summary>
    /// Releases only when the object is in the using list for this exact theme and shape.
    /// </summary>
    public void MapResRelease(enMC_THEME_TYPE _theme_type, int _shape_type, GameObject gRelease)
    {
        if (gRelease == null)
        {
            return;
        }
        if (listMap_Using[_theme_type][_shape_type].Contains(gRelease) == false)
        {
            return;
        }
        listMap_Pool[_theme_type][_shape_type].Add(gRelease);
        listMap_Using[_theme_type][_shape_type].Remove(gRelease);

        int idx = listMap_Pool[_theme_type][_shape_type].IndexOf(gRelease);

        gRelease.SetActive(false);
        gRelease.transform.localPosition = new Vector3((int)_theme_type * 8.0f, 0.0f, idx * 8.0f);
    }

    /// <summary>
    /// Returns every tile, obstacle and item in use through their release methods. It moves the
    /// junction pieces back and zeroes the junction counters, so the next junction request starts
    /// at copy 0.
    /// </summary>
    public void Reset()
    {
        for (int i = 0; i < listMap_Using.Count; i++)
        {
            for (int j = 0; j < listMap_Using[(enMC_THEME_TYPE)i].Count; j++)
            {
                // Walks backwards because each release removes the current element from this list;
                // walking forwards would skip elements.
                for (int k = listMap_Using[(enMC_THEME_TYPE)i][j].Count - 1; k >= 0; k--)
                {
                    this.MapResRelease((enMC_THEME_TYPE)i, j, listMap_Using[(enMC_THEME_TYPE)i][j][k]);
                }
            }
        }

        for (int i = 0; i < listObs_Using.Count; i++)
        {
            for (int j = 0; j < listObs_Using[(enMC_THEME_TYPE)i].Count; j++)
            {
                for (int k = listObs_Using[(enMC_THEME_TYPE)i][j].Count - 1; k >= 0; k--)
                {
                    // Passing the key's own theme works because untagged obstacles only sit under
                    // NONE, which the release method redirects to anyway.
                    this.MapResReleaseObstacle((enMC_THEME_TYPE)i, j, listObs_Using[(enMC_THEME_TYPE)i][j][k]);
                }
            }
        }

        for (int i = 0; i < listItem_Using.Count; i++)
        {
            for (int j = listItem_Using[(enITEM_TYPE)i].Count - 1; j >= 0; j--)
            {

                // Releases by object, and MapResReleaseItem looks the type up again.
                this.MapResReleaseItem(listItem_Using[(enITEM_TYPE)i][j]);

            }
        }

        for (int k = 0; k < m_obj_junction_g_o.Count; k++)
        {
            this.MapResReleaseJunction(m_obj_junction_g_o[k]);
        }
        for (int k = 0; k < m_obj_junction_o_g.Count; k++)
        {
            this.MapResReleaseJunction(m_obj_junction_o_g[k]);
        }

        for (int k = 0; k < m_obj_junction_b_g.Count; k++)
        {
            this.MapResReleaseJunction(m_obj_junction_b_g[k]);
        }
        for (int k = 0; k < m_obj_junction_b_o.Count; k++)
        {
            this.MapResReleaseJunction(m_obj_junction_b_o[k]);
        }
        for (int k = 0; k < m_obj_junction_g_b.Count; k++)
        {
            this.MapResReleaseJunction(m_obj_junction_g_b[k]);
        }
        for (int k = 0; k < m_obj_junction_o_b.Count; k++)
        {
            this.MapResReleaseJunction(m_obj_junction_o_b[k]);
        }
        // The junction lists stay full, so only the counters need resetting.
        m_obj_g_o_index = 0;
        m_obj_o_g_index = 0;

        m_obj_g_b_index = 0;
        m_obj_b_g_index = 0;

        m_obj_b_o_index = 0;
        m_obj_o_b_index = 0;
    }
}
