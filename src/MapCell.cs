/*
 * Represents one tile of a generated track. It borrows a track, junction or obstacle GameObject
 * from the MapResManager pool and decorates it with randomly chosen background objects. It places
 * and rotates all of these relative to the previous tile. Geometry comes from the ObjectInfo
 * component read when the object is assigned, so size and Y_Height are valid only after
 * allocation. Positioning and rotation read m_PrevMapCell, so the working order is: construct, set
 * m_PrevMapCell, SetPositionByPrevCell, SetCellRotate, then optionally add obstacles. ReleaseAll
 * hands the borrowed objects back to MapResManager or ObstacleGenerator and clears the cell's
 * lists and links.
 */
using UnityEngine;
using System.Collections.Generic;
using System;


/// <summary>
/// Holds one cell's pooled objects and geometry. Objects are borrowed from MapResManager or
/// ObstacleGenerator and returned through ReleaseAll or the SetObject overloads, never instantiated
/// or destroyed here.
/// </summary>
public class MapCell
{
    // 헤더 생성
    protected  GameObject m_cell_object;      //게임 오브젝트 -1옵젝
    /// <summary>
    /// Side decorations placed beside or beyond the cell by SetPositionByPrevCell.
    /// m_background_obj_id holds, at the same index, the BACKGROUND pool id each object came from,
    /// which MapResRelease needs, so the two lists are always added to and cleared together.
    /// </summary>
    protected List<GameObject> m_background_object =new List<GameObject>();   // 게임 오브젝트 배경         // member variable       
    protected List<int> m_background_obj_id =new List<int>();
    /// <summary>
    /// Second background set, placed at the cell's centre and rotated to match the cell in
    /// SetCellRotate; m_background_obj_id2 is its index-aligned id list, filled by setBackground
    /// with id 10 or ids 4 to 9.
    /// </summary>
    protected List<GameObject> m_background_object2 =new List<GameObject>();   // 게임 오브젝트 배경         // member variable       
    protected List<int> m_background_obj_id2 =new List<int>();
    /// <summary>
    /// Obstacles attached by setObstacle, in insertion order; the Get accessors and
    /// obstacleDistance read them, and ReleaseAll hands each back to ObstacleGenerator.
    /// </summary>
    protected List<ObstacleDB> m_obstacle_object = new List<ObstacleDB>();
    /// <summary>
    /// Also read by setBackground to choose decorations and by ReleaseAll to detect a theme change
    /// from the previous cell.
    /// </summary>
    public enMC_THEME_TYPE m_MapTheme; // 타입지정 -테마
    /// <summary>
    /// NONE marks an obstacle object for releaseObject and is treated as a straight piece for
    /// positioning and rotation.
    /// </summary>
    public enMC_SHAPE_TYPE m_ShapeType; // 타입지정 -테마
    /// <summary>
    /// Read only when m_ShapeType is NONE, so that releaseObject returns the object to the obstacle
    /// pool under this type.
    /// </summary>
    public enOBSTACLE_TYPE m_ObsType; // 타입지정 -테마
    /// <summary>
    /// Direction of travel through the cell; drives position offsets, obstacle yaw, rotation and
    /// the link key.
    /// </summary>
    public enMC_DIR m_MapDirection; // MapCell 동서남북 방향
    /// <summary>
    /// Must be set before SetPositionByPrevCell and SetCellRotate; when null the cell goes to the
    /// origin. ReleaseAll compares its theme to decide whether this cell is released as a junction.
    /// </summary>
    public MapCell m_PrevMapCell;   // 이전 맵셀
    /// <summary>
    /// Item GameObjects added by AddItemObject; ReleaseAll returns each through MapResReleaseItem.
    /// </summary>
    protected List<GameObject> m_list_Item = new List<GameObject>();    // 아이템 리스트
    /// <summary>
    /// Filled by AddMapCellItem and emptied by ReleaseAll.
    /// </summary>
    public List<MapCellItem> m_Item;    // 미확정

    /// <summary>
    /// Changed only by the position setter, and only while a cell object exists.
    /// </summary>
    protected Vector3 m_position = Vector3.zero;                // 이 맵셀의 위치
    public Vector3 flat_position = Vector3.zero;               // Y값이 0인 position
    /// <summary>
    /// The end and start points are derived by the position setter from size.y along
    /// m_MapDirection; nothing else updates them.
    /// </summary>
    public Vector3 end_flat_position = Vector3.zero;
    public Vector3 end_position = Vector3.zero;
    public Vector3 start_position = Vector3.zero;
    /// <summary>
    /// Copied from ObjectInfo.Size on assignment. size.y is used as the cell's length along its
    /// direction of travel and size.x as its width across it.
    /// </summary>
    protected Vector2 size = Vector2.zero;
    public int Gen_version = 0; // 생성된 젠 버젼(어떤 맵셀이 생성되는지 구분 짓기위해)
    /// <summary>
    /// Copied from ObjectInfo; SetPositionByPrevCell adds it as the height above ground, because
    /// the previous cell's own height is discarded there.
    /// </summary>
    public float Y_Height;
    public enTUTORIAL_STEP OwnTutoStep;

    /// <summary>
    /// Outgoing neighbours keyed by direction, filled through SetMapCellLink; only the link from a
    /// cell to its successor is stored, and ReleaseAll clears it.
    /// </summary>
    public Dictionary<enMC_DIR, MapCell> m_CellLink = new Dictionary<enMC_DIR, MapCell>();

    /// <summary>
    /// Creates a cell with no object; position and rotation do nothing until a SetObject call
    /// assigns one, since both check cell_object.
    /// </summary>
    public MapCell()
    {
        m_Item = new List<MapCellItem>();
        m_Item.Clear();
    }

    /// <summary>
    /// Direction, shape and theme are stored before SetObject because setBackground reads
    /// m_MapTheme and m_ShapeType to pick decorations.
    /// </summary>
    public MapCell(enMC_THEME_TYPE _mapTheme, enMC_SHAPE_TYPE _mapShape, enMC_DIR _mapDir)
    {
        m_Item = new List<MapCellItem>();
        m_Item.Clear();
        m_MapDirection = _mapDir;
        m_ShapeType = _mapShape;
        m_MapTheme = _mapTheme;
        SetObject(_mapTheme, _mapShape);
    }

    /// <summary>
    /// Junction cell: m_MapTheme records the destination theme, while the object is allocated as a
    /// junction from _theme_from to _theme_to, with no backgrounds.
    /// </summary>
    public MapCell(enMC_THEME_TYPE _theme_from, enMC_THEME_TYPE _theme_to, enMC_SHAPE_TYPE _mapShape, enMC_DIR _mapDir)
    {
        m_Item = new List<MapCellItem>();
        m_Item.Clear();
        m_MapDirection = _mapDir;
        m_MapTheme = _theme_to;
        m_ShapeType = _mapShape;
        SetObject(_theme_from, _theme_to);
    }

    /// <summary>
    /// Obstacle cell: shape is forced to NONE so that releaseObject uses the obstacle pool and
    /// SetCellRotate treats it as a straight piece.
    /// </summary>
    public MapCell(enMC_THEME_TYPE _themeType, enOBSTACLE_TYPE _obsType, enMC_DIR _mapDir)
    {
        m_Item = new List<MapCellItem>();
        m_Item.Clear();
        m_MapDirection = _mapDir;
        m_MapTheme = _themeType;
        m_ShapeType = enMC_SHAPE_TYPE.NONE;
        SetObject(_themeType, _obsType);
    }


    /// <summary>
    /// Number of obstacles recorded by setObstacle.
    /// </summary>
    public int ObsCount { get { return m_obstacle_object.Count; } }

    /// <summary>
    /// Assigning an object also pulls its footprint and height from ObjectInfo. Without that
    /// component the object is still stored, but size and Y_Height keep their previous values.
    /// Assigning null logs a warning and clears the field, leaving size unchanged.
    /// </summary>
    protected GameObject cell_object    // property
    {
        get
        {
            return m_cell_object;
        }
        set
        {
            if (value != null)
            {
                ObjectInfo objInfo = value.GetComponent<ObjectInfo>();
                if(objInfo != null)
                {
                    size = objInfo.Size;
                    Y_Height = objInfo.Y_Height;
                    
                }
                else
                {
                    Debug.LogWarning("ObjectInfo_MapCell no component");
                }
                m_cell_object = value;
            }
            else
            {
                Debug.LogWarning("cell object is null!!");
                m_cell_object = null;
            }
        }
    }

    /// <summary>
    /// The setter has an effect only once a cell object exists; otherwise the assignment is logged
    /// and dropped, and the getter keeps returning the old value.
    /// </summary>
    public Vector3 position     // property
    {
        get
        {
            return m_position;
        }
        set      // set property. call external
        {
            if (cell_object != null)
            {
                cell_object.transform.position = value;
                m_position = value;
                flat_position = new Vector3(value.x, 0, value.z);
                // Start lies half a length behind the centre; end lies half a length ahead, pulled
                // back 0.3 toward the centre. For example, NORTH with value (0,1,25) and size.y 10
                // gives start (0,1,20), end (0,1,29.7) and end_flat (0,0,29.7).
                switch (m_MapDirection)
                {
                    case enMC_DIR.NORTH:
                        end_position = m_position + new Vector3(0, 0, (size.y * 0.5f) - 0.3f); //0.3 : 확장 옵셋
                        end_flat_position = flat_position + new Vector3(0, 0, (size.y * 0.5f) - 0.3f); //0.3 : 확장 옵셋
                        start_position = m_position + new Vector3(0, 0, -(size.y * 0.5f));
                        break;
                    // Same as NORTH with the z offsets negated.
                    case enMC_DIR.SOUTH:
                        end_position = m_position + new Vector3(0, 0, -(size.y * 0.5f) + 0.3f);
                        end_flat_position = flat_position + new Vector3(0, 0, -(size.y * 0.5f) + 0.3f);
                        start_position = m_position + new Vector3(0, 0, (size.y * 0.5f));
                        break;
                    // East and west still use size.y as the length, now along x, so size stays
                    // length-first whatever the orientation.
                    case enMC_DIR.EAST:
                        end_position = m_position + new Vector3((size.y * 0.5f) - 0.3f, 0, 0);
                        end_flat_position = flat_position + new Vector3((size.y * 0.5f) - 0.3f, 0, 0);
                        start_position = m_position + new Vector3(-(size.y * 0.5f), 0, 0);
                        break;
                    case enMC_DIR.WEST:
                        end_position = m_position + new Vector3(-(size.y * 0.5f) + 0.3f, 0, 0);
                        end_flat_position = flat_position + new Vector3(-(size.y * 0.5f) + 0.3f, 0, 0);
                        start_position = m_position + new Vector3((size.y * 0.5f), 0, 0);
                        break;
                    // Any other direction, including NONE, leaves end and start points from the
                    // previous placement.
                    default:
                        Debug.LogWarning("[get end point]Direction is wrong.");
                        break;
                }
            }
            else
            {
                Debug.LogWarning("Cell Object is not created or allocated!!");
            }
        }
    }

    /// <summary>
    /// Read-only view of the footprint copied from ObjectInfo.
    /// </summary>
    public Vector2 Size
    {
        get
        {
            return size;
        }
    }

    // 연결하고자 하는 MapCell 링크
    public void SetMapCellLink(enMC_DIR _linkType, MapCell _mapCell)
    {
        if (_linkType < 0 || _linkType >= enMC_DIR.MAX)
        {
            return;
        }

        if (m_CellLink.ContainsKey(_linkType))
        {
            m_CellLink[_linkType] = _mapCell;
        }
        else
        {
            m_CellLink.Add(_linkType, _mapCell);
        }
    }

    // map에 아이템 붙이기
    public void AddMapCellItem(MapCellItem _item)
    {
        // Null items are ignored; m_Item is emptied only by ReleaseAll, so repeated calls
        // accumulate.
        if (_item == null)
        {
            return;
        }

        m_Item.Add(_item);
    }

    // Default 값 기준으로 다음 셀 위치 선정
    protected void setDefaultPosition()
    {
        // Places the first cell at the origin at height 0, ignoring Y_Height; like any position
        // assignment, it does nothing without a cell object.
        position = new Vector3(0, 0, 0);
    }

    // 이전 셀 기준으로 다음 셀 포지션 선정
    public void SetPositionByPrevCell()
    {
        if (m_PrevMapCell == null)
        {
            // With no predecessor the cell goes to the origin and its backgrounds are not placed.
            setDefaultPosition();
            return;
        }
        // Obstacle cells, whose shape is NONE, are positioned like straight pieces.
        enMC_SHAPE_TYPE _shape = m_ShapeType;
        if (_shape == enMC_SHAPE_TYPE.NONE)
            _shape = enMC_SHAPE_TYPE.FORWARD;
        enMC_DIR _dir = m_MapDirection;
        // An L piece is offset along the direction of the cell it follows, so it sits in line with
        // that cell rather than with its own outgoing direction.
        if (_shape == enMC_SHAPE_TYPE.L_SECTION)
            _dir = m_PrevMapCell.m_MapDirection;
        // Half-width of the random along-track jitter applied to side backgrounds.
        float random_bg = 4f;

        // Previous centre with Y dropped, so each cell's height is its own Y_Height above ground
        // rather than accumulating from cell to cell.
        Vector3 prevPos = new Vector3(m_PrevMapCell.position.x, 0, m_PrevMapCell.position.z);

        switch (_dir)
        {
            case enMC_DIR.NORTH:
                {
                    // Centres meet end to end: move half the previous length, then half this
                    // length, then lift by Y_Height. A previous cell at (0,5,10) with size.y 20,
                    // and this cell with size.y 10 and Y_Height 1, gives (0,0,20) then (0,1,25).
                    // Both assignments run the setter, so end points are recomputed twice.
                    position = prevPos + new Vector3(0, 0, m_PrevMapCell.size.y * 0.5f);
                    position = position + new Vector3(0, Y_Height, size.y * 0.5f);
                    // Only FORWARD and T_SECTION move backgrounds; L pieces leave theirs where
                    // they are.
                    if (_shape == enMC_SHAPE_TYPE.FORWARD)
                    {
                        // A single background goes on one random side; Range(0,100) yields 0 to
                        // 99, so even and odd are 50% each. It is pushed out by half the cell
                        // width, half its own mesh width and 0 to 4 more, then jittered along the
                        // track by up to random_bg.
                        if (m_background_object.Count == 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                if (UnityEngine.Random.Range(0, 100) % 2 == 0)
                                    m_background_object[0].transform.position = position + new Vector3(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f), 0, 0)
                                        + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                                else
                                    m_background_object[0].transform.position = position + new Vector3(-(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)), 0, 0)
                                        + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                            }
                        }
                        else if (m_background_object.Count == 2)
                        {
                            // With two backgrounds, one goes on each side; both offsets are
                            // computed from the first object's mesh bounds.
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                m_background_object[0].transform.position = position + new Vector3(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f), 0, 0)
                                    + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                                m_background_object[1].transform.position = position + new Vector3(-(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)), 0, 0)
                                    + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                            }
                        }
                    }
                    else if (_shape == enMC_SHAPE_TYPE.T_SECTION)
                    {
                        // At a T piece only the first background is placed, beyond the far end:
                        // half the length, plus half the mesh's y extent, plus 2 to 6, with up to
                        // 5 units of random sideways shift.
                        if (m_background_object.Count >= 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                m_background_object[0].transform.position = position + new Vector3(UnityEngine.Random.Range(-5f, 5f), 0, size.y * 0.5f + meshFilter.mesh.bounds.size.y * 0.5f + UnityEngine.Random.Range(2f, 6f));
                            } 
                        }                       
                    }

                }
                break;
            // Same as NORTH with z negated.
            case enMC_DIR.SOUTH:
                {
                    position = prevPos + new Vector3(0, 0, -m_PrevMapCell.size.y * 0.5f);
                    position = position + new Vector3(0, Y_Height, -size.y * 0.5f);
                    if (_shape == enMC_SHAPE_TYPE.FORWARD)
                    {
                        if (m_background_object.Count == 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                if (UnityEngine.Random.Range(0, 100) % 2 == 0)
                                    m_background_object[0].transform.position = position + new Vector3(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f), 0, 0)
                                    + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                                else
                                    m_background_object[0].transform.position = position + new Vector3(-(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)), 0, 0)
                                    + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                            }
                        }
                        else if (m_background_object.Count == 2)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                m_background_object[0].transform.position = position + new Vector3(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f), 0, 0)
                                    + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                                m_background_object[1].transform.position = position + new Vector3(-(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)), 0, 0)
                                    + new Vector3(0, 0, UnityEngine.Random.Range(-random_bg, random_bg));
                            }
                        }
                    }
                    else if (_shape == enMC_SHAPE_TYPE.T_SECTION)
                    {
                        if (m_background_object.Count >= 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                m_background_object[0].transform.position = position + new Vector3(UnityEngine.Random.Range(-5f, 5f), 0, -(size.y * 0.5f + meshFilter.mesh.bounds.size.y * 0.5f + UnityEngine.Random.Range(2f, 6f)));
                            }
                        }
                    }
                }
                break;
            // Along x: side backgrounds are offset on z and jittered on x.
            case enMC_DIR.EAST:
                {
                    position = prevPos + new Vector3(m_PrevMapCell.size.y * 0.5f, 0, 0);
                    position = position + new Vector3(size.y * 0.5f, Y_Height, 0);
                    if (_shape == enMC_SHAPE_TYPE.FORWARD)
                    {
                        if (m_background_object.Count == 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                if (UnityEngine.Random.Range(0, 100) % 2 == 0)
                                    m_background_object[0].transform.position = position + new Vector3(0, 0, size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                                else
                                    m_background_object[0].transform.position = position + new Vector3(0, 0, -(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                            }
                        }
                        else if (m_background_object.Count == 2)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                m_background_object[0].transform.position = position + new Vector3(0, 0, size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                                m_background_object[1].transform.position = position + new Vector3(0, 0, -(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                            }
                        }
                    }
                    else if (_shape == enMC_SHAPE_TYPE.T_SECTION)
                    {
                        if (m_background_object.Count >= 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                // For east and west the T offset is built from size.x and the
                                // mesh's x extent, unlike the length values used for north and
                                // south.
                                m_background_object[0].transform.position = position + new Vector3(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(2f, 6f), 0, UnityEngine.Random.Range(-5f, 5f));
                            }
                        }
                    }
                }
                break;
            // Mirror of EAST along negative x.
            case enMC_DIR.WEST:
                {
                    position = prevPos + new Vector3(-m_PrevMapCell.size.y * 0.5f, 0, 0);
                    position = position + new Vector3(-size.y * 0.5f, Y_Height, 0);
                    if (_shape == enMC_SHAPE_TYPE.FORWARD)
                    {
                        if (m_background_object.Count == 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                if (UnityEngine.Random.Range(0, 100) % 2 == 0)
                                    m_background_object[0].transform.position = position + new Vector3(0, 0, size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                                else
                                    m_background_object[0].transform.position = position + new Vector3(0, 0, -(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                            }
                        }
                        else if (m_background_object.Count == 2)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                m_background_object[0].transform.position = position + new Vector3(0, 0, size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                                m_background_object[1].transform.position = position + new Vector3(0, 0, -(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(0f, 4f)))
                                    + new Vector3(UnityEngine.Random.Range(-random_bg, random_bg), 0, 0);
                            }
                        }
                    }
                    else if (_shape == enMC_SHAPE_TYPE.T_SECTION)
                    {
                        if (m_background_object.Count >= 1)
                        {
                            MeshFilter meshFilter = m_background_object[0].GetComponentInChildren<MeshFilter>();
                            if (meshFilter != null)
                            {
                                m_background_object[0].transform.position = position + new Vector3(-(size.x * 0.5f + meshFilter.mesh.bounds.size.x * 0.5f + UnityEngine.Random.Range(2f, 6f)), 0, UnityEngine.Random.Range(-5f, 5f));
                            }
                        }
                    }
                }
                break;
        }

        // Centre backgrounds follow the cell for straight pieces; setBackground allocates them
        // only when m_ShapeType is FORWARD.
        if(_shape == enMC_SHAPE_TYPE.FORWARD)
        {
            for(int i = 0; i < m_background_object2.Count; i++)
            {
                m_background_object2[i].transform.position = position;
            }
        }

    }

    /// <summary>
    /// Randomly decides which decorations this cell gets, from m_MapTheme and m_ShapeType. It only
    /// allocates and records them, and side backgrounds get positions later in
    /// SetPositionByPrevCell. It appends without clearing, so the previous set is released first,
    /// as SetObject does.
    /// </summary>
    protected void setBackground()
    {
        float rnd1, rnd2, rnd3;
        int need_bg_cnt = 0;
        // 20181018 도로 fe6, worldTree t10 분기가능한곳 배경줄기
        if (m_MapTheme == enMC_THEME_TYPE.OFF_LOAD && m_ShapeType == enMC_SHAPE_TYPE.FORWARD)
        {
            // Range(0,100) > 80 holds for 81 to 99, so an off-road straight gets the id-10 centre
            // background 19% of the time, turned 180° in half of those. Off-road straights never
            // get side backgrounds.
            if (UnityEngine.Random.Range(0, 100) > 80)
            {
                GameObject _go = MapResManager.shared.MapResAlloc(enMC_THEME_TYPE.BACKGROUND, 0+10);
                _go.transform.position = position;
                if(UnityEngine.Random.Range(0, 100) % 2 == 0)
                {
                    _go.transform.eulerAngles = new Vector3(0, 180, 0);
                }
                m_background_object2.Add(_go);
                m_background_obj_id2.Add(10);
            }
        }
        else
        {
            // Three uniform draws pick the side-background count. Worked from the ranges, rnd1 <
            // rnd2 holds about 40% of the time; within that, rnd2 < rnd3 holds about a third of
            // the time. So two backgrounds come up about 13% of the time and the one-background
            // branch about 27%.
            rnd1 = UnityEngine.Random.Range(0f, 0.5f);
            rnd2 = UnityEngine.Random.Range(0f, 0.4f);
            rnd3 = UnityEngine.Random.Range(0f, 0.4f);
            if (rnd1 < rnd2) //50%확률로 수행
            {
                if (rnd2 < rnd3) //40%확률로 +=2 // 상호배제적
                {
                    need_bg_cnt = 2;
                }
                else //40%확률로 +=1 // 상호배제적
                {
                    need_bg_cnt = 1;
                    // Values 0, 3, ..., 99 are 34 of 100, so about a third of one-background cases
                    // drop side backgrounds entirely. Only Great Wall straights get a centre piece
                    // instead, with id 4 to 9 from %6+4.
                    if (UnityEngine.Random.Range(0, 100) % 3 == 0) // 33퍼센트 확률로 +=6 추가
                    {
                        if (m_ShapeType == enMC_SHAPE_TYPE.FORWARD && m_MapTheme == enMC_THEME_TYPE.GREAT_WALL)
                        {
                            int rnd4 = UnityEngine.Random.Range(0, 100) % 6 + 4;
                            GameObject _go = MapResManager.shared.MapResAlloc(enMC_THEME_TYPE.BACKGROUND, rnd4);
                            _go.transform.position = position;
                            m_background_object2.Add(_go);
                            m_background_obj_id2.Add(rnd4);
                        }
                        need_bg_cnt = 0;
                    }
                }
            }

            // Side backgrounds use ids 1 to 3 and a random yaw; they are positioned only when
            // SetPositionByPrevCell runs.
            for (int i = 0; i < need_bg_cnt; i++)
            {
                int rnd4 = UnityEngine.Random.Range(0, 100) % 3 + 1;//1~3의 숫자,기존 코드에서 사용되던 6레이어를 weaving으로 처리하지 않음
                GameObject _go = MapResManager.shared.MapResAlloc(enMC_THEME_TYPE.BACKGROUND, rnd4);
                _go.transform.eulerAngles = new Vector3(0, UnityEngine.Random.Range(0f, 360f), 0);
                m_background_object.Add(_go);
                m_background_obj_id.Add(rnd4);
            }
        }
    }

    // 레졸루션 맵셀 오브젝트 생성
    public void SetObject(enMC_THEME_TYPE _theme, enMC_SHAPE_TYPE _shape)
    {
        // releaseObject returns the current object using the stored m_MapTheme, m_ShapeType and
        // m_ObsType, so those fields must still describe that object here; this overload does not
        // update them itself.
        releaseObject();

        // save resolution
        if(m_background_object.Count > 0)
        {
            for (int i = 0; i < m_background_object.Count; i++)
            {
                MapResManager.shared.MapResRelease(enMC_THEME_TYPE.BACKGROUND, m_background_obj_id[i], m_background_object[i]);
            }
            m_background_object.Clear();
            m_background_obj_id.Clear();
        }
        if (m_background_obj_id2.Count > 0)
        {
            for (int i = 0; i < m_background_obj_id2.Count; i++)
            {
                MapResManager.shared.MapResRelease(enMC_THEME_TYPE.BACKGROUND, m_background_obj_id2[i], m_background_object2[i]);
            }
            m_background_obj_id2.Clear();
            m_background_object2.Clear();
        }
        // With NONE nothing new is allocated and no backgrounds are chosen.
        if (_theme != enMC_THEME_TYPE.NONE)
        {
            cell_object = MapResManager.shared.MapResAlloc(_theme, _shape);
            setBackground();
        }
        else
        {
            Debug.LogWarning("Warning!! Select None type!!");
        }

    }

    /// <summary>
    /// Returns the current object to its pool: shape NONE means an obstacle object, released by
    /// obstacle type; anything else is released by theme and shape. cell_object keeps pointing at
    /// the released object until it is overwritten.
    /// </summary>
    protected void releaseObject()
    {
        if (cell_object != null)
        {
            if(m_ShapeType == enMC_SHAPE_TYPE.NONE)
            {
                MapResManager.shared.MapResReleaseObstacle(m_MapTheme, (int)m_ObsType, cell_object);
            }
            else
            {
                MapResManager.shared.MapResRelease(m_MapTheme, m_ShapeType, cell_object); // 장애물들은 ObstacleGenerator에서 가지고계시다가, destroy...
            } 
        }
    }

    // obstacle object
    public void SetObject(enMC_THEME_TYPE _theme, enOBSTACLE_TYPE _obs_type)
    {
        // Same release order as the track overload, but allocates from the obstacle pool and adds
        // no backgrounds. Shape NONE and m_ObsType are set afterwards so the next release goes
        // back to the obstacle pool.
        releaseObject();
        // save resolution
        if (m_background_object.Count > 0)
        {
            for (int i = 0; i < m_background_object.Count; i++)
            {
                MapResManager.shared.MapResRelease(enMC_THEME_TYPE.BACKGROUND, m_background_obj_id[i], m_background_object[i]);
            }
            m_background_object.Clear();
            m_background_obj_id.Clear();
        }
        if (m_background_obj_id2.Count > 0)
        {
            for (int i = 0; i < m_background_obj_id2.Count; i++)
            {
                MapResManager.shared.MapResRelease(enMC_THEME_TYPE.BACKGROUND, m_background_obj_id2[i], m_background_object2[i]);
            }
            m_background_obj_id2.Clear();
            m_background_object2.Clear();
        }
        if (_theme != enMC_THEME_TYPE.NONE)
        {
            cell_object = MapResManager.shared.MapResAllocObstacle(_theme, (int)_obs_type);
            m_ShapeType = enMC_SHAPE_TYPE.NONE;
            m_ObsType = _obs_type;
        }
        else
        {
            Debug.LogWarning("Warning!! Select None type!!");
        }

    }


    // junction object
    public void SetObject(enMC_THEME_TYPE theme_from, enMC_THEME_TYPE theme_to)
    {
        // Keeps the existing backgrounds and leaves m_MapTheme and m_ShapeType untouched.
        // ReleaseAll recognises a junction only by the previous cell having a different theme.
        releaseObject();
        cell_object = MapResManager.shared.MapResAllocJunction(theme_from, theme_to);
    }

    public void SetObject()
    {
        // Reallocates from the stored theme and shape, keeping the current backgrounds.
        releaseObject();

        if (m_MapTheme != enMC_THEME_TYPE.NONE)
        {
            cell_object = MapResManager.shared.MapResAlloc(m_MapTheme, m_ShapeType);
        }
        else
        {
            Debug.LogWarning("Warning!! Select None type!!");
        }

    }

    /// <summary>
    /// Places an obstacle supplied by ObstacleGenerator on this cell and records it. The cell must
    /// be positioned first, because the obstacle is moved to position.
    /// </summary>
    protected void setObstacle(ObstacleDB obs_db, bool rand_pos = true)
    {
        if (obs_db != null && obs_db.obstacle)
        {
            // Broken types are refused and not recorded, so ReleaseAll does not hand them back.
            if(obs_db.obsType == enOBSTACLE_TYPE.OBS_BROKEN ||
                obs_db.obsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT ||
                obs_db.obsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_RIGHT)
            {
                Debug.LogWarning("OBS_BROKEN is return!");
                return;
            }

            // A gate replaces the centre backgrounds, which are returned to the pool first.
            if(obs_db.obsType == enOBSTACLE_TYPE.OBS_THEME1_GATE)
            {
                if(m_background_obj_id2.Count > 0)
                {
                    for (int i = 0; i < m_background_obj_id2.Count; i++)
                    {
                        MapResManager.shared.MapResRelease(enMC_THEME_TYPE.BACKGROUND, m_background_obj_id2[i], m_background_object2[i]);
                    }
                    m_background_obj_id2.Clear();
                    m_background_object2.Clear();
                }
            }

            // Without ObjectInfo the obstacle is neither moved nor recorded.
            ObjectInfo objinfo = obs_db.obstacle.GetComponent<ObjectInfo>();
            if(objinfo != null)
            {
                // Yaw follows travel direction: north 0, east 90, south 180, west 270; the x and z
                // angles are kept.
                if (m_MapDirection == enMC_DIR.NORTH)
                {
                    obs_db.obstacle.transform.position = position;
                    Vector3 next_euler = obs_db.obstacle.transform.eulerAngles;
                    next_euler.y = 0;
                    obs_db.obstacle.transform.eulerAngles = next_euler;
                }
                else if (m_MapDirection == enMC_DIR.SOUTH)
                {
                    obs_db.obstacle.transform.position = position;
                    Vector3 next_euler = obs_db.obstacle.transform.eulerAngles;
                    next_euler.y = 180;
                    obs_db.obstacle.transform.eulerAngles = next_euler;
                }
                else if (m_MapDirection == enMC_DIR.EAST)
                {
                    obs_db.obstacle.transform.position = position;
                    Vector3 next_euler = obs_db.obstacle.transform.eulerAngles;
                    next_euler.y = 90;
                    obs_db.obstacle.transform.eulerAngles = next_euler;
                }
                else if (m_MapDirection == enMC_DIR.WEST)
                {
                    obs_db.obstacle.transform.position = position;
                    Vector3 next_euler = obs_db.obstacle.transform.eulerAngles;
                    next_euler.y = 270;
                    obs_db.obstacle.transform.eulerAngles = next_euler;
                }

                if (rand_pos)
                {
                    // Shifts the obstacle along the travel axis by planeXZ_Height, forward or back
                    // with equal chance, since Range(0,2) yields 0 or 1. With 2 on a NORTH cell at
                    // (0,1,25) it ends at (0,1,27) or (0,1,23).
                    float planXZ_Height = objinfo.planeXZ_Height;
                    
                    if (UnityEngine.Random.Range(0, 2) == 1)
                        planXZ_Height *= -1;
                    if (m_MapDirection == enMC_DIR.NORTH)
                    {
                        obs_db.obstacle.transform.position += new Vector3(0, 0, planXZ_Height);
                    }
                    else if (m_MapDirection == enMC_DIR.SOUTH)
                    {
                        obs_db.obstacle.transform.position += new Vector3(0, 0, planXZ_Height);
                    }
                    else if (m_MapDirection == enMC_DIR.EAST)
                    {
                        obs_db.obstacle.transform.position += new Vector3(planXZ_Height, 0, 0);
                    }
                    else if (m_MapDirection == enMC_DIR.WEST)
                    {
                        obs_db.obstacle.transform.position += new Vector3(planXZ_Height, 0, 0);
                    }
                }

                m_obstacle_object.Add(obs_db);
            }
        }
    }

    public void SetObstacle_RandObs(bool _isRand_pos = false)
    {
        // Lets ObstacleGenerator pick an obstacle for this theme; nothing happens without a
        // generator, and the random offset is off by default.
        if (ObstacleGenerator.shared != null)
        {
            var obs_list = ObstacleGenerator.shared.GetObstacleObject(m_MapTheme);
            setObstacle(obs_list, _isRand_pos);
        }
    }
    public void SetObstacle(enOBSTACLE_TYPE _obs_type, bool _isRand_pos = false)
    {
        if(ObstacleGenerator.shared != null)
        {
            // Types at or below NONE are ignored.
            if (_obs_type <= enOBSTACLE_TYPE.NONE)
                return;
            var obs_list = ObstacleGenerator.shared.GetObstacleObject(m_MapTheme, _obs_type);
            setObstacle(obs_list, _isRand_pos);
        }
    }

    /// <summary>
    /// Returns null, not an empty array, when there are no obstacles. Positions are read now, in
    /// list order, so they line up by index with GetObsAction and GetObs.
    /// </summary>
    public Vector3[] GetObsPosition()
    {
        List<Vector3> pos_list = new List<Vector3>();
        foreach (var _db in m_obstacle_object)
            pos_list.Add(_db.obstacle.transform.position);
        if (pos_list.Count == 0)
            return null;

        return pos_list.ToArray();
    }
    /// <summary>
    /// Null when empty; index i matches the obstacle at GetObsPosition()[i].
    /// </summary>
    public enOBSTACLE_ACTION_TYPE[] GetObsAction()
    {
        List<enOBSTACLE_ACTION_TYPE> _tmp = new List<enOBSTACLE_ACTION_TYPE>();
        foreach (var _db in m_obstacle_object)
            _tmp.Add(_db.obsActiontype);
        if (_tmp.Count == 0)
            return null;

        return _tmp.ToArray();
    }
    public ObstacleDB[] GetObs()
    {
        // Null when empty; otherwise a new array over the recorded obstacles.
        if (m_obstacle_object.Count == 0)
            return null;
        return m_obstacle_object.ToArray();
    }

    /// <summary>
    /// Distance from v to the nearest obstacle, or 9999 when the cell has none. For obstacles 3 and
    /// 7 units away it returns 3.
    /// </summary>
    public float obstacleDistance(Vector3 v)
    {
        float dist = 9999f;//초기값은 임의의 큰 값 (차후 조건문에서 캐릭터가 일정 거리 이하로  장애물과 떨어진다면 게임효과사운드 출력하기 위해사용 )
        for (int i = 0; i < m_obstacle_object.Count; i++)
        {
            float _dist = Vector3.Distance(v, m_obstacle_object[i].obstacle.transform.position);
            if (dist > _dist)
                dist = _dist;
        }
        return dist;
    }

    // Cell 들 회전시키기
    public void SetCellRotate()
    {
        // Turns the cell object to face its direction. Straight pieces use only their own
        // direction; L and T pieces use the previous cell's direction, so m_PrevMapCell must be
        // set.
        if(m_ShapeType < enMC_SHAPE_TYPE.NONE || m_ShapeType >= enMC_SHAPE_TYPE.MAX)
        {
            Debug.LogWarning("Cell didn't rotate!!");
            return;
        }
        if(cell_object == null)
        {
            Debug.LogWarning("Rotate ignore! cell object is null!!");
            return;
        }
        // Obstacle cells rotate as straight pieces.
        enMC_SHAPE_TYPE _shape = m_ShapeType;
        if (_shape == enMC_SHAPE_TYPE.NONE)
            _shape = enMC_SHAPE_TYPE.FORWARD;
        if (m_PrevMapCell == null && _shape != enMC_SHAPE_TYPE.FORWARD)
        {
            Debug.LogWarning("Rotate ignore! previous cell object is null!!");
            return;
        }

        if (_shape == enMC_SHAPE_TYPE.FORWARD)
        {
            // Yaw is the direction's underlying value times 90, minus 90; for example, an
            // underlying value of 2 gives 90°.
            cell_object.transform.eulerAngles = new Vector3(0, ((int)m_MapDirection) * 90 - 90, 0); //CCW
        }
        else if (_shape == enMC_SHAPE_TYPE.L_SECTION)
        {
            // Each 90° turn maps to a fixed yaw; going straight on or reversing leaves the
            // rotation unchanged and only logs.
            if (m_PrevMapCell.m_MapDirection == enMC_DIR.NORTH)
            {
                if (m_MapDirection == enMC_DIR.EAST)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 180, 0);
                }
                else if (m_MapDirection == enMC_DIR.WEST)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 270, 0);
                }
                else
                {
                    Debug.Log("It was not rotated");
                }
            }
            else if (m_PrevMapCell.m_MapDirection == enMC_DIR.SOUTH)
            {
                if (m_MapDirection == enMC_DIR.EAST)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 90, 0);
                }
                else if (m_MapDirection == enMC_DIR.WEST)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 0, 0);
                }
                else
                {
                    Debug.Log("It was not rotated");
                }
            }
            else if (m_PrevMapCell.m_MapDirection == enMC_DIR.EAST)
            {
                if (m_MapDirection == enMC_DIR.SOUTH)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 270, 0);
                }
                else if (m_MapDirection == enMC_DIR.NORTH)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 0, 0);
                }
                else
                {
                    Debug.Log("It was not rotated");
                }
            }
            else if (m_PrevMapCell.m_MapDirection == enMC_DIR.WEST)
            {
                if (m_MapDirection == enMC_DIR.SOUTH)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 180, 0);
                }
                else if (m_MapDirection == enMC_DIR.NORTH)
                {
                    cell_object.transform.eulerAngles = new Vector3(0, 90, 0);
                }
                else
                {
                    Debug.Log("It was not rotated");
                }
            }
        }
        else if (_shape == enMC_SHAPE_TYPE.T_SECTION)
        {
            // A T piece's yaw depends only on the direction it was entered from.
            if (m_PrevMapCell.m_MapDirection == enMC_DIR.NORTH)
            {
                cell_object.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            else if (m_PrevMapCell.m_MapDirection == enMC_DIR.SOUTH)
            {
                cell_object.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else if (m_PrevMapCell.m_MapDirection == enMC_DIR.EAST)
            {
                cell_object.transform.eulerAngles = new Vector3(0, 270, 0);
            }
            else if (m_PrevMapCell.m_MapDirection == enMC_DIR.WEST)
            {
                cell_object.transform.eulerAngles = new Vector3(0, 90, 0);
            }
        }

        // Centre backgrounds copy the cell's final rotation; side backgrounds keep the random yaw
        // from setBackground.
        if(m_background_object2.Count > 0)
        {
            for(int i = 0; i < m_background_object2.Count; i++)
            {
                m_background_object2[i].transform.eulerAngles = cell_object.transform.eulerAngles;
            }
        }
    }

    // Cell 사용 오브젝트 풀에 Release하는 함수
    public void ReleaseAll()
    {
        // Returns everything this cell borrowed so the MapCell can be reused. Without
        // MapResManager only items, links and the previous-cell and object references are cleared;
        // backgrounds and obstacles stay listed.
        m_Item.Clear();
        m_CellLink.Clear();

        if (MapResManager.shared != null)
        {
            if(m_PrevMapCell != null)
            {
                // A theme change from the previous cell marks a junction object; otherwise
                // releaseObject picks the track or obstacle pool.
                if (m_PrevMapCell.m_MapTheme == m_MapTheme)
                {
                    releaseObject();
                }
                else
                {
                    MapResManager.shared.MapResReleaseJunction(cell_object);
                }
            }
            else
            {
                // The first cell is released by theme and shape directly.
                MapResManager.shared.MapResRelease(m_MapTheme, m_ShapeType, cell_object);
            }
            // Loops run over index-aligned object and id lists, so both lists must have matching
            // lengths.
            for(int i = 0; i < m_background_object.Count; i++)
            {
                MapResManager.shared.MapResRelease(enMC_THEME_TYPE.BACKGROUND, m_background_obj_id[i], m_background_object[i]);
            }
            if(m_background_obj_id2.Count > 0)
            {
                for (int i = 0; i < m_background_obj_id2.Count; i++)
                {
                    MapResManager.shared.MapResRelease(enMC_THEME_TYPE.BACKGROUND, m_background_obj_id2[i], m_background_object2[i]);
                }
            }
            for (int i = 0; i < m_obstacle_object.Count; i++)
            {
                // Obstacles go back to ObstacleGenerator, and m_obstacle_object is cleared
                // afterwards.
                ObstacleGenerator.shared.ReleaseObstacleObject(m_obstacle_object[i]);
            }
            m_obstacle_object.Clear();
            m_background_object.Clear();
            m_background_obj_id.Clear();
            m_background_obj_id2.Clear();
            m_background_object2.Clear();
            // giftbox 미리 release하는것1
            foreach(var g in m_list_Item)
            {
                // Items registered through AddItemObject go back via MapResReleaseItem.
                MapResManager.shared.MapResReleaseItem(g);
            }
            m_list_Item.Clear();
        }
        // Cleared even without MapResManager; m_cell_object is set directly so the property's null
        // warning is not logged.
        m_PrevMapCell = null;
        m_cell_object = null;
    }

    // 맵 셀 링크
    public static void LinkNextMapCell(MapCell prev_cell, MapCell next_cell)
    {
        // Records next_cell as prev_cell's outgoing neighbour; it sets neither
        // next_cell.m_PrevMapCell nor a back link. After a T piece the key is the branch the next
        // cell heads in; otherwise it is the direction prev_cell itself faces, so an L piece is
        // keyed by its outgoing direction.
        if (prev_cell.m_ShapeType == enMC_SHAPE_TYPE.T_SECTION)
        {
            switch (next_cell.m_MapDirection)
            {
                case enMC_DIR.NORTH:
                    prev_cell.SetMapCellLink(enMC_DIR.NORTH, next_cell);
                    break;
                case enMC_DIR.SOUTH:
                    prev_cell.SetMapCellLink(enMC_DIR.SOUTH, next_cell);
                    break;
                case enMC_DIR.WEST:
                    prev_cell.SetMapCellLink(enMC_DIR.WEST, next_cell);
                    break;
                case enMC_DIR.EAST:
                    prev_cell.SetMapCellLink(enMC_DIR.EAST, next_cell);
                    break;
                // Unknown directions after a T piece fall back to NORTH.
                default:
                    prev_cell.SetMapCellLink(enMC_DIR.NORTH, next_cell);
                    break;
            }
        }
        else
        {
            switch (prev_cell.m_MapDirection)
            {
                case enMC_DIR.NORTH:
                    prev_cell.SetMapCellLink(enMC_DIR.NORTH, next_cell);
                    break;
                case enMC_DIR.SOUTH:
                    prev_cell.SetMapCellLink(enMC_DIR.SOUTH, next_cell);
                    break;
                case enMC_DIR.WEST:
                    prev_cell.SetMapCellLink(enMC_DIR.WEST, next_cell);
                    break;
                case enMC_DIR.EAST:
                    prev_cell.SetMapCellLink(enMC_DIR.EAST, next_cell);
                    break;
                default:
                    // For other pieces an unknown direction is passed as NONE, which
                    // SetMapCellLink stores only if it lies within 0 to MAX-1.
                    prev_cell.SetMapCellLink(enMC_DIR.NONE, next_cell);
                    break;
            }
        }
    }

    public void AddItemObject(GameObject _g)
    {
        // Null is ignored; added objects are returned to MapResManager by ReleaseAll.
        if(_g != null)
        {
            // 아이템 cell에 붙이기
            m_list_Item.Add(_g);
        }
    }

    public bool CheckGetItem(GameObject g)
    {
        // Returns false for every object.
        return false;
    }
}
