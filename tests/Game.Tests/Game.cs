using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the player does, one fresh engine a test, against the game-server stand-in
/// that this test run starts on 127.0.0.1.
/// </summary>
public static class Game
{
	public static readonly GameServerStandIn.Server Server;

	static Game()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_IP", "127.0.0.1");
		// Another test run on this machine may hold the ports for a while: wait for it.
		for (Stopwatch waited = Stopwatch.StartNew(); Server == null; Thread.Sleep(1000))
		{
			try { Server = GameServerStandIn.Server.Start(); }
			catch (System.Net.Sockets.SocketException) { if (waited.Elapsed.TotalMinutes > 15) throw; }
		}
	}

	/// <summary>
	/// A new start: empty engine, the given PlayerPrefs file (a new one when null), scene built; a store
	/// user signs the store build in as that account (TSTORE_USER, read by the SDK stand-in).
	/// </summary>
	public static void Start(string scene = Player.FirstScene, bool tstore = false, bool legacy = false, string prefs = null, string user = null)
	{
		Engine.Reset();
		// Reset sends no OnDestroy, so the digit registry would keep the last scene's dead digits.
		NGUIHelper_Display_score.m_static_digit_list.Clear();
		Engine.PrefsPath = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
		Environment.SetEnvironmentVariable("TSTORE_USER", user);
		try { Player.Setup(tstore || user != null, legacy); }
		finally { Environment.SetEnvironmentVariable("TSTORE_USER", null); }
		// A new process makes the clover timer in GlobalData's static constructor; Reset destroyed the last one.
		if (GlobalData._GData != null) CloverRequestTimer.GetShared();
		Engine.LoadScene(scene);
	}

	/// <summary>Runs frames until the condition holds; network replies come in real time, so frames are paced lightly.</summary>
	public static bool RunUntil(Func<bool> condition, float seconds = 30f)
	{
		Stopwatch clock = Stopwatch.StartNew();
		while (clock.Elapsed.TotalSeconds < seconds)
		{
			if (condition()) return true;
			Engine.Step();
			Thread.Sleep(1);
		}
		return condition();
	}

	/// <summary>A player command; `wait` runs game time at full speed.</summary>
	public static void Do(string command)
	{
		Player.Command(command, s => Engine.Run(s), line => { });
	}

	public static string Screen { get { return Player.Show(); } }

	/// <summary>A tap, then one frame.</summary>
	public static void Tap(string name) { Do("tap " + name); Engine.Step(); }

	public static bool Until(Func<bool> condition) { return RunUntil(condition, 15); }

	/// <summary>The login to the lobby: consent YES on a first start, then the server's login chain.</summary>
	public static void LoginToLobby(bool tstore = false, string prefs = null, string user = null)
	{
		Start(tstore: tstore, prefs: prefs, user: user);
		Engine.Step();
		if (GameObject.Find("Btn_yes") != null) Do("tap Btn_yes");
		Assert.True(RunUntil(() => Engine.SceneName == "GameModeSelect" && GUI_MainRobby.shared != null, 40), "lobby not reached");
		Engine.Run(0.5f);
	}
}
