/*
 * Holds six hand-written tables of MapPattern rows, reached as LevelPatternList[level][cell
 * group][pattern][entry], and hands callers a randomly chosen row through GetMapPattern. Awake
 * publishes the instance in the static shared field and fills LevelPatternList. Start may swap the
 * speed and distance tables for arrays from SystemConfigPanel, then calls Reset, which puts the
 * first speed on RunningManager and leaves Level at 1. Each frame, Update compares
 * RunningManager's TotalDist with the next threshold; crossing one raises Level and speed, and a
 * higher Level moves GetMapPattern to a later table. Separately, Update sets MapGenerator's
 * ThemeChangeTrigger every m_distance_interval units of distance whenever no tutorial is needed.
 * GetTutorialMapPattern returns a fixed row for a tutorial step.
 */
using UnityEngine;


/// <summary>
/// Unity calls Awake, then Start before the first Update, and this class depends on that order.
/// LevelPatternList exists only after Awake. Level, the first running speed and the first theme
/// threshold are set only once Start has called Reset. Other scripts reach the instance through the
/// static shared field rather than through a serialized reference.
/// </summary>
public class LevelManager : MonoBehaviour {
	/// <summary>
	/// Static handle to the live instance, assigned in Awake. If several LevelManager objects are
	/// active, the one whose Awake runs last is kept. Until some Awake has run it holds its initial
	/// null. Code in another object's Awake may run first, so it cannot count on the handle being
	/// set.
	/// </summary>
	public static LevelManager shared = null;

	/// <summary>
	/// Index of the next difficulty step to check. Reset uses entry 0 for the starting speed and
	/// leaves Level at 1. Update then compares TotalDist with LevelTargetRunningDist[Level],
	/// applies LevelRunningSpeed[Level] and adds one. With the default tables Level runs 1, 2 … 6
	/// and stops. GetMapPattern clamps Level to 0..MaxLevel-1, so from Level 5 onward it keeps
	/// using table slot 5.
	/// </summary>
	[HideInInspector] public int Level = 0;

	/// <summary>
	/// Jagged table of four levels: [level slot][cell group][pattern][entry]. Awake points the six
	/// level slots at the protected tables below. GetMapPattern picks the slot from Level, the
	/// group from its CellLength argument and a random pattern inside that group. The inner
	/// MapPattern[] rows are the same array objects the protected fields hold, so a change made
	/// through either path shows up in both.
	/// </summary>
	public MapPattern[][][][] LevelPatternList;

	/// <summary>
	/// Running speed per step, indexed by Level. Reset applies entry 0. Update applies entry k when
	/// TotalDist first exceeds LevelTargetRunningDist[k]. Trace with the defaults: Reset sets 14.0;
	/// passing 500 applies 14.0 again; passing 1000 applies 15.0 and, one frame later, 16.5;
	/// passing 1500 applies 17.5; passing 2000 applies 18.5. Start may swap in a config array, but
	/// only one with at least 7 entries.
	/// </summary>
	[HideInInspector] public float[] LevelRunningSpeed = new float[] { 14.0f, 14.0f, 15.0f, 16.5f, 17.5f, 18.5f, 19.5f };
	/// <summary>
	/// The thresholds are absolute TotalDist values compared with &gt;, not distances since the
	/// last step. Update reads them from index 1 upward, because Reset leaves Level at 1. Update
	/// takes only one step per frame, so equal neighbours such as the two 1000 entries move Level
	/// from 2 to 3 and then 3 to 4 on consecutive frames. Start may replace this table with a
	/// config array of at least 6 entries.
	/// </summary>
	[HideInInspector] public float[] LevelTargetRunningDist = new float[] { 500.0f, 500.0f, 1000.0f, 1000.0f, 1500.0f, 2000.0f }; // ※テーブル設定して難易度上げていく

	/*==============================================*/
	// 特定距離を超えたとき背景を切り替える用
	protected int MaxLevel = 6;

	/// <summary>
	/// Spacing between background theme triggers. Reset copies it into m_next_target_dist as the
	/// first threshold, and Update adds it again after each trigger. With 1000, triggers fire once
	/// TotalDist exceeds 1000, 2000, 3000 and so on. A value of 0 or less would let the threshold
	/// trail TotalDist, so a trigger would fire on every frame.
	/// </summary>
	protected float m_distance_interval = 1000.0f;
	protected float m_theme_change_timer;

	/// <summary>
	/// Next TotalDist value that must be exceeded before ThemeChangeTrigger is raised. Reset
	/// overwrites the 1000 initializer with m_distance_interval, and Update advances it by that
	/// interval after each trigger. It stays put while TutorialManager reports a tutorial is
	/// needed.
	/// </summary>
	protected float m_next_target_dist = 1000.0f;

	/*============================================*/
	// pattern_list // nest0: Pattern Group, nest1: Cell, nest2: Pattern[CellLength]

	protected MapPattern[][][] pattern_level_beginner_0 = new MapPattern[][][] {
		//****************
		// 1 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		//****************
		// 2 Cell Pattern
		new MapPattern[][] { 
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 2 pattern 
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.LEFT,	enITEM_TYPE.POINT ), 
			},//----
			//---- 3 pattern 
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.RIGHT,	enITEM_TYPE.POINT ), 
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.LEFT,	enITEM_TYPE.POINT ), 
			},//----
			//---- 5 pattern 
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.RIGHT,	enITEM_TYPE.POINT ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.CENTER,	enITEM_TYPE.POINT ), 
			},//----
		},
		// 3 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
		},
		// 4 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
		},
		// 5 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
		},
		// 6 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
		},
		// 7 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
	};


	/// <summary>
	/// Table for LevelPatternList[1], the slot GetMapPattern uses right after Reset sets Level to
	/// 1. It keeps the beginner_0 layout but adds OBS_HIT entries and more patterns, giving groups
	/// of 1, 8, 5, 7, 7, 5 and 5 rows. As in every table here, group 0 holds one single-entry row
	/// and group g (g ≥ 1) holds rows of g entries, one fewer than its "N Cell" label. Items with a
	/// LEFT, RIGHT or CENTER position appear only in group 1.
	/// </summary>
	protected MapPattern[][][] pattern_level_beginner_1 = new MapPattern[][][] {
		//****************
		// 1 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		//****************
		// 2 Cell Pattern
		new MapPattern[][] { 
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 2 pattern 
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.LEFT,	enITEM_TYPE.POINT ), 
			},//----
			//---- 3 pattern 
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.RIGHT,	enITEM_TYPE.POINT ), 
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.LEFT,	enITEM_TYPE.POINT ), 
			},//----
			//---- 5 pattern 
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.RIGHT,	enITEM_TYPE.POINT ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.CENTER,	enITEM_TYPE.POINT ), 
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		// 3 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 4 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 5 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 6 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 7 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
	};

	
	/// <summary>
	/// Table for LevelPatternList[2], in use once Level reaches 2, that is after TotalDist first
	/// exceeds distance entry 1 (500 by default). Beside OBS_HIT it brings in OBS_BROKEN,
	/// OBS_ALL_RAND, OBS_SLIDING and OBS_VINE. Its items are POINT with no position direction.
	/// Groups hold 1, 6, 5, 6, 10, 10 and 15 rows. For CellLength 6, Random.Range(0,100) % 15 gives
	/// rows 0..9 seven chances in 100 and rows 10..14 six.
	/// </summary>
	protected MapPattern[][][] pattern_level_novice_0 = new MapPattern[][][] {
		//****************
		// 1 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		//****************
		// 2 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 3 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 4 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 5 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
		},
		// 6 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 7 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 11 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 12 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 13 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 14 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 15 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
	};


	// Level 0(初回) ============================================
	protected MapPattern[][][] pattern_level0 = new MapPattern[][][] {
		//****************
		// 1 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		//****************
		// 2 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 3 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 4 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.POINT ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 5 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 6 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		// 7 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 11 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 12 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 13 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 14 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 15 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 16 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 17 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
	};


	// Level 1 - =============================================
	protected MapPattern[][][] pattern_level1 = new MapPattern[][][] {
		//****************
		// 1 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		//****************
		// 2 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		//****************
		// 3 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 4 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 5 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 11 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 12 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 6 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_OBSTACLE,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 11 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 12 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 7 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_LYING_BAMBOO,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
	};
	

	//******************************************************
	// Level 2 -
	protected MapPattern[][][] pattern_level2 = new MapPattern[][][] {
		//****************
		// 1 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
		},
		//****************
		// 2 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 3 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 4 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 5 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 11 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 12 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 13 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 6 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_LINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 11 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 12 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 13 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 14 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 15 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
		//****************
		// 7 Cell Pattern
		new MapPattern[][] {
			//---- 1 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 2 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 3 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 4 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_VINE,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 5 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 6 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 7 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_ALL_RAND,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_SLIDING,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 8 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_LYING_BAMBOO,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 9 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_LYING_BAMBOO,	enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 10 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_JUMP,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 11 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 12 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 13 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
			//---- 14 pattern
			new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_HIT,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.OBS_BROKEN,		enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			},//----
		},
	};

	//******************************************************
	

	//------------------------------------------------------------

	void Awake() {
		// Assigned before anything else in the class, so the handle exists before any Start runs,
		// including this object's own Start, which calls Reset.
		shared = this;

		// Sized by MaxLevel (6), so the valid slots are 0..5, and the six assignments below fill
		// all of them. Adding a table needs both a larger MaxLevel and an assignment here.
		// GetMapPattern clamps Level to MaxLevel-1, and a slot left unassigned would hold null.
		LevelPatternList = new MapPattern[MaxLevel][][][];
		// Slot 0 is read only while Level is 0. That holds from the field initializer until Start
		// calls Reset, and Reset itself increments straight past 0, so only GetMapPattern calls
		// made between Awake and Start get this table unless other code sets Level. Its rows hold
		// no obstacles, only POINT items, in groups of 1, 6, 3, 3, 4, 4 and 4 rows.
		LevelPatternList[0] = pattern_level_beginner_0;
		// Slot 1 is the table GetMapPattern uses from Reset until TotalDist first passes
		// LevelTargetRunningDist[1].
		LevelPatternList[1] = pattern_level_beginner_1;
		// Slot 2 takes over once Level reaches 2 and stays in use until the next distance
		// threshold is passed.
		LevelPatternList[2] = pattern_level_novice_0;

		// Slot 3 holds pattern_level0. It uses the same obstacle kinds as novice_0, and its groups
		// hold 1, 6, 5, 7, 10, 10 and 17 rows; its single POINT item sits in group 3. For
		// CellLength 6, 100 % 17 leaves 15, so rows 0..14 have 6 chances in 100 and rows 15 and 16
		// have 5.
		LevelPatternList[3] = pattern_level0;
		// Slot 4 holds pattern_level1, the first table with OBS_OBSTACLE, OBS_JUMP, OBS_LINE and
		// OBS_LYING_BAMBOO. It places no items, and its groups hold 1, 2, 3, 6, 12, 12 and 9 rows.
		// For CellLength 1, the draw is an empty entry or a single OBS_OBSTACLE, 50 chances in 100
		// each.
		LevelPatternList[4] = pattern_level1;
		// Slot 5 holds pattern_level2, the last slot. Any Level of 5 or more ends up here through
		// the clamp in GetMapPattern, which with the default tables covers Levels 5 and 6. Its
		// groups hold 1, 3, 4, 10, 13, 15 and 14 rows, and no entry carries an item.
		LevelPatternList[5] = pattern_level2;
	}


	// Use this for initialization
	void Start () {
		// CSVデータがあれば難易度テーブル置き換え
		if (SystemConfigPanel.shared != null) {
			// A config array replaces the built-in one only if it is at least as long. With the 7
			// default speeds, a config array of 5 speeds is ignored and the defaults stay. Longer
			// arrays are accepted, and Update then keeps stepping for as long as both tables still
			// have an entry at index Level.
			if (SystemConfigPanel.shared.SPEED_LevelRunningSpeed.Length >= LevelRunningSpeed.Length) {
				// Plain array assignment, so this manager and SystemConfigPanel now share the same
				// array object; a later change to one is seen by the other.
				LevelRunningSpeed = SystemConfigPanel.shared.SPEED_LevelRunningSpeed;
			}
			// Same rule for distances, with a minimum of 6 entries. The two checks are
			// independent, so one table can come from config while the other keeps its defaults.
			// Either way, the shorter of the two decides how far Update can raise Level.
			if (SystemConfigPanel.shared.TARGET_LevelRunningDist.Length >= LevelTargetRunningDist.Length) {
				// From here on, Update compares TotalDist with the config thresholds starting at
				// index 1.
				LevelTargetRunningDist = SystemConfigPanel.shared.TARGET_LevelRunningDist;
			}
		}

		// Reset runs after the swap, so the starting speed comes from whichever LevelRunningSpeed
		// is now in place. Reset dereferences RunningManager.shared without a check, so that
		// handle must already be set when this Start runs.
		Reset();
	}
	

	/// <summary>
	/// Returns one row of MapPattern entries for the current level. CellLength selects the group;
	/// 0..6 are valid in every table, groups 0 and 1 give one-entry rows and group g ≥ 1 gives g
	/// entries. A value outside 0..6 throws IndexOutOfRangeException. LevelPatternList is null
	/// until Awake has run, so this must not be called earlier.
	/// </summary>
	public MapPattern[] GetMapPattern(int CellLength) {
		// Level reaches 6 with the default distance table and may be set to anything by other
		// code. Clamping to 0..5 keeps the slot index in range and reuses slot 5 for every higher
		// Level.
		int level = Mathf.Clamp(Level, 0, MaxLevel-1);

		// Example: Level 4 selects slot 4, pattern_level1.
		MapPattern[][][] MapPatterns = LevelPatternList[level];
		// Row count of the chosen group. Every group in the shown tables has at least one row, so
		// the modulo below never divides by zero. Continuing the example, CellLength 4 selects
		// pattern_level1's group of 12 rows.
		int max = MapPatterns[CellLength].Length;
		// Random.Range with int arguments returns 0..99 (upper bound excluded), and the modulo
		// folds those 100 outcomes onto max rows. Example: a roll of 57 gives 57 % 12 = 9, the
		// tenth row. With 12 rows, rows 0..3 get 9 chances in 100 and rows 4..11 get 8. A group of
		// more than 100 rows could never yield rows past index 99.
		int index = Random.Range(0, 100 ) % max;
		// Returns the table's own row, not a copy, so a caller that writes into it changes the
		// pattern for every later draw.
		return MapPatterns[CellLength][index];
	}


	//-------------------------------------
	// Tutorial
	public MapPattern[] GetTutorialMapPattern(enTUTORIAL_STEP _tuto_step) {
		// Stays null for any step without a case below, so callers must handle a null result for
		// every step other than NONE.
		MapPattern[] pattern = null;
		// Only one step is handled; adding tutorial layouts means adding cases that assign
		// pattern.
		switch(_tuto_step) {
		// Step NONE gets nine entries with no obstacle or item, longer than any row in the level
		// tables, which top out at 6 entries.
		case enTUTORIAL_STEP.NONE:
			// A new array is built on every call, so unlike GetMapPattern the result shares
			// nothing with stored tables.
			pattern = new MapPattern[] {
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ), 
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
				new MapPattern( enRAND_OBS_INDEX.NONE,			enITEM_POS_DIR.NONE,	enITEM_TYPE.NONE ),
			};
			// Leaves the switch with the nine-entry row in pattern.
			break;
		// Every other step value lands here and returns null.
		default:
			break;
		}
		// Either the fresh NONE row or null; there is no fallback to a level table.
		return pattern;
	}

	//----------------------------------------------------

	public void Reset() {
		// Restarts the difficulty sequence. Start calls it once, and other code can also call it
		// because it is public. Level is first set to 0 so entry 0 supplies the starting speed.
		Level = 0;
		// The length guard keeps an empty speed table from throwing on entry 0; RunningManager's
		// speed is then left as it was.
		if (LevelRunningSpeed.Length > 0) {
			// Applies the starting speed, 14.0 with the defaults. RunningManager.shared must be
			// set when this runs.
			RunningManager.shared.RunningSpeed = LevelRunningSpeed[Level];
		}
		// Leaves Level at 1, so the first check in Update compares TotalDist with
		// LevelTargetRunningDist[1] and then applies LevelRunningSpeed[1]. Distance entry 0 is
		// therefore never read by Update, and GetMapPattern moves to slot 1.
		Level++;

		// Puts the first theme trigger back at TotalDist > m_distance_interval (1000). If
		// TotalDist is already past that when Reset runs, Update fires triggers on consecutive
		// frames until the threshold overtakes it.
		m_next_target_dist = m_distance_interval;
	}


	// Update is called once per frame
	void Update () {
		// The two ifs are nested without braces, so the length test runs only when
		// RunningManager.shared exists. Both tables must have an entry at index Level, so stepping
		// stops once Level equals the shorter length, 6 with the defaults, and the last applied
		// speed stays.
		if (RunningManager.shared != null)
		if (LevelRunningSpeed.Length > Level
		&& LevelTargetRunningDist.Length > Level) {
			// 速度データを進んだ距離に合わせて変更していく
			if (RunningManager.shared.TotalDist > LevelTargetRunningDist[Level]) {
				// Only one step per frame. Example with the defaults at Level 2: TotalDist 1001 >
				// 1000 applies 15.0 and moves to Level 3; on the next frame 1001 > 1000 again
				// applies 16.5 and moves to Level 4; after that Update waits for 1500.
				RunningManager.shared.RunningSpeed = LevelRunningSpeed[Level];
				// The new Level also changes what GetMapPattern returns; reaching Level 2, for
				// example, switches its draws from beginner_1 to novice_0.
				Level++;
			}
		}



		// テーマランダムをTRUEにして、背景を定期的に切り替える
		if (!TutorialManager.shared.IsNeedTutorial) {
			// TutorialManager.shared is read without a null check, so it must exist on every frame
			// this Update runs. While a tutorial is needed, the threshold does not move. If the
			// tutorial ends with TotalDist already past several thresholds, triggers fire on
			// consecutive frames until the threshold is ahead again.
			if (RunningManager.shared != null)
			if (RunningManager.shared.TotalDist > m_next_target_dist) {
				// Only sets the flag to true; nothing here clears it, so acting on it and
				// resetting it happen outside this class. MapGenerator.shared is not null-checked
				// and must exist once the distance passes the threshold.
				MapGenerator.shared.ThemeChangeTrigger = true;
				// Moving the threshold by a fixed step rather than setting it from TotalDist keeps
				// triggers on multiples of the interval. Example: threshold 2000 and TotalDist
				// 2350 trigger once and move the threshold to 3000. Had the threshold been 1000,
				// it would move to 2000 and trigger again on the next frame.
				m_next_target_dist += m_distance_interval;
			}
		}
	}
}
