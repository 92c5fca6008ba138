/*
 * Moves a pivot along a chain of linked map cells each frame and decides, at each cell it passes,
 * whether to go straight, turn or end the game. Awake pauses it, and Reset builds the map, places
 * the pivot on the first cell and unpauses, so Reset must run before any movement. Left and right
 * input, registered in Start, only records a wanted heading in m_next_dir; Update applies it
 * inside the next cell's turn window, notifies the camera, character and boar, and has
 * MapGenerator drop passed cells and build more.
 */
using UnityEngine;
using System.Collections.Generic;

public class RunningManager : MonoBehaviour {
	static public RunningManager shared = null;
		
	public GameObject		RunningPivot;
	public GameObject		Character;

	protected Bounds m_character_bound;
	protected float	m_cellHeight_at_Pivot;		// 중심축 기준의 높이
	protected float m_prev_runningPivot_height;	// 직전 프레임의 중심축 높이.
	[HideInInspector]
	public bool		Pause;
	
	protected float m_runningSpeed = 2.0f;
	/// <summary>
	/// While a temporary speed-up is active the setter only updates the backup, so a value set then
	/// takes effect when TemporarySpeedUpReturn restores it.
	/// </summary>
	public float RunningSpeed {
		get {
			return m_runningSpeed;
		}
		set {

			if( m_is_temp_speedUp == false )
				m_runningSpeed = value;

			m_backup_runningSpeed = value;
		}
	}
	
	protected float m_nextDirValidTime;			// 다음 방향 전환 가능 시간.
	protected enMC_DIR m_next_dir;			// 다음 이동 경로.
	protected enMC_DIR m_selected_dir;		// 갈림길에서 고른 방향
	
	protected float	m_total_dist;				// 달린 총 거리.
	public float TotalDist {
		get {
			return m_total_dist;
		}
		set {
			m_total_dist = value;
		}
	}
	
	/// <summary>
	/// Distance at which the next distance event is due; it starts at one interval and moves on by
	/// DistanceDisplayInterval each time the total passes it.
	/// </summary>
	protected float	m_occur_event_target_dist;
	[HideInInspector]
	public float DistanceDisplayInterval = 500.0f;
	
	protected MapCell m_current_cell;
	public MapCell CurrentCell
	{
		get {
			return m_current_cell;
		}
		set {
			m_current_cell = value;
		}
	}
	protected Transform m_tr_character;
	
	protected MapCell m_next_cell;
	protected MapCell m_prev_cell;
	
	protected bool m_is_dash = false;
	/// <summary>
	/// Speed restored after a dash or a temporary speed-up; DoDash and TemporarySpeedUp both write
	/// it, so starting one while the other runs replaces the value the first one saved.
	/// </summary>
	protected float m_backup_runningSpeed;
	
	protected bool m_is_temp_speedUp = false;
	/// <summary>
	/// 임시 속도업.
	/// </summary>
	public void TemporarySpeedUp( float _new_speed ) {
		m_is_temp_speedUp = true;
		m_backup_runningSpeed = m_runningSpeed;
		m_runningSpeed = _new_speed;
	}
	
	/// <summary>
	/// 임시 속도업 원상복귀.
	/// </summary>
	public void TemporarySpeedUpReturn() {
		
		m_is_temp_speedUp = false;
		// The flag is cleared first so the RunningSpeed setter writes the live speed rather than
		// only the backup.
		RunningSpeed = m_backup_runningSpeed;
	}
	
	protected float m_dash_speed = 0.0f;
	/// <summary>
	/// Only records the target; Update closes 70% of the remaining gap to it each frame and
	/// restores the backup once within 0.01.
	/// </summary>
	public void DoDash(float _speed) {
		
		m_is_dash = true;
		m_backup_runningSpeed = m_runningSpeed;
		m_dash_speed = _speed;
	}
		
	private void Awake()
	{
		shared	= this;
		// Nothing moves until Reset clears this.
		Pause	= true;
	}
	
	private void Start()
	{
		// Read in Start rather than Awake so the other managers have registered their shared
		// instances by then.
		if ( SystemConfigPanel.shared != null ) {
			DistanceDisplayInterval = SystemConfigPanel.shared.DISPLAY_DistanceInterval;
		}

		if ( InputManager.shared != null ) {
			// Each callback only stores a wanted heading; a NONE input clears it.
			InputManager.shared.FuncDirInput[enKEY_DIR.NONE].Add( new DirInput(setDirNone) );
			InputManager.shared.FuncDirInput[enKEY_DIR.RIGHT].Add( new DirInput(setDirEast) );
			InputManager.shared.FuncDirInput[enKEY_DIR.LEFT].Add( new DirInput(setDirWest) );	
		}
		

		m_occur_event_target_dist = DistanceDisplayInterval;
		
		if ( CharacterManager.shared != null ) {
			m_tr_character = CharacterManager.shared.CharacterCollider.transform;
		}
		
		if ( m_tr_character == null ) {
			Debug.LogWarning("ChacterCollider Transform is null!!");	
		}		
	}
	
	/// <summary>
	/// Order matters: the map must exist before CellFirst is read, and init_running needs
	/// CurrentCell set.
	/// </summary>
	public void Reset()
	{
		m_next_dir = enMC_DIR.NONE;
		Pause = false;
		
		MapGenerator.shared.GenerateMapInit();
		CurrentCell = MapGenerator.shared.CellFirst;
		
		init_running();
		
		m_cellHeight_at_Pivot = m_current_cell.Y_Height;
		
		m_total_dist = 0.0f;
		m_occur_event_target_dist = DistanceDisplayInterval;
	}
	
	protected void setDirNone() {
		m_next_dir = enMC_DIR.NONE;
	}
	
	/// <summary>
	/// Turns the heading a quarter turn clockwise relative to the current cell's direction, e.g.
	/// running NORTH gives EAST and running EAST gives SOUTH; any other direction leaves m_next_dir
	/// unchanged.
	/// </summary>
	protected void setDirEast()
	{
		if ( m_current_cell != null ) {
			if ( m_current_cell.m_MapDirection == enMC_DIR.NORTH ) {
				m_next_dir = enMC_DIR.EAST;
			} else if ( m_current_cell.m_MapDirection == enMC_DIR.SOUTH ) {
				m_next_dir = enMC_DIR.WEST;
			} else if ( m_current_cell.m_MapDirection == enMC_DIR.EAST ) {
				m_next_dir = enMC_DIR.SOUTH;
			} else if ( m_current_cell.m_MapDirection == enMC_DIR.WEST ) {
				m_next_dir = enMC_DIR.NORTH;
			}
		}
	}
	
	/// <summary>
	/// Counter-clockwise counterpart of setDirEast: NORTH gives WEST and WEST gives SOUTH.
	/// </summary>
	protected void setDirWest()
	{
		if ( m_current_cell != null ) {
			if ( m_current_cell.m_MapDirection == enMC_DIR.NORTH ) {
				m_next_dir = enMC_DIR.WEST;
			} else if ( m_current_cell.m_MapDirection == enMC_DIR.SOUTH ) {
				m_next_dir = enMC_DIR.EAST;
			} else if ( m_current_cell.m_MapDirection == enMC_DIR.EAST ) {
				m_next_dir = enMC_DIR.NORTH;
			} else if ( m_current_cell.m_MapDirection == enMC_DIR.WEST ) {
				m_next_dir = enMC_DIR.SOUTH;
			}
		}
	}
	
	protected void init_running()
	{
		if ( m_current_cell != null ) {
			// The pivot sits on the cell centre raised by the cell's height.
			RunningPivot.transform.position = m_current_cell.position + new Vector3( 0.0f
			                                                                        , m_current_cell.Y_Height
			                                                                        , 0.0f );
			
			// The next cell is the link in the cell's own direction, and that cell's direction
			// becomes the first heading handed to the character.
			m_next_cell = m_current_cell.m_CellLink[m_current_cell.m_MapDirection];
			if ( m_next_cell == null ) {
				Debug.LogWarning("Map Generate error!!");
			} else {
				m_next_dir = m_next_cell.m_MapDirection;
				CharacterManager.shared.SetNextDirection(m_next_dir);
			}
			
			if ( Character != null )
				Character.transform.localPosition = new Vector3( 0.0f, 0.0f, 0.0f );
		}
	}

	protected bool m_is_height_diff_jump_start;
	
	protected int m_jump_state;
	
	protected int m_update_count;
	
	protected float	m_height_diff_jump_start_dist;
	
	private void Update()
	{
		if ( Pause == true )
			return;
		
		if ( RunningPivot == null ) {
			return;
		}
		
		if ( m_current_cell != null ) {
			// 달려만 가~~~
			float cur_running_speed = RunningSpeed * Time.deltaTime;
			Vector3 cur_running_pivot_pos = new Vector3( RunningPivot.transform.position.x, 0.0f, RunningPivot.transform.position.z );
			// The step is speed times frame time along the flat current-to-next axis, e.g. speed 2
			// at 0.02 s moves 0.04 units.
			Vector3 new_pos = RunningPivot.transform.position + (cur_running_speed * (m_next_cell.flat_position - m_current_cell.flat_position).normalized);

			// 새로운 위치와 현재위치 체크
			Vector3 nor_c_pos = new_pos - m_current_cell.flat_position;
			Vector3 nor_n_pos = new_pos - m_next_cell.flat_position;
			
			// Dot of the directions from both cell centres to the new position: negative while
			// between the centres, positive once past the next centre. For level cells at z 0 and
			// 10, z 5 gives -1 and z 11 gives 1, so only the latter passes 0.3.
			float fDot = Vector3.Dot( nor_c_pos.normalized, nor_n_pos.normalized );
			
			if ( fDot > 0.3f ) {
				// Past the next centre: go straight if the next cell continues in the current
				// heading, and always at a T section.
				if ( m_next_cell.m_CellLink.ContainsKey( m_current_cell.m_MapDirection )
				    || m_current_cell.m_ShapeType == enMC_SHAPE_TYPE.T_SECTION ) {
					MapCell m_prev_cell = m_current_cell;
					m_current_cell = m_next_cell;
					// After the swap, the lookup uses the direction of the cell just entered.
					m_next_cell = m_next_cell.m_CellLink[m_current_cell.m_MapDirection];

					// Leaving a cell tagged with the tutorial's current step advances the
					// tutorial.
					if( TutorialManager.shared.IsNeedTutorial == true && m_prev_cell.OwnTutoStep == TutorialManager.shared.CurrentStep )
					{
						TutorialManager.shared.DoNextStep();
					}
					
					// The cell behind the pivot is handed back to MapGenerator.
					MapGenerator.shared.Remove( m_prev_cell );
					
					RunningPivot.transform.position = new_pos;
					
				} else {
					// No straight link: build a window along the current-to-next axis reaching
					// half the two cell lengths, scaled by InputReactSensitivity, on each side of
					// the current centre. With lengths 10 and 10, sensitivity 1.2 and the next
					// cell 10 ahead, the front edge lies 12 ahead, 2 units past the next centre.
					Vector3 nor1 = new_pos - (m_current_cell.position + (m_current_cell.position - m_next_cell.position).normalized * ((m_current_cell.Size.y * 0.5f + m_next_cell.Size.y *0.5f) * InputManager.shared.InputReactSensitivity));
					Vector3 nor2 = new_pos - (m_current_cell.position - (m_current_cell.position - m_next_cell.position).normalized * ((m_current_cell.Size.y * 0.5f + m_next_cell.Size.y *0.5f) * InputManager.shared.InputReactSensitivity));

					fDot = Vector3.Dot( nor1.normalized, nor2.normalized );
					
					// Outside that window, by the same dot test, the turn was missed and the game
					// ends unless AutoRun is on.
					if ( fDot > 0.3f 
					    && GamePlayManager.shared.AutoRun == false ) {
						GamePlayManager.shared.GameOver();
					} else {
						// AutoRun picks one of the next cell's links at random; Range(0,100) %
						// Count gives an index from 0 to Count-1.
						if ( GamePlayManager.shared.AutoRun == true ) {
							List<MapCell> cl = new List<MapCell>();

							foreach( MapCell cell in m_next_cell.m_CellLink.Values ) {
								cl.Add(cell);
							}

							if ( cl.Count != 0 ) {
								int rand_index = UnityEngine.Random.Range(0, 100) % cl.Count;
								m_next_dir = cl[rand_index].m_MapDirection;
							} else {
								Debug.LogWarning(" Error !!! CellLink Count = 0 ");
							}
						}

						if ( m_next_dir != enMC_DIR.NONE ) {
							// A turn happens only if the next cell links in the wanted heading;
							// otherwise the pivot keeps moving and can still turn on a later frame
							// inside the window.
							if ( m_next_cell.m_CellLink.ContainsKey( m_next_dir ) ) {
								MapCell m_current_cell_backup = m_current_cell;
								
								m_current_cell = m_next_cell;
								m_next_cell = m_next_cell.m_CellLink[m_next_dir];


								CameraManager.shared.SetNextDirection(m_next_dir);
								CharacterManager.shared.SetNextDirection(m_next_dir);
								WildBoarController.shared.SetNextDirection(m_next_dir);

								// Snaps x and z to the corner cell's centre while keeping the
								// pivot height.
								RunningPivot.transform.position = m_current_cell.position + new Vector3( 0.0f, new_pos.y, 0.0f );
								
								MapGenerator.shared.Remove( m_current_cell_backup );
								
								// 코너 부분 다시 가운데로 위치.
								if ( CharacterPosController.shared != null )
									CharacterPosController.shared.TurnCornerRePosition();
								
								if ( SoundManager.shared != null )
									SoundManager.shared.PlayTurnSound();

								// Remembered so a T section can drop the branch not taken.
								m_selected_dir = m_next_dir;
							} else {
								RunningPivot.transform.position = new_pos;
							}
						} else {
							RunningPivot.transform.position = new_pos;
						}
					}
				}
			} else {
				RunningPivot.transform.position = new_pos;
			}
			
			//-----------------------------------------------------------
			// 움직인 거리를 더해준다.
			if( TutorialManager.shared != null )
			{
				if( TutorialManager.shared.IsNeedTutorial == false )
				{
					// Distance counts only outside the tutorial, and the score is the distance
					// truncated, e.g. 123.9 gives 123.
					m_total_dist += cur_running_speed;
					if ( PointManager.shared != null ) {
						PointManager.shared.SetScore( (int)m_total_dist );
					}
				}
			}
			
			//-----------------------------------------------------------
			// 이벤트 발생 거리 갱신.
			if ( m_total_dist > m_occur_event_target_dist ) {
				// Moves by at most one interval per frame: with interval 500, a total of 501 moves
				// the target from 500 to 1000.
				m_occur_event_target_dist += DistanceDisplayInterval;
			}
			
			//-----------------------------------------------------------
			// 대쉬(돌진) 처리.
			if ( m_is_dash ) {
				// The 0.7 lerp works per frame, not per second: from 2 toward 10 the gap is 8 ×
				// 0.3^n, which falls under 0.01 after 6 frames, and then the saved speed returns.
				m_runningSpeed = Mathf.Lerp( m_runningSpeed, m_dash_speed, 0.7f );
				if ( Mathf.Abs( m_runningSpeed - m_dash_speed ) < 0.01f ) {
					m_runningSpeed = m_backup_runningSpeed;
					m_is_dash = false;
				}
			}

			//-----------------------------------------------------------
			// 맵 생성
			if ( m_current_cell.m_ShapeType == enMC_SHAPE_TYPE.T_SECTION ) {
				// At a T section the branch not taken is removed and the frame counter restarts.
				MapGenerator.shared.RemoveOtherWay( m_current_cell, m_selected_dir );
				m_update_count = 0;
			} else if( MapGenerator.shared.CheckNeedGenerate() ) {
				// 명령어 반복시 문제가 발생할 수 있다.
				if ( m_update_count % 4 == 0 ) {
					// While generation is needed it runs on every fourth frame at most, counted
					// from the last T section.
					MapGenerator.shared.Update_GenerateMap();
				}
			}

			++m_update_count;

		} else {
			Debug.Log( "RunningManager = m_current_cell is null" );
		}
	}
}
