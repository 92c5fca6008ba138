/*
 * Builds and maintains an endless path of MapCell objects: m_cells holds every live cell, and
 * m_list_LastCell holds the open ends of the path, which each Update_GenerateMap call grows by one
 * step. GenerateMapInit must run first to lay a starting run and seed the open ends. In normal
 * mode a branching step turns each end with an L or T section and rolls the next segment's length
 * and patterns. Plain extension steps then add obstacle cells from those patterns and can switch
 * the theme. A separate tutorial mode grows a short GREAT_WALL path and inserts scripted turns,
 * obstacles and items when TutorialManager requests them, while RemoveOtherWay, Remove, ClearAll
 * and Reset release cells and the next update drops any open end no longer in m_cells.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Unity component whose generation state lives in instance fields shared by the growth, removal
/// and reset methods below.
/// </summary>
public class MapGenerator : MonoBehaviour {

	/// <summary>
	/// Points at the most recently awakened instance so other code can reach the generator; it
	/// stays null until Awake runs.
	/// </summary>
	public static MapGenerator shared = null;

	/// <summary>
	/// Every live cell in creation order, so index 0 is the oldest; in this class cells leave it
	/// only through Remove, ClearAll or Reset.
	/// </summary>
	protected List<MapCell> m_cells = new List<MapCell>();

	/// <summary>
	/// Oldest tracked cell, or null when no cells exist.
	/// </summary>
	public MapCell CellFirst {
		get {
			if ( m_cells.Count > 0 ) {
				return m_cells[0];
			}

			return null;
		}
	}

	public int CellCount {
		get {
			return m_cells.Count;
		}
	}
	
	void Awake()
	{
		shared = this;
	}
	
	/// <summary>
	/// Number of extension steps in the current straight segment; a value of 0 forces the next
	/// normal update into a branching step and a fresh roll.
	/// </summary>
	protected int m_update_map_count = 0;
	/// <summary>
	/// Obstacle patterns for the current segment, indexed [open end][step]; rebuilt at each
	/// branching step.
	/// </summary>
	protected MapPattern[][] m_mpattern = null;
	/// <summary>
	/// When set, the next extension step ends each straight open end with a theme-change cell
	/// instead of an obstacle; cleared once the switch is committed.
	/// </summary>
	protected bool m_theme_change_trigger = false;
	/// <summary>
	/// Extension steps already taken in the current segment, from 0 up to m_update_map_count; the
	/// tutorial path reuses it as its own step counter.
	/// </summary>
	protected int m_count = 0;

	/// <summary>
	/// Segment steps at which generateItem places an item; both are rolled at each branching step.
	/// </summary>
	protected int m_point_index1 = 0;
	protected int m_point_index2 = 0;

	protected int m_count_debug = 0;

	/*===============================
	 * Get Generate Cell Info
	 *=============================*/


	protected int m_maxCellPerOneSet = 6;
	public int MaxCellPerOneSet
	{
		get { return m_maxCellPerOneSet; }
		// Clamped to 1..6, so 8 becomes 6 and 0 becomes 1; generateMapPiece_Test indexes a
		// six-entry pattern array with this value.
		set { m_maxCellPerOneSet = Mathf.Clamp(value, 1, 6); }
	}

	/*===============================
	 * Generate Map during game-play
	 *=============================*/
	protected List<MapCell> m_list_LastCell = new List<MapCell>();
	
	/// <summary>
	/// Starts as BRIDGE, but Reset sets GREAT_WALL; update_generateMap cycles GREAT_WALL, OFF_LOAD,
	/// BRIDGE.
	/// </summary>
	protected enMC_THEME_TYPE m_current_theme = enMC_THEME_TYPE.BRIDGE;

	public bool CheckNeedGenerate()
	{
		// Below 8 live cells the caller should grow the map; with 8 or more it returns false.
		if ( CellCount < 8 ) {
			return true;
		}
		return false;
	}

	public enMC_THEME_TYPE CurrentTheme
	{
		get { return m_current_theme; }
		set { m_current_theme = value; }
	}

	public bool ThemeChangeTrigger
	{
		get { return m_theme_change_trigger; }
		set { m_theme_change_trigger = value; }
	}

	/// <summary>
	/// Cells to drop from the open-end list after the current step; they are removed only after the
	/// loop, so the indices of the old ends stay stable while new cells are appended.
	/// </summary>
	protected List<MapCell> m_list_rm_mapCell = new List<MapCell> ();
	/// <summary>
	/// Update generate map.
	/// </summary>
	protected void update_generateMap() {

		// Collects open ends that were released elsewhere, such as by RemoveOtherWay or ClearAll,
		// so they stop being extended; both phases below apply this purge.
		List<MapCell> list_rm_mapCell = new List<MapCell> ();
		foreach ( MapCell i in m_list_LastCell ) {
			if ( !m_cells.Contains(i) ) {
				list_rm_mapCell.Add(i);
			}
		}

		// Branching step: runs when the segment's steps are used up, including the first call
		// after GenerateMapInit, where both counters are 0.
		if ( m_update_map_count <= m_count ) {

			foreach ( MapCell i in list_rm_mapCell ) {
				m_list_LastCell.Remove(i);
			}

			int cell_count = m_list_LastCell.Count;

			int add_cnt = 0;
			if ( cell_count > 0 ) {
				MapCell gen_cell_obj = null;
				for ( int i = 0; i < cell_count; i++ ) {
					// Range(0,100) yields 0..99, so each end has an even chance of an L turn or a
					// T split.
					int rand_val = Random.Range(0, 100) % 2;
					if ( rand_val == 0 ) {
						enMC_DIR rand_dir = enMC_DIR.NONE;
						// An L section turns perpendicular to the end's heading: north or south
						// ends go east or west, and east or west ends go north or south, each at
						// 50%.
						if ( m_list_LastCell[i].m_MapDirection == enMC_DIR.NORTH
						    || m_list_LastCell[i].m_MapDirection == enMC_DIR.SOUTH ) {
							if ( Random.Range(0, 100) % 2 == 0 ) {
								rand_dir = enMC_DIR.EAST;
							} else {
								rand_dir = enMC_DIR.WEST;
							}
						} else {
							if ( Random.Range(0, 100) % 2 == 0 ) {
								rand_dir = enMC_DIR.NORTH;
							} else {
								rand_dir = enMC_DIR.SOUTH;
							}
						}
						gen_cell_obj = generateNewCell( m_list_LastCell[i], m_current_theme, rand_dir, enMC_SHAPE_TYPE.L_SECTION );
					} else {
						// A T section keeps the heading; add_cnt counts it because on the next
						// step it forks into two ends and needs an extra pattern row.
						gen_cell_obj = generateNewCell( m_list_LastCell[i], m_current_theme, m_list_LastCell[i].m_MapDirection, enMC_SHAPE_TYPE.T_SECTION );
						add_cnt += 1;
					}
					// New cells are appended after the old ends, so the loop over the first
					// cell_count entries only ever reads old ends.
					m_list_LastCell.Add(gen_cell_obj);
					m_cells.Add(gen_cell_obj);
				}

				// Dropping the first cell_count entries leaves exactly the cells made in this loop
				// as the open ends.
				for ( int i = 0; i < cell_count; i++) {
					m_list_LastCell.RemoveAt(0);
				}
			}

			// The length is re-rolled unless rand_val1 falls at or below rand_val2, and it is
			// always rolled when the count is 0, so the first segment gets a defined length.
			float rand_val1 = Random.Range ( 0f, 1f );
			float rand_val2 = Random.Range ( 0f, 0.5f );
			if ( rand_val1 > rand_val2 || m_update_map_count == 0 ) {
				if ( m_current_theme == enMC_THEME_TYPE.OFF_LOAD ) {
					m_update_map_count = 2;
				} else {
					// Integer Range excludes its maximum, so segments take 2 to 5 steps; OFF_LOAD
					// always uses 2.
					m_update_map_count = Random.Range (2, 6);
				}

			}
			m_count = 0;

			// One pattern row per current end plus one per T, matching the end count after each T
			// forks in two; with 2 ends of which 1 is a T, 3 rows are made.
			m_mpattern = new MapPattern[m_list_LastCell.Count + add_cnt][];
			for ( int i = 0; i < m_list_LastCell.Count + add_cnt; i++ ) {
				m_mpattern[i] = LevelManager.shared.GetMapPattern(m_update_map_count);
			}

			if ( m_update_map_count > 1 ) {
				// Example with 5 steps: (5-1)*0.5 is 2, so index1 = Range(1,2) = 1, and index2 =
				// Range(3,3) returns 3, placing items at steps 1 and 3.
				m_point_index1 = Random.Range(1, (int) ((m_update_map_count - 1) * 0.5f));
				m_point_index2 = Random.Range((int) (((m_update_map_count - 1) * 0.5f) + 1), m_update_map_count - 2);
			} else {
				m_point_index1 = 1;
				m_point_index2 = 0;
			}

		} else {

			foreach ( MapCell i in list_rm_mapCell ) {
				m_list_LastCell.Remove(i);
			}

			// Obstacles get randomized positions only from the third step of a segment (m_count 2
			// onward); the first two steps keep fixed positions.
			bool rand_obs_pos = (m_count > 1 ? true : false);
			int cell_count = m_list_LastCell.Count;

			

			MapCell gen_cell_obj = null;

			enMC_THEME_TYPE next_theme = enMC_THEME_TYPE.NONE;
			bool isThemeChanged = false;
			// The shared removal list is cleared once per normal step; the tutorial path appends
			// to the same list.
			m_list_rm_mapCell.Clear ();
			for ( int i = 0; i < cell_count; i++ ) {
				// A T-section end forks into two cells perpendicular to its heading, both using
				// this end's pattern entry for the current step, and the T itself is retired.
				if ( m_list_LastCell[i].m_ShapeType == enMC_SHAPE_TYPE.T_SECTION ) {
					if ( m_list_LastCell[i].m_MapDirection == enMC_DIR.NORTH ||
					    m_list_LastCell[i].m_MapDirection == enMC_DIR.SOUTH ) {
						gen_cell_obj = getRandomObstacle(m_current_theme, m_list_LastCell[i], 
						                                 enMC_DIR.EAST, m_mpattern[i][m_count].obsIndex, rand_obs_pos);
						m_cells.Add(gen_cell_obj);
						m_list_LastCell.Add(gen_cell_obj);

						gen_cell_obj = getRandomObstacle(m_current_theme, m_list_LastCell[i], 
						                                 enMC_DIR.WEST, m_mpattern[i][m_count].obsIndex, rand_obs_pos);
						m_cells.Add(gen_cell_obj);
						m_list_LastCell.Add(gen_cell_obj);

						m_list_rm_mapCell.Add (m_list_LastCell [i]);
					} else if ( m_list_LastCell[i].m_MapDirection == enMC_DIR.EAST ||
					           m_list_LastCell[i].m_MapDirection == enMC_DIR.WEST ) {
						gen_cell_obj = getRandomObstacle(m_current_theme, m_list_LastCell[i], 
						                                 enMC_DIR.NORTH, m_mpattern[i][m_count].obsIndex, rand_obs_pos);
						m_cells.Add(gen_cell_obj);
						m_list_LastCell.Add(gen_cell_obj);

						gen_cell_obj = getRandomObstacle(m_current_theme, m_list_LastCell[i], 
						                                 enMC_DIR.SOUTH, m_mpattern[i][m_count].obsIndex, rand_obs_pos);
						m_cells.Add(gen_cell_obj);
						m_list_LastCell.Add(gen_cell_obj);


						m_list_rm_mapCell.Add (m_list_LastCell [i]);
					}
				} else {

					// A straight end gets either the theme-change cell, with the next theme
					// following GREAT_WALL to OFF_LOAD to BRIDGE to GREAT_WALL, or an obstacle
					// cell from the pattern.
					if ( m_theme_change_trigger ) {
						if ( m_current_theme == enMC_THEME_TYPE.GREAT_WALL ) {
							next_theme = enMC_THEME_TYPE.OFF_LOAD;
						} else if ( m_current_theme == enMC_THEME_TYPE.OFF_LOAD ) {
							next_theme = enMC_THEME_TYPE.BRIDGE;
						} else if ( m_current_theme == enMC_THEME_TYPE.BRIDGE ) {
							next_theme = enMC_THEME_TYPE.GREAT_WALL;
						}

						// Change Theme
						gen_cell_obj = generateNewCell_ThemeChange(m_list_LastCell[i], next_theme, 
						                                     m_list_LastCell[i].m_MapDirection, enMC_SHAPE_TYPE.FORWARD);
						
						isThemeChanged = true;

					} else {
						gen_cell_obj = getRandomObstacle(m_current_theme, m_list_LastCell[i], 
						                                 m_list_LastCell[i].m_MapDirection, m_mpattern[i][m_count].obsIndex, rand_obs_pos);
					}

					m_cells.Add(gen_cell_obj);
					m_list_LastCell.Add(gen_cell_obj);

					m_list_rm_mapCell.Add (m_list_LastCell [i]);
				}
			}

			// The theme is committed after the loop, so every end in this step converts to the
			// same next theme and later ends in the loop still read the old theme.
			if ( isThemeChanged ) {
				m_current_theme = next_theme;
				m_theme_change_trigger = false;
				isThemeChanged = false;
			}

			// Items go on the ends this call just extended, and only where such a cell shares its
			// predecessor's theme, so transition cells stay empty; generateItem further limits
			// placement to the rolled steps.
			for ( int i = 0; i < cell_count; i++ ) {
				if ( m_list_LastCell[i].m_PrevMapCell.m_MapTheme == m_list_LastCell[i].m_MapTheme ) {
					generateItem( m_list_LastCell[i]);
				}
			}
			
			// Removing by value after item placement keeps the indices used in the item loop
			// valid.
			for ( int i = 0; i < m_list_rm_mapCell.Count; i++ ) {
				m_list_LastCell.Remove (m_list_rm_mapCell [i]);
			}

			// The next call reads the next pattern column; once m_count reaches
			// m_update_map_count, the branching step runs instead.
			m_count++;
		}
				
	}

	/// <summary>
	/// Tutorial growth adds one GREAT_WALL step to each open end while fewer than 5 cells exist, so
	/// the path stays short and grows again only after cells are removed.
	/// </summary>
	protected void update_tutorial_generateMap() {

		if ( TutorialManager.shared == null ) {
			return;
		}

		if ( m_cells.Count < 5 ) {
			
			enMC_DIR selected_dir = enMC_DIR.NONE;
			enMC_SHAPE_TYPE shape_type = enMC_SHAPE_TYPE.FORWARD;
			
			// Scripted events fire only when TutorialManager requests one and at least 5 steps
			// have passed since the counter was last reset.
			bool isTutorialEvent = ( TutorialManager.shared.IsTriggerMapGenTutoEvent && m_count >= 5 );
			MapCell final_mc = null;
			int cell_count = m_list_LastCell.Count;
			for ( int i = 0; i < cell_count; i++ ) {
				
				// By default each end keeps its heading; the turns and shape below apply only on
				// event steps, and shape_type keeps its value across ends within one call.
				selected_dir = m_list_LastCell[i].m_MapDirection;
				
				if ( isTutorialEvent ) {
					if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_LEFT ) {
						// Turn Left 90
						if ( selected_dir == enMC_DIR.NORTH ) {
							selected_dir = enMC_DIR.WEST;
						} else if ( selected_dir == enMC_DIR.EAST ) {
							selected_dir = enMC_DIR.NORTH;
						} else if ( selected_dir == enMC_DIR.SOUTH ) {
							selected_dir = enMC_DIR.EAST;
						} else if ( selected_dir == enMC_DIR.WEST ) {
							selected_dir = enMC_DIR.SOUTH;
						}
						
						shape_type = enMC_SHAPE_TYPE.L_SECTION;
					} else if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_RIGHT ) {
						
						// A right turn rotates clockwise: north to east, east to south, south to
						// west, and west to north.
						if ( selected_dir == enMC_DIR.NORTH ) {
							selected_dir = enMC_DIR.EAST;
						} else if ( selected_dir == enMC_DIR.EAST ) {
							selected_dir = enMC_DIR.SOUTH;
						} else if ( selected_dir == enMC_DIR.SOUTH ) {
							selected_dir = enMC_DIR.WEST;
						} else if ( selected_dir == enMC_DIR.WEST ) {
							selected_dir = enMC_DIR.NORTH;
						}
						
						shape_type = enMC_SHAPE_TYPE.L_SECTION;
					} else if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_T ) {
						
						shape_type = enMC_SHAPE_TYPE.T_SECTION;
					}
				}

				// A T-section end forks perpendicular, west and east or north and south, using the
				// event shape; the T is queued for removal twice, and the second removal finds
				// nothing because removal is by value.
				if ( m_list_LastCell[i].m_ShapeType == enMC_SHAPE_TYPE.T_SECTION ) {
					if ( m_list_LastCell[i].m_MapDirection == enMC_DIR.NORTH ||
					    m_list_LastCell[i].m_MapDirection == enMC_DIR.SOUTH ) {
						final_mc = generateNewCell(m_list_LastCell[i], enMC_THEME_TYPE.GREAT_WALL, 
						                                 enMC_DIR.WEST, shape_type);
						m_cells.Add(final_mc);
						m_list_LastCell.Add(final_mc);
						m_list_rm_mapCell.Add (m_list_LastCell [i]);

						final_mc = generateNewCell(m_list_LastCell[i], enMC_THEME_TYPE.GREAT_WALL, 
						                                 enMC_DIR.EAST, shape_type);
						m_cells.Add(final_mc);
						m_list_LastCell.Add(final_mc);
						m_list_rm_mapCell.Add (m_list_LastCell [i]);
					} else if ( m_list_LastCell[i].m_MapDirection == enMC_DIR.EAST ||
					           m_list_LastCell[i].m_MapDirection == enMC_DIR.WEST ) {
						final_mc = generateNewCell(m_list_LastCell[i], enMC_THEME_TYPE.GREAT_WALL, 
						                                 enMC_DIR.NORTH, shape_type);
						m_cells.Add(final_mc);
						m_list_LastCell.Add(final_mc);
						m_list_rm_mapCell.Add (m_list_LastCell [i]);

						final_mc = generateNewCell(m_list_LastCell[i], enMC_THEME_TYPE.GREAT_WALL, 
						                                 enMC_DIR.SOUTH, shape_type);
						m_cells.Add(final_mc);
						m_list_LastCell.Add(final_mc);
						m_list_rm_mapCell.Add (m_list_LastCell [i]);
					}
				} else {

					// On a jump event the straight end gets a broken-floor cell with a fixed
					// obstacle position.
					if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_JUMP && isTutorialEvent ) {
						final_mc = generateNewCell(enOBSTACLE_TYPE.OBS_BROKEN, false, m_list_LastCell[i],
						                                     enMC_THEME_TYPE.GREAT_WALL, selected_dir);
					} else {
						final_mc = generateNewCell(m_list_LastCell[i], enMC_THEME_TYPE.GREAT_WALL, 
						                                     selected_dir, shape_type);
					}

					m_cells.Add(final_mc);
					m_list_LastCell.Add(final_mc);

					m_list_rm_mapCell.Add (m_list_LastCell [i]);
				}
			}

			// Event follow-up acts on final_mc, the last cell made in this call; resetting the
			// counter makes the next event wait 5 more steps.
			if ( isTutorialEvent ) {
				m_count = 0;
				if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_SLIDING ) {
					final_mc.SetObstacle(enOBSTACLE_TYPE.OBS_THEME1_GATE, false);
				} else if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_HIT ) {
					final_mc.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_ENEMY1, false);
				} else if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_POINT1 ) {
					for ( int i = 0; i < m_list_LastCell.Count; i++ ) {
						ItemGenerator.GeneratePointItem( m_list_LastCell[i], enITEM_POS_DIR.LEFT, 30);
					}
					// Setting 5 means the counter is 6 after the increment below, so a new request
					// can fire on the very next call.
					m_count = 5;
				} else if ( TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_POINT2 ) {
					for ( int i = 0; i < m_list_LastCell.Count; i++ ) {
						ItemGenerator.GeneratePointItem( m_list_LastCell[i], enITEM_POS_DIR.RIGHT, 30);
					}
				}

				// Tags the event cell with the current step, except for ST_STEP1.
				if ( TutorialManager.shared.CurrentStep != enTUTORIAL_STEP.ST_STEP1 ) {
					final_mc.OwnTutoStep = TutorialManager.shared.CurrentStep;
				}

				// Clearing the flag makes each request produce a single event.
				TutorialManager.shared.IsTriggerMapGenTutoEvent = false;
				TutorialManager.shared.ShowTutorialGuide();
			}
			
			for ( int i = 0; i < m_list_rm_mapCell.Count; i++ ) {
				m_list_LastCell.Remove (m_list_rm_mapCell [i]);
			}


			m_count++;
		}

	}


	/// <summary>
	/// Updates the generate map.
	/// </summary>
	public void Update_GenerateMap() {
		// Returns early until a TutorialManager exists, since the mode choice reads its
		// IsNeedTutorial.
		if ( TutorialManager.shared == null ) {
			return;
		}

		if ( TutorialManager.shared.IsNeedTutorial ) {
			update_tutorial_generateMap();
		} else {
			update_generateMap();
		}
	}


	/// <summary>
	/// Places an item only on the two rolled steps of the segment: a special item when ItemManager
	/// allows one, otherwise a point item, and a point item also when no ItemManager exists.
	/// </summary>
	protected void generateItem( MapCell _mc ) {
		if ( m_count == m_point_index1 || m_count == m_point_index2 ) {
			if ( ItemManager.shared != null ) {
				if ( ItemManager.shared.EnableGen() ) {
					ItemGenerator.GenerateSpecialItem( _mc );
				} else {
					ItemGenerator.GeneratePointItem( _mc );
				}
			} else {
				ItemGenerator.GeneratePointItem( _mc );
			}
		}
	}

	/// <summary>
	/// Generates the map init.
	/// </summary>
	public void GenerateMapInit() {

		// Skipped entirely when no TutorialManager exists, leaving no open ends;
		// Update_GenerateMap also returns early in that case.
		if ( TutorialManager.shared == null ) {
			return;
		} else if ( TutorialManager.shared.IsNeedTutorial ) {
			// Seeds the open-end list with the last cell of the starting run; in normal mode that
			// run heads north with no predecessor.
			MapCell mc = generateMapPiece_Tutorial();
			m_list_LastCell.Add(mc);
		} else {
			MapCell mc = generateMapPiece_Init(m_current_theme, null, enMC_DIR.NORTH, true);
			m_list_LastCell.Add(mc);
		}

		// Zeroing both counters makes the first normal update a branching step that rolls a
		// segment length.
		m_update_map_count = 0;
		m_count = 0;



	}


	/// <summary>
	/// Cleanup this map
	/// </summary>
	public void ClearAll() {
		// Releases and forgets every cell; open ends are left in their list and are purged on the
		// next update because they are no longer in m_cells.
		foreach ( MapCell i in m_cells ) {
			i.ReleaseAll();
		}
		m_cells.Clear();
	}

	public bool Remove(MapCell _mc) {
		// An untracked cell is left untouched and false is returned; a tracked cell is released
		// before it is removed.
		if ( m_cells.Contains(_mc) ) {
			_mc.ReleaseAll();
			m_cells.Remove(_mc);
			return true;
		}
		return false;
	}

	/// <summary>
	/// 이미 연결된 Map Cell 노드, 이후로 연결된 방향에 있는 맵셀들을 전부 지운다.
	/// </summary>
	/// <param name="_nodeCell">node set last MapCell</param>
	/// <param name="_selected_dir">node set last MapCell link direction</param>
	public void RemoveOtherWay(MapCell _nodeCell, enMC_DIR _selected_dir) {

		// Only T-section nodes are pruned, and only when they link in the chosen direction; the
		// branch in the opposite direction is the one removed.
		if ( _nodeCell.m_ShapeType == enMC_SHAPE_TYPE.T_SECTION ) {
			if ( _nodeCell.m_CellLink.ContainsKey(_selected_dir) ) {
				enMC_DIR opposite_dir = _selected_dir;
				if ( opposite_dir == enMC_DIR.NORTH ) {
					opposite_dir = enMC_DIR.SOUTH;
				} else if ( opposite_dir == enMC_DIR.SOUTH ) {
					opposite_dir = enMC_DIR.NORTH;
				} else if ( opposite_dir == enMC_DIR.EAST ) {
					opposite_dir = enMC_DIR.WEST;
				} else if ( opposite_dir == enMC_DIR.WEST ) {
					opposite_dir = enMC_DIR.EAST;
				}

				// A T without an opposite link logs an error and removes nothing.
				if ( _nodeCell.m_CellLink.ContainsKey(opposite_dir) == false ) {
					Debug.LogError("NO OPPOSITE DIRECTION");
					return;
				}

				// Breadth-first walk in which q holds cells still to visit; each visited cell
				// queues all its linked cells, is released and dropped from m_cells, and leaves
				// the open-end list so it is not extended again.
				List<MapCell> q = new List<MapCell>();
				q.Add (_nodeCell.m_CellLink[opposite_dir]);
				while ( q.Count > 0 ) {
					MapCell mc = q[0];
					foreach ( MapCell i in mc.m_CellLink.Values ) {
						q.Add (i);
					}

					Remove(mc);
					// List.Remove drops the first occurrence, which is mc at index 0.
					q.Remove(mc);

					if ( m_list_LastCell.Contains(mc) ) {
						m_list_LastCell.Remove(mc);
					}
					
				}

			}
			
		}


		
	}

	/// <summary>
	/// Reset this instance.
	/// </summary>
	public void Reset() {
		// ClearAll releases the cells before the lists and counters are reset, and the theme
		// restarts at GREAT_WALL.
		ClearAll();
		m_count = 0;

		m_list_LastCell.Clear ();
		m_list_rm_mapCell.Clear ();
		m_cells.Clear ();
		m_current_theme = enMC_THEME_TYPE.GREAT_WALL;
		m_theme_change_trigger = false;
		m_update_map_count = 0;

		// The setter clamps this to 6.
		MaxCellPerOneSet = 8;
	}

	/*=======================================
	 * Generate Attributes
	 *====================================*/
	protected MapCell getLastMapCell(List<MapCell> listCell) {
		if ( listCell == null) {
			Debug.LogWarning ("Cell List is null");
			return null;
		}

		// The list must be non-empty; with 0 entries the index is -1 and the indexer throws.
		return listCell[listCell.Count - 1];
	}
	

	protected void setRandomObstacle(List<MapCell> list_mc) {
		if ( list_mc == null ) {
			return;
		}

		if ( list_mc.Count > 5 ) {
			return;
		}

		int rand_val = Random.Range (0, 100);
		int obs_chance = Random.Range (0, 20);

		if ( rand_val > obs_chance ) {
			int rand_val2 = Random.Range(0, 1); // position factor
			int pos = 0;
			if ( Random.Range (0, 100) > 50 ) { // center
				pos = ( list_mc.Count / 2 ) - 1 + rand_val2;
			} else { // side
				pos = ( list_mc.Count / 2 ) - 1 - rand_val2;
			}
			pos = Mathf.Clamp( pos, 0, list_mc.Count - 2);
		} else {

		}
		
	}
	
	/// <summary>
	/// Pattern array for a run of max_mc_count cells, supplied by LevelManager.
	/// </summary>
	protected MapPattern[] getRandomObsCount( int max_mc_count ) {
		return LevelManager.shared.GetMapPattern( max_mc_count );
	}

	/// <summary>
	/// Turns a pattern's obstacle index into one new cell linked after _cell_prev: theme rules
	/// filter the index, category values pick a concrete obstacle, and the switch builds the cell.
	/// </summary>
	protected MapCell getRandomObstacle(enMC_THEME_TYPE _theme, MapCell _cell_prev, enMC_DIR _dir_seed, 
	                                    enRAND_OBS_INDEX _obs_index, bool isRandObsPos ) 
	{
		MapCell gen_cell = null;

		enRAND_OBS_INDEX[] rand_set = null;
		int rand_index = 0;


		// The first cell after a theme boundary, whose predecessor has another theme, never gets
		// an obstacle.
		if ( _cell_prev != null ) {
			if ( _cell_prev.m_MapTheme != _theme ) {
				_obs_index = enRAND_OBS_INDEX.NONE;
			}
		}

		// OFF_LOAD turns the gate, sliding and generic obstacle categories into a broken floor.
		if ( _theme == enMC_THEME_TYPE.OFF_LOAD ) {
			if ( _obs_index == enRAND_OBS_INDEX.OBS_THEME1_GATE ||
			    _obs_index == enRAND_OBS_INDEX.OBS_SLIDING ||
			    _obs_index == enRAND_OBS_INDEX.OBS_OBSTACLE ) 
			{
				_obs_index = enRAND_OBS_INDEX.OBS_BROKEN;
			}
		} else if ( _theme == enMC_THEME_TYPE.BRIDGE ) {
			// On BRIDGE, any index other than NONE or a hit type is re-rolled by chained draws:
			// NONE when the first rand2 is not above rand1, otherwise OBS_HIT when the second is
			// not, otherwise OBS_BROKEN or OBS_HALF_BROKEN_LEFT from the third comparison.
			if ( _obs_index != enRAND_OBS_INDEX.NONE &&
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT && 
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT_ENEMY1 && 
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT_ENEMY2 && 
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT_ENEMY3 && 
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT_ENEMY4 && 
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT_ENEMY5 && 
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT_JAR_BLUE && 
			    _obs_index != enRAND_OBS_INDEX.OBS_HIT_JAR_RED ) 
			{
				// 원래 맵의 비율보다 랜덤 장애물 비율을 약간 높게 수정
				// 쉬운맵 생성
				float rand1 = Random.Range ( 0f, 0.3f );
				float rand2 = Random.Range ( 0f, 0.4f );
				if ( rand2 > rand1 ) {
					rand1 = Random.Range ( 0f, 0.3f );
					rand2 = Random.Range ( 0f, 0.4f );
					if ( rand2 > rand1 ) {
						rand1 = Random.Range ( 0f, 0.3f );
						rand2 = Random.Range ( 0f, 0.4f );
						if ( rand1 > rand2 ) {
							_obs_index = enRAND_OBS_INDEX.OBS_BROKEN;
						} else {
							_obs_index = enRAND_OBS_INDEX.OBS_HALF_BROKEN_LEFT;
						}
					} else {
						_obs_index = enRAND_OBS_INDEX.OBS_HIT;
					}
				} else {
					_obs_index = enRAND_OBS_INDEX.NONE;
				}
			}
		}

		// Category values, including an OBS_HIT produced above, expand into one concrete kind from
		// the matching set.
		if ( _obs_index == enRAND_OBS_INDEX.OBS_SLIDING ) {
			rand_set = new enRAND_OBS_INDEX[] { 
					 enRAND_OBS_INDEX.OBS_THEME1_GATE
					,enRAND_OBS_INDEX.OBS_LYING_BAMBOO
					,enRAND_OBS_INDEX.OBS_LINE
					,enRAND_OBS_INDEX.OBS_LEAN_BAMBOO };

			rand_index = Random.Range ( 0, 100 ) % ( rand_set.Length - 1 );
			_obs_index = rand_set [rand_index];
			
		} else if ( _obs_index == enRAND_OBS_INDEX.OBS_OBSTACLE ) {
			rand_set = new enRAND_OBS_INDEX[] { 
					enRAND_OBS_INDEX.OBS_BROKEN
					,enRAND_OBS_INDEX.OBS_HALF_BROKEN_LEFT
					,enRAND_OBS_INDEX.OBS_HALF_BROKEN_RIGHT
					,enRAND_OBS_INDEX.OBS_VINE
					,enRAND_OBS_INDEX.OBS_PILE_BAMBOO
					,enRAND_OBS_INDEX.OBS_PILE_WOOD
					,enRAND_OBS_INDEX.OBS_THEME1_GATE
					,enRAND_OBS_INDEX.OBS_LYING_BAMBOO
					,enRAND_OBS_INDEX.OBS_LINE
					,enRAND_OBS_INDEX.OBS_LEAN_BAMBOO };
			
			rand_index = Random.Range ( 0, 100 ) % ( rand_set.Length - 1 );
			_obs_index = rand_set [rand_index];

		} else if ( _obs_index == enRAND_OBS_INDEX.OBS_HIT ) {
			rand_set = new enRAND_OBS_INDEX[] { 
					enRAND_OBS_INDEX.OBS_HIT_JAR_BLUE
					,enRAND_OBS_INDEX.OBS_HIT_JAR_RED
					,enRAND_OBS_INDEX.OBS_HIT_ENEMY1
					,enRAND_OBS_INDEX.OBS_HIT_ENEMY2
					,enRAND_OBS_INDEX.OBS_HIT_ENEMY3
					,enRAND_OBS_INDEX.OBS_HIT_ENEMY4
					,enRAND_OBS_INDEX.OBS_HIT_ENEMY5 };
			rand_index = Random.Range ( 0, 100 ) % ( rand_set.Length - 1 );
			_obs_index = rand_set [rand_index];
		}
		
		
		// Values without a case leave gen_cell null. Floor obstacles use the obstacle-type
		// overload, and the others get a forward cell followed by SetObstacle with the position
		// flag.
		switch ( _obs_index ) {
			case enRAND_OBS_INDEX.NONE:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				break;
			case enRAND_OBS_INDEX.OBS_ALL_RAND:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle_RandObs(isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_BROKEN:
				gen_cell = generateNewCell(enOBSTACLE_TYPE.OBS_BROKEN, isRandObsPos, _cell_prev, _theme, _dir_seed);
				break;
			// The vine on a broken cell is placed with a random position whatever isRandObsPos
			// says.
			case enRAND_OBS_INDEX.OBS_BROKEN_VINE:
				gen_cell = generateNewCell(enOBSTACLE_TYPE.OBS_BROKEN, isRandObsPos, _cell_prev, _theme, _dir_seed);
				if ( Random.Range (0, 100) % 2 == 0) {
					gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_VINE_LEFT, true);
				} else {
					gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_VINE_RIGHT, true);
				}
				break;
			case enRAND_OBS_INDEX.OBS_HALF_BROKEN_LEFT:
				gen_cell = generateNewCell(enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT, isRandObsPos, _cell_prev, _theme, _dir_seed);
				break;
			case enRAND_OBS_INDEX.OBS_HALF_BROKEN_RIGHT:
				gen_cell = generateNewCell(enOBSTACLE_TYPE.OBS_HALF_BROKEN_RIGHT, isRandObsPos, _cell_prev, _theme, _dir_seed);
				break;
			// Jump obstacles split 50/50 between a broken floor and a forward cell with a pile,
			// and the pile is again 50/50 bamboo or wood.
			case enRAND_OBS_INDEX.OBS_JUMP:
				if ( Random.Range ( 0, 100 ) % 2 == 0 ) {
					gen_cell = generateNewCell(enOBSTACLE_TYPE.OBS_BROKEN, isRandObsPos, _cell_prev, _theme, _dir_seed);
				} else {
					gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
					if ( Random.Range ( 0, 100 ) % 2 == 0 ) {
						gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_PILE_BAMBOO, isRandObsPos);
					} else {
						gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_PILE_WOOD, isRandObsPos);
					}
				}
				break;
			case enRAND_OBS_INDEX.OBS_LEAN_BAMBOO:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_LEAN_BAMBOO, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_LINE:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_LINE, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_LYING_BAMBOO:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_LYING_BAMBOO, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_THEME1_GATE:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_THEME1_GATE, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_PILE_BAMBOO:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_PILE_BAMBOO, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_PILE_WOOD:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_PILE_WOOD, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_VINE:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				if ( Random.Range (0, 100) % 2 == 0) {
					gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_VINE_LEFT, isRandObsPos);
				} else {
					gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_VINE_RIGHT, isRandObsPos);
				}
				break;
			case enRAND_OBS_INDEX.OBS_HIT_JAR_BLUE:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_JAR_BLUE, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_HIT_JAR_RED:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_JAR_RED, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_HIT_ENEMY1:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_ENEMY1, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_HIT_ENEMY2:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_ENEMY2, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_HIT_ENEMY3:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_ENEMY3, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_HIT_ENEMY4:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_ENEMY4, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_HIT_ENEMY5:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_HIT_ENEMY5, isRandObsPos);
				break;
			case enRAND_OBS_INDEX.OBS_CART:
				gen_cell = generateNewCell(_cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
				gen_cell.SetObstacle(enOBSTACLE_TYPE.OBS_CART, isRandObsPos);
				break;
		}

		return gen_cell;
	}

	/// <summary>
	/// Builds a random run of MaxCellPerOneSet cells from LevelManager patterns, with items placed.
	/// </summary>
	protected MapCell generateMapPiece_Rand(enMC_THEME_TYPE _theme, MapCell cell_prev, enMC_DIR _dir_seed, bool bDirChange) {

		MapPattern[] mpArray = getRandomObsCount(MaxCellPerOneSet);
		bool isItem = true;

		MapCell gen_cell = generateMapPiece(_theme, cell_prev, _dir_seed, bDirChange, mpArray, isItem);

		return gen_cell;
	}

	protected MapCell generateMapPiece_Init(enMC_THEME_TYPE _theme, MapCell cell_prev, enMC_DIR _dir_seed, bool bDirChange) 
	{

		// Ten obstacle-free cells; the last seven carry point items.
		MapPattern[] mpArray = new MapPattern[] { new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
												  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.POINT),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.POINT),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.POINT),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.POINT),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.POINT),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.POINT),
                                              	  new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.POINT),
                                              	  };


		List<MapCell> list_mc = new List<MapCell>();
		MapCell gen_cell = null;
		// The array always has 10 entries, so this branch runs; the first two cells use fixed
		// obstacle positions, and each new cell chains from the previous one.
		if ( mpArray.Length > 1 ) {
			for ( int i = 0; i < 10; i++ ) {
				if ( i <= 1 ) {
					gen_cell = getRandomObstacle(_theme, cell_prev, _dir_seed, mpArray[i].obsIndex, false);
				} else {
					gen_cell = getRandomObstacle(_theme, cell_prev, _dir_seed, mpArray[i].obsIndex, true);
				}
				list_mc.Add(gen_cell);
				cell_prev = gen_cell;
			}
		} else {
			gen_cell = generateNewCell( cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
			list_mc.Add(gen_cell);
			cell_prev = gen_cell;
		}

		// POINT entries get a point item whether or not an ItemManager exists; any other non-NONE
		// type gets that special item.
		for ( int i = 0; i < 10; i++ ) {
			if ( mpArray[i].itemType == enITEM_TYPE.POINT ) {
				if ( ItemManager.shared != null ) {
					ItemGenerator.GeneratePointItem(list_mc[i]);
				} else {
					ItemGenerator.GeneratePointItem(list_mc[i]);
				}
			} else if ( mpArray[i].itemType != enITEM_TYPE.NONE ) {
				ItemGenerator.GenerateSpecialItem(list_mc[i], mpArray[i].itemType);
			}
		}
		
		foreach ( MapCell i in list_mc ) {
			m_cells.Add(i);
		}

		// Returns the last cell so the caller can register it as the open end.
		if ( list_mc.Count > 0 ) {
			return list_mc[list_mc.Count - 1];
		}

		return null;
	}

	/// <summary>
	/// Five forward GREAT_WALL cells heading north, the first with no predecessor; returns the
	/// last.
	/// </summary>
	protected MapCell generateMapPiece_Tutorial() {

		MapCell final_mc = null;
		for ( int i = 0; i < 5; i++ ) {
			final_mc = generateNewCell(final_mc, enMC_THEME_TYPE.GREAT_WALL, 
			                                     enMC_DIR.NORTH, enMC_SHAPE_TYPE.FORWARD);
			m_cells.Add(final_mc);
		}

		return final_mc;
	}

	/// <summary>
	/// Fixed six-entry pattern of plain, four half-broken-left, then plain; the 1..6 clamp on
	/// MaxCellPerOneSet keeps the index inside it.
	/// </summary>
	protected MapCell generateMapPiece_Test(enMC_THEME_TYPE _theme, MapCell cell_prev, enMC_DIR _dir_seed, bool bDirChange) 
	{
		MapPattern[] mpArray = new MapPattern[] {   new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
													
													new MapPattern( enRAND_OBS_INDEX.OBS_HALF_BROKEN_LEFT, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
													new MapPattern( enRAND_OBS_INDEX.OBS_HALF_BROKEN_LEFT, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
													new MapPattern( enRAND_OBS_INDEX.OBS_HALF_BROKEN_LEFT, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
													new MapPattern( enRAND_OBS_INDEX.OBS_HALF_BROKEN_LEFT, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE),
													

													new MapPattern( enRAND_OBS_INDEX.NONE, enITEM_POS_DIR.NONE, enITEM_TYPE.NONE)
	                                              	 };


		List<MapCell> list_mc = new List<MapCell>();
		MapCell gen_cell = null;
		if ( MaxCellPerOneSet > 1 ) {
			for ( int i = 0; i < MaxCellPerOneSet; i++ ) {
				if ( i <= 1 ) {
					gen_cell = getRandomObstacle(_theme, cell_prev, _dir_seed, mpArray[i].obsIndex, false);
				} 
				else 
				{
					gen_cell = getRandomObstacle(_theme, cell_prev, _dir_seed, mpArray[i].obsIndex, true);
				}
				list_mc.Add(gen_cell);
				cell_prev = gen_cell;

				ItemGenerator.GeneratePointItem(gen_cell);
			}
		} else {
			gen_cell = generateNewCell( cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
			list_mc.Add(gen_cell);
			cell_prev = gen_cell;
		}

		for ( int i = 0; i < list_mc.Count; i++) {
			ItemGenerator.GeneratePointItem(list_mc[i]);
		}
		
		
		return gen_cell;
	}

	/// <summary>
	/// Builds a straight run of MaxCellPerOneSet cells along _dir_seed from _pattern, which must
	/// hold at least that many entries; adds them to m_cells and returns the last, and with a limit
	/// of 1 makes one plain forward cell.
	/// </summary>
	protected MapCell generateMapPiece(enMC_THEME_TYPE _theme, MapCell cell_prev, enMC_DIR _dir_seed, bool bDirChange, MapPattern[] _pattern, bool _isItem 
	            ) {
		List<MapCell> list_mc = new List<MapCell>();
		MapCell gen_cell = null;
		if ( MaxCellPerOneSet > 1 ) {
			for ( int i = 0; i < MaxCellPerOneSet; i++ ) {
				if ( i <= 1 ) {
					gen_cell = getRandomObstacle(_theme, cell_prev, _dir_seed, _pattern[i].obsIndex, false);
				} else {
					gen_cell = getRandomObstacle(_theme, cell_prev, _dir_seed, _pattern[i].obsIndex, true);
				}
				list_mc.Add(gen_cell);
				cell_prev = gen_cell;
			}
		} else {
			gen_cell = generateNewCell( cell_prev, _theme, _dir_seed, enMC_SHAPE_TYPE.FORWARD);
			list_mc.Add(gen_cell);
			cell_prev = gen_cell;
		}

		if ( _isItem ) {
			// Item slots come from the first and second halves: with 6 cells, index1 = Range(0,2)
			// gives 0 or 1, and index2 = Range(3,5) gives 3 or 4.
			int index1 = Random.Range(0, (int) ((list_mc.Count - 1) * 0.5f ) );
			int index2 = Random.Range((int) (((list_mc.Count - 1) * 0.5f) + 1), list_mc.Count - 1 );
			// A special item replaces both point items when ItemManager allows one.
			if ( ItemManager.shared != null ) {
				if ( ItemManager.shared.EnableGen() ) {
					ItemGenerator.GenerateSpecialItem(list_mc[index1]);
				} else {
					ItemGenerator.GeneratePointItem(list_mc[index1]);
					ItemGenerator.GeneratePointItem(list_mc[index2]);
				}
			} else {
				ItemGenerator.GeneratePointItem(list_mc[index1]);
				ItemGenerator.GeneratePointItem(list_mc[index2]);
			}
		} 


		
		foreach ( MapCell i in list_mc ) {
			m_cells.Add( i );
		}

		if ( list_mc.Count > 0 ) {
			return list_mc[list_mc.Count - 1];
		}

		return null;
	}

	/// <summary>
	/// Like generateNewCell, but when the predecessor's theme differs it uses the two-theme
	/// constructor, passing the old and new themes.
	/// </summary>
	protected MapCell generateNewCell_ThemeChange(MapCell _prev_cell, enMC_THEME_TYPE theme_type, enMC_DIR map_dir, enMC_SHAPE_TYPE shape_type) {
		MapCell mc = null;
		
		if ( _prev_cell != null ) {
			if ( _prev_cell.m_MapTheme != theme_type ) {
				mc = new MapCell(_prev_cell.m_MapTheme, theme_type, shape_type, map_dir);
			} else {
				mc = new MapCell(theme_type, shape_type, map_dir);
			}
		} else {
			mc = new MapCell(theme_type, shape_type, map_dir);
		}

		// The predecessor and link are set before SetPositionByPrevCell and SetCellRotate run; a
		// null predecessor leaves the cell unlinked.
		mc.Gen_version = 1;

		mc.m_PrevMapCell = _prev_cell;

		if ( _prev_cell != null ) {
			MapCell.LinkNextMapCell(_prev_cell, mc);
		}

		mc.SetPositionByPrevCell();
		mc.SetCellRotate();

		return mc;
	}

	/// <summary>
	/// Plain cell of the given shape, linked after _prev_cell when there is one.
	/// </summary>
	protected MapCell generateNewCell(MapCell _prev_cell, enMC_THEME_TYPE theme_type, enMC_DIR map_dir, enMC_SHAPE_TYPE shape_type) {
		MapCell mc = new MapCell(theme_type, shape_type, map_dir);
		mc.Gen_version = 1;

		mc.m_PrevMapCell = _prev_cell;

		if ( _prev_cell != null ) {
			MapCell.LinkNextMapCell(_prev_cell, mc);
		}

		mc.SetPositionByPrevCell();
		mc.SetCellRotate();

		return mc;
	}

	/// <summary>
	/// Cell built through the MapCell constructor that takes an obstacle type; it is linked,
	/// positioned and rotated the same way as the plain cell.
	/// </summary>
	protected MapCell generateNewCell(enOBSTACLE_TYPE _obs_type, bool _is_random, MapCell _prev_cell, enMC_THEME_TYPE theme_type, enMC_DIR map_dir) 
	{
		MapCell mc = new MapCell(theme_type, _obs_type, map_dir);
		mc.Gen_version = 1;

		mc.m_PrevMapCell = _prev_cell;

		if ( _prev_cell != null ) {
			MapCell.LinkNextMapCell(_prev_cell, mc);
		}

		mc.SetPositionByPrevCell();
		mc.SetCellRotate();
	
		return mc;
	}
}
