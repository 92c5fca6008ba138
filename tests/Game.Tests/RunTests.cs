/*
 * Plays the InGame scene in one of two ways. Offline, it is loaded straight from a temp
 * PlayerPrefs file. Online, it is reached by logging in to the lobby against the local server and
 * starting with a clover. Pilot steps one frame and reads the map ahead of the runner, then sends
 * the gestures a player would. Drive repeats Pilot until a condition holds, and the done set and
 * tiltOff carry its state from frame to frame. Results are read from the managers' shared state
 * and, through Shown, from the digits drawn on the screen. Tests that need a lucky map retry on a
 * fresh run a bounded number of times.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RenbeTra.NetworkLib;
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The run ("InGame") as a player plays it: swipes, presses, tilts and taps, checked on the screen and in the game state.</summary>
public class RunTests
{
	static RunningManager Run { get { return RunningManager.shared; } }
	static PointManager Points { get { return PointManager.shared; } }
	static bool ResultShown { get { return Game.Screen.Contains("GUI_System_Result/Btn_click_retry"); } }
	static MyInfo Me { get { return GlobalData._GData.MyInfo; } }
	/// <summary>
	/// Held counts an item the account holds, and gives 0 when ItemList has no entry for it.
	/// </summary>
	static uint Held(uint item) { return GlobalData._GData.ItemList.ContainsKey(item) ? GlobalData._GData.ItemList[item].ItemValue : 0; }

	/// <summary>A PlayerPrefs file, with the tutorial marked done unless asked.</summary>
	static string Prefs(bool tutorialDone = true)
	{
		// The path is set before SetInt so the tutorial flag lands in this new file. Game.Start
		// later sets the same path again from its prefs argument.
		Engine.PrefsPath = Path.GetTempFileName();
		if (tutorialDone) PlayerPrefs.SetInt("m_is_tutorial_state", 1);
		return Engine.PrefsPath;
	}

	/// <summary>The run loaded on its own (no server: nothing is sent).</summary>
	static void Offline(string prefs = null)
	{
		Game.Start("InGame", prefs: prefs ?? Prefs());
		Engine.Step();
	}

	/// <summary>Login to the lobby as a store user (friend01: an account no other test spends from).</summary>
	static void Login(string tstoreUser = "friend01")
	{
		LoginToLobby(user: tstoreUser);
		PlayerPrefs.SetInt("m_is_tutorial_state", 1);
	}


	/// <summary>The lobby's start button (a clover, bought with rubies when short) into the run.</summary>
	static void Start()
	{
		uint clovers = Me.CloverNum;
		// With fewer than two clovers, the second clover-buy row is paid for. The server's reply
		// must then raise the count by five, so 1 becomes 6, before the start button is tapped.
		if (clovers < 2)
		{
			Tap("Btn_click_Clover_charge");
			Tap("main_clover_buy(Clone)#2");
			Tap("Btn_yes");
			Assert.True(Until(() => Me.CloverNum == clovers + 5));
			Game.Do("wait 1.5");
		}
		Game.Do("tap Btn_click_Start");
		Assert.True(Until(() => Engine.SceneName == "InGame" && Run != null));
		Engine.Step();
	}

	/// <summary>Pause ▸ Restart ▸ yes: a new run without a clover.</summary>
	static void Restart()
	{
		Game.Do("tap GUI_Btn_Pause");
		Game.Do("tap Btn_click_restart");
		Game.Do("tap Btn_yes");
	}

	/// <summary>A store row bought (rubies) or upgraded once when the account has none of it.</summary>
	static void Buy(string tab, string row, Func<bool> had, Func<bool> got)
	{
		// An account that already holds the row is left alone, so reruns against the same account
		// spend no more rubies. The got check waits for the server's reply.
		if (had()) return;
		Game.Do("tap Btn_click_Store");
		Game.Do("wait 1.1");
		Tap(tab);
		Tap(row);
		Tap("compRubyPriceBack");
		Tap("Btn_yes");
		Assert.True(Until(got));
		Tap("Btn_ok");
	}

	// ---- a careful player: turns at corners, jumps holes and low obstacles, slides under gates, kicks jars, tilts round half holes ----

	static readonly HashSet<object> done = new HashSet<object>();
	/// <summary>
	/// tiltOff is -1 while no tilt is held. Otherwise it is the TotalDist past which Pilot levels
	/// the tilt again. The done set holds every cell and obstacle already answered, so each gets
	/// one gesture even though Pilot runs every frame.
	/// </summary>
	static float tiltOff = -1;

	/// <summary>The cells on the runner's way, the current one first, with their distance ahead of the pivot.</summary>
	static List<KeyValuePair<MapCell, float>> Ahead(int count)
	{
		List<KeyValuePair<MapCell, float>> cells = new List<KeyValuePair<MapCell, float>>();
		enMC_DIR dir = CharacterManager.shared.CurrentDir;
		Vector3 fw = Util.GetBaseVectorByDirection(dir), p = Run.RunningPivot.transform.position;
		// The walk follows m_CellLink in the current direction only. It stops after count cells or
		// at a cell with no link that way. Each distance is the cell position projected on the
		// forward vector, and it goes negative once the cell is behind the pivot.
		for (MapCell c = Run.CurrentCell; c != null && cells.Count < count; c = c.m_CellLink.ContainsKey(dir) ? c.m_CellLink[dir] : null)
			cells.Add(new KeyValuePair<MapCell, float>(c, Vector3.Dot(c.position - p, fw)));
		return cells;
	}

	static float Dist(GameObject go) { return Vector3.Dot(go.transform.position - Run.RunningPivot.transform.position, Util.GetBaseVectorByDirection(CharacterManager.shared.CurrentDir)); }
	static bool Corner(MapCell c) { return c.m_ShapeType == enMC_SHAPE_TYPE.L_SECTION || c.m_ShapeType == enMC_SHAPE_TYPE.T_SECTION; }
	/// <summary>
	/// Only the corner's first linked direction is read. It means right when its number is the
	/// current direction's number mod 4 plus 1, so from 4 a link numbered 1 is right and from 2 a
	/// link numbered 3 is right. Any other number swipes left.
	/// </summary>
	static void Swipe(MapCell corner) { foreach (enMC_DIR to in corner.m_CellLink.Keys) { Game.Do((int)to == (int)CharacterManager.shared.CurrentDir % 4 + 1 ? "swipe right" : "swipe left"); return; } }

	static void Pilot()
	{
		// The frame runs first, so the gestures answer the positions after it. A paused run or a
		// runner with no current cell gets no gesture.
		Engine.Step();
		if (Run.Pause || Run.CurrentCell == null) return;
		if (tiltOff >= 0 && Run.TotalDist > tiltOff) { Game.Do("tilt 0"); tiltOff = -1; }
		foreach (var cell in Ahead(4))
		{
			MapCell c = cell.Key;
			float d = cell.Value;
			// The first corner ahead ends the scan even when it is still far off. Its single swipe
			// goes once the corner is within 8.
			if (c != Run.CurrentCell && Corner(c)) { if (d < 8 && done.Add(c)) Swipe(c); return; }
			if (c.m_ShapeType == enMC_SHAPE_TYPE.NONE && d > 0)
			{
				// A hole gets a jump within 2.8. Any other obstacle on a straight cell gets a tilt
				// within 25, held until 2 past it: at TotalDist 100 and d 20 the tilt is released
				// beyond 122.
				if (c.m_ObsType == enOBSTACLE_TYPE.OBS_BROKEN && d < 2.8f && done.Add(c)) Game.Do("swipe up");
				else if (c.m_ObsType != enOBSTACLE_TYPE.OBS_BROKEN && d < 25 && done.Add(c))
				{
					Game.Do(c.m_ObsType == enOBSTACLE_TYPE.OBS_HALF_BROKEN_LEFT ? "tilt 0.06" : "tilt -0.06");
					tiltOff = Run.TotalDist + d + 2;
				}
			}
			// A null from GetObs counts as no obstacles. Obstacles behind the pivot or needing no
			// action are skipped. Jars get a press within 2.5, sliding gates a swipe down within
			// 2.8, and the rest a jump within 2.8.
			foreach (ObstacleDB o in c.GetObs() ?? new ObstacleDB[0])
			{
				float at = Dist(o.obstacle);
				if (at < 0 || o.obsActiontype == enOBSTACLE_ACTION_TYPE.NONE) continue;
				if (o.obsActiontype == enOBSTACLE_ACTION_TYPE.HIT_JUMP) { if (at < 2.5f && done.Add(o)) Game.Do("press"); }
				else if (at < 2.8f && done.Add(o)) Game.Do(o.obsActiontype == enOBSTACLE_ACTION_TYPE.SLIDING ? "swipe down" : "swipe up");
			}
		}
	}

	/// <summary>Plays until the condition holds (game seconds); network replies get a little real time.</summary>
	static bool Drive(Func<bool> until, float seconds = 60)
	{
		// Frames are counted at 60 per game second, so the default 60 s is 3600 frames. Every 60th
		// frame, starting with the first, sleeps 1 ms of real time.
		for (int f = 0; f < seconds * 60; f++)
		{
			if (until()) return true;
			Pilot();
			if (f % 60 == 0) System.Threading.Thread.Sleep(1);
		}
		return until();
	}

	/// <summary>The number a digit group shows on the screen (the unused high digits are faded out).</summary>
	static int Shown(string group)
	{
		// From each screen line of the group that shows a [num_ sprite, the single character after
		// it is taken, in screen order. Lines showing [num_1 and then [num_2 give 12, and no such
		// line gives -1.
		string digits = string.Concat(Game.Screen.Split('\n').Where(l => l.Contains("/" + group) && l.Contains("[num_")).Select(l => l.Substring(l.IndexOf("[num_") + 5, 1)));
		return digits.Length == 0 ? -1 : int.Parse(digits);
	}

	[Fact]
	public void MapIsLaidAheadAndTheRunnerRunsAlongItFasterWithDistance()
	{
		Offline();
		Game.Do("wait 3");
		Assert.True(MapGenerator.shared.CellCount >= 8);
		Assert.Equal(enMC_THEME_TYPE.GREAT_WALL, MapGenerator.shared.CurrentTheme);
		Assert.InRange(Run.TotalDist, 40f, 44f);                                  // 14 m/s
		Assert.Equal(Points.Score, Shown("point"));
		Assert.True(MapResManager.shared.listItem_Using[enITEM_TYPE.POINT].Count > 0);   // coin rows on the first cells
		// The loop goes on while the drive failed or ended in a pause. Each failure while tries is
		// below 3 starts a fresh run, so at most four runs are tried.
		for (int tries = 0; !Drive(() => Run.TotalDist > 1040 || Run.Pause, 90) || Run.Pause; tries++) { Assert.True(tries < 3); Offline(); }
		Assert.Equal(16.5f, Run.RunningSpeed);
		Assert.True(Drive(() => MapGenerator.shared.CurrentTheme == enMC_THEME_TYPE.OFF_LOAD, 5));
		Assert.True(Points.NumPointItem > 0);
		Assert.Equal(Points.NumPointItem, Shown("ballCount"));
		Assert.Equal(Points.Score, Shown("point"));
	}

	[Fact]
	public void SwipeTurnsAtTheCornerAndAMissedTurnEndsTheRun()
	{
		Offline();
		// RunUntil only steps frames, without the pilot, so the swipe below is the only gesture.
		Assert.True(Game.RunUntil(() => Corner(Ahead(2)[1].Key) && Ahead(2)[1].Value < 7, 10));
		MapCell corner = Ahead(2)[1].Key;
		Swipe(corner);
		Assert.True(Game.RunUntil(() => CharacterManager.shared.CurrentDir != enMC_DIR.NORTH, 2));
		Assert.True(corner.m_CellLink.ContainsKey(CharacterManager.shared.CurrentDir));
		Game.Do("wait 0.3");
		Assert.False(Run.Pause);

		// A fresh run with no gestures at all runs straight into the first corner.
		Offline();
		Assert.True(Game.RunUntil(() => Run.Pause, 10));
		Assert.InRange(Run.TotalDist, 94f, 100f);                                   // the first corner, no swipe
		Assert.Contains("Master_Fail", Game.Screen);
		Game.Do("wait 1.2");
		Assert.True(ResultShown);
		Assert.Equal((int)Run.TotalDist, Shown("Result_Distance"));
		Assert.Equal(Points.Score, Shown("Result_Score"));
	}

	[Fact]
	public void JumpClearsAHoleAndRunningIntoOneEndsTheRun()
	{
		Func<MapCell, bool> isHole = c => c.m_ObsType == enOBSTACLE_TYPE.OBS_BROKEN;
		// This is true on a pause too, so Drive stops there. Otherwise it wants a hole 2.8 to 6
		// ahead with no hole among its linked cells. That range is past the pilot's jump distance,
		// so the jump is still to come.
		Func<bool> holeAhead = () => Run.Pause || Ahead(3).Any(c => isHole(c.Key) && c.Value > 2.8f && c.Value < 6 && !c.Key.m_CellLink.Values.Any(isHole));   // one jump clears it
		Offline();
		// Same retry pattern: up to six fresh runs.
		for (int tries = 0; !Drive(holeAhead) || Run.Pause; tries++) { Assert.True(tries < 5); Offline(); }
		MapCell hole = Ahead(3).First(c => c.Key.m_ObsType == enOBSTACLE_TYPE.OBS_BROKEN).Key;
		Drive(() => Ahead(3).All(c => c.Key != hole), 3);                          // the pilot jumps it
		Assert.False(Run.Pause);
		Assert.Equal(0, GamePlayManager.shared.WarnState());

		Assert.True(Drive(holeAhead) && !Run.Pause, "no second hole");
		// RunUntil steps without the pilot, so the runner goes into the second hole without a
		// jump.
		Assert.True(Game.RunUntil(() => Run.Pause, 2));                             // no jump this time
		Assert.Contains("Master_Fail", Game.Screen);
	}

	[Fact]
	public void PressKicksAJarForACombo_AMissBringsTheBoarsAndEveryTwentyHitsRaiseThePraise()
	{
		Offline();
		// A jar between 2.6 and 5 ahead is still beyond the pilot's 2.5 press distance, so Drive
		// stops before it is kicked.
		Func<ObstacleDB> jar = () => Ahead(3).SelectMany(c => c.Key.GetObs() ?? new ObstacleDB[0]).FirstOrDefault(o => o.obsActiontype == enOBSTACLE_ACTION_TYPE.HIT_JUMP && Dist(o.obstacle) > 2.6f && Dist(o.obstacle) < 5);
		Assert.True(Drive(() => jar() != null && GamePlayManager.shared.WarnState() == 0) && !Run.Pause);
		GameObject target = jar().obstacle;
		int combo = Points.GetComboCount();
		// RunUntil does no piloting, so the press below is the test's own.
		Assert.True(Game.RunUntil(() => Dist(target) < 2.4f, 2));
		Game.Do("press");
		Game.Do("wait 0.1");
		Assert.Equal(combo + 1, Points.GetComboCount());
		Assert.Equal(100f, target.transform.position.y);                          // knocked away
		Assert.Equal(combo + 1, Shown("NOTICE_ComboNum_"));

		Assert.True(Drive(() => jar() != null && GamePlayManager.shared.WarnState() == 0 && CharacterManager.shared.State == enCHAR_STATE.ST_RUN) && !Run.Pause);
		Assert.True(Game.RunUntil(() => GamePlayManager.shared.WarnState() == 1, 2));   // passed without a kick: a near miss
		Assert.Equal(0, Points.GetComboCount());
		Assert.Contains("Master_Scold", Game.Screen);
		Assert.True(Game.RunUntil(() => WildBoarController.shared.transform.localPosition.magnitude < 1.4f, 1));   // the boars close in (3 m to 1.3 m)

		// Up to four runs of 120 game seconds are tried to reach the first hit event. A pause
		// restarts.
		for (int tries = 0; !Drive(() => Run.Pause || Points.GetHitEventCount() == 1, 120) || Run.Pause; tries++) { Assert.True(tries < 3); Offline(); }
		Assert.Contains("Master_Good", Game.Screen);
		Material coin = MapResManager.shared.listItem_Pool[enITEM_TYPE.POINT].First().transform.GetChild(0).GetComponent<MeshRenderer>().sharedMaterial;
		Assert.Equal("item2", coin.mainTexture.name);                               // the coin look of praise level 1
		// Taken here so that only coins picked up from now on count.
		int bonus = Points.BonusPoint, coins = Points.NumPointItem;
		Assert.True(Drive(() => Points.NumPointItem > coins || Points.GetHitEventCount() != 1, 20));
		// This is checked only while the hit event count is still 1. Three coins at that level add
		// 12.
		if (Points.GetHitEventCount() == 1) Assert.Equal(bonus + 4 * (Points.NumPointItem - coins), Points.BonusPoint);   // (level+1)^2 a coin
	}

	[Fact]
	public void ResultSavesTheRecordThenRetrySpendsACloverAndMainMenuShowsTheBest()
	{
		Login();
		Start();
		Assert.True(Until(() => ResultShown));                                      // no swipe at the first corner
		int score = Points.Score;
		Assert.Equal(score, Shown("Result_Score"));
		Assert.Equal(Math.Max(score, (int)Me.WeekBestPoint), Shown("Result_Best"));
		// The expected gems are the server's count plus the coins picked up in this run.
		uint clovers = Me.CloverNum, gems = Me.GemNum + (uint)Points.NumPointItem;
		Game.Do("tap Btn_click_retry");
		Assert.True(Until(() => Me.CloverNum == clovers - 1 && !ResultShown));     // RECORDREFLASH + GEMADD, RANKLIST, CLOVERUSE
		Assert.Equal(gems, Me.GemNum);
		Assert.True(Me.WeekBestPoint >= score);
		Game.Do("wait 1");
		// One second into the retried run.
		Assert.InRange(Run.TotalDist, 10f, 20f);

		Assert.True(Until(() => ResultShown));
		Game.Do("tap Btn_click_mainmenu");
		Assert.True(Until(() => Engine.SceneName == "GameModeSelect" && GUI_MainRobby.shared != null));
		Game.Do("wait 1");
		Assert.Contains(Player.FindAny("GUI_System_user_ranking").GetComponentsInChildren<GUI_Parts_main_user_item>(), r => r.UserPoint == (int)Me.WeekBestPoint);
	}

	[Fact]
	public void PauseHoldsTheRunThenContinueRestartAndMainMenu()
	{
		Login();
		Start();
		Game.Do("wait 1");
		Game.Do("tap GUI_Btn_Pause");
		// TotalDist is read after the pause tap and must not move during the second of waiting.
		float at = Run.TotalDist;
		Assert.Contains("GUI_System_Pause/Btn_click_continue", Game.Screen);
		Game.Do("wait 1");
		Assert.Equal(at, Run.TotalDist);
		Game.Do("tap Btn_click_continue");
		Game.Do("wait 0.5");
		Assert.True(Run.TotalDist > at);
		Assert.DoesNotContain("Btn_click_continue", Game.Screen);

		uint clovers = Me.CloverNum;
		Restart();
		Game.Do("wait 0.5");
		Assert.InRange(Run.TotalDist, 1f, 10f);                                     // a new run, no clover spent
		Assert.Equal(clovers, Me.CloverNum);

		Game.Do("tap GUI_Btn_Pause");
		Game.Do("tap Btn_click_mainMenu");
		Game.Do("tap Btn_yes");
		Assert.True(Until(() => Engine.SceneName == "GameModeSelect" && GUI_MainRobby.shared != null));
		// Leaving through the pause menu must leave time running at normal speed in the lobby.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void CheckpointAndRevivalAreOfferedOnlyWhenHeldAndSpendOne()
	{
		// friend02 holds no item 20000. The run is loaded straight from the lobby without the
		// start button, and neither the checkpoint nor the revival button may appear.
		Login("friend02");
		Assert.Equal(0u, Held(20000));
		Engine.LoadScene("InGame");
		Engine.Step();
		Assert.DoesNotContain("Btn_CheckPoint", Game.Screen);
		Assert.True(Until(() => Run.Pause));
		Assert.DoesNotContain("Btn_Revival", Game.Screen);
		Assert.True(Until(() => ResultShown));

		Login();
		// friend01 buys one of each only when it has none. Row 1 must raise item 20000, spent on
		// the revival below. Row 2 must raise 20001, spent on the checkpoint.
		Buy("SelItem", "store_item(Clone)#1", () => Held(20000) > 0, () => Held(20000) > 0);
		Buy("SelItem", "store_item(Clone)#2", () => Held(20001) > 0, () => Held(20001) > 0);
		uint revivals = Held(20000), checkpoints = Held(20001);
		Start();
		Assert.Contains("Btn_CheckPoint [btn_checkpoint]", Game.Screen);
		Game.Do("tap Btn_CheckPoint");
		Assert.True(Until(() => Held(20001) == checkpoints - 1));                 // ITEMUSE 20001
		Assert.True(GamePlayManager.shared.IsFLY && GamePlayManager.shared.AutoRun);
		Assert.True(Drive(() => Run.TotalDist > 1020, 10));                         // 5 s flight, then 1020 m more
		Assert.True(Drive(() => MapGenerator.shared.CurrentTheme == enMC_THEME_TYPE.OFF_LOAD, 10));

		Assert.True(Until(() => Run.Pause));                                        // hands off: the run ends
		Assert.Contains("Btn_Revival [btn_revival]", Game.Screen);
		Game.Do("tap Btn_Revival");
		Assert.True(Until(() => Held(20000) == revivals - 1));                     // ITEMUSE 20000
		// Two and a half seconds after the revival the run is going again, invisible, with no
		// result screen.
		Game.Do("wait 2.5");
		Assert.False(Run.Pause);
		Assert.True(GamePlayManager.shared.Invisible);
		Assert.False(ResultShown);
		Assert.True(Player.FindAny("ShadowMesh").GetComponent<MeshRenderer>().material.GetColor("_Color").a > 0);   // the shadow is back
	}

	[Fact]
	public void TutorialWaitsForEachGestureOnceAndIsKeptInPrefs()
	{
		string prefs = Prefs(tutorialDone: false);
		Offline(prefs);
		Assert.True(TutorialManager.shared.IsNeedTutorial);
		// The first press moves the tutorial to ST_TUTO_POINT1, and the pilot then plays on to the
		// jump step.
		Game.Do("press");
		Assert.Equal(enTUTORIAL_STEP.ST_TUTO_POINT1, TutorialManager.shared.CurrentStep);
		Assert.True(Drive(() => TutorialManager.shared.CurrentStep == enTUTORIAL_STEP.ST_TUTO_JUMP, 30));
		Assert.True(Game.RunUntil(() => Ahead(3).Any(c => c.Key.m_ObsType == enOBSTACLE_TYPE.OBS_BROKEN), 10));
		Assert.Contains("Tutorial_Finger [tutorial_finger]", Game.Screen);
		MapCell hole = Ahead(3).First(c => c.Key.m_ObsType == enOBSTACLE_TYPE.OBS_BROKEN).Key;
		// RunUntil does no piloting, so the hole is not jumped. Once it is out of the five cells
		// ahead, the runner must be back at distance 0 and still on the jump step.
		Assert.True(Game.RunUntil(() => Run.CurrentCell != null && Ahead(5).All(c => c.Key != hole), 10));   // no jump: back to the start
		Assert.Equal(enTUTORIAL_STEP.ST_TUTO_JUMP, TutorialManager.shared.CurrentStep);
		Assert.Equal(0f, Run.TotalDist);
		Assert.True(Drive(() => !TutorialManager.shared.IsNeedTutorial, 120));
		Assert.Equal(1, PlayerPrefs.GetInt("m_is_tutorial_state"));

		// The same prefs file, loaded again, keeps the tutorial done.
		Offline(prefs);
		Assert.False(TutorialManager.shared.IsNeedTutorial);
	}

	[Fact]
	public void CoinsAndAPowerUpArePickedUpAndLastTheirTime()
	{
		Login();
		// Store upgrade rows 1, 2, 3 and 5 map to the selected character's sprinter, taichi,
		// ginseng and taoist levels. Row 4 maps to a constant 0 and is not bought.
		Func<int, int> level = row => { CharInfo c = GlobalData._GData.CharList[Me.SelectCharID]; return new[] { c.SprinterLevel, c.TaichiLevel, c.GinsengLevel, 0, c.TaoistLevel }[row - 1]; };
		foreach (int row in new[] { 1, 2, 3, 5 }) Buy("SelUpgrade", "store_item_upgrade(Clone)#" + row, () => level(row) > 0, () => level(row) > 0);
		Start();
		NGUIHelper_Mono_Trigger icon = NGUIHelper_Mono_Trigger.shared["ShowWhichItem"];
		// Up to four tries are made for the item icon to show. Each retry is a restart, which
		// spends no clover.
		for (int tries = 0; !Drive(() => Run.Pause || icon.GetComponent<UISprite>().enabled, 120) || Run.Pause; tries++)
		{
			Assert.True(tries < 3);
			Restart();
		}
		string shown = Game.Screen;
		Assert.Contains("ShowWhichItem [skill_icon_", shown);
		Assert.True(Points.NumPointItem > 0);                                       // coins on the way, picked up too
		Assert.Equal(Points.NumPointItem, Shown("ballCount"));
		GamePlayManager play = GamePlayManager.shared;
		Func<bool> on = () => play.Magnetic || play.IsFLY || play.Invisible;
		// The genseng icon is accepted when none of the three flags is set.
		Assert.True(on() || shown.Contains("skill_icon_genseng"));
		Assert.True(Drive(() => !on(), 20));                                       // the effect wears off
	}
}
