// The start: `dotnet run --project player -- [--scene NAME] [--tstore] [--legacy]` builds the first
// scene (or NAME), runs frames paced to real time and reads commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = Player.FirstScene;
		bool tstore = false, legacy = false;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--scene") scene = args[++i];
			else if (args[i] == "--tstore") tstore = true;
			else if (args[i] == "--legacy") legacy = true;
		}
		// The game's own server address is never called from here: unless set, the setting points at this machine.
		if (Environment.GetEnvironmentVariable("GAME_SERVER_IP") == null) Environment.SetEnvironmentVariable("GAME_SERVER_IP", "127.0.0.1");
		Player.Setup(tstore, legacy);

		BlockingCollection<string> lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while ((line = Console.In.ReadLine()) != null) lines.Add(line);
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		Stopwatch clock = Stopwatch.StartNew();
		double next = 0, waitUntil = 0;
		Engine.LoadScene(scene);
		int toasts = 0;
		while (!Engine.QuitRequested)
		{
			if (clock.Elapsed.TotalSeconds >= waitUntil)
			{
				string line;
				if (lines.TryTake(out line))
				{
					if (!Player.Command(line, s => waitUntil = clock.Elapsed.TotalSeconds + s, Console.WriteLine)) break;
				}
				else if (lines.IsCompleted) break;
			}
			Engine.Step();
			for (; toasts < TStoreStandIn.StoreSdk.GameCenter.Toasts.Count; toasts++) Console.WriteLine("toast: " + TStoreStandIn.StoreSdk.GameCenter.Toasts[toasts]);
			next += 1.0 / 60;
			double ahead = next - clock.Elapsed.TotalSeconds;
			if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
			else if (ahead < -0.5) next = clock.Elapsed.TotalSeconds;
		}
		Console.Out.Flush();
		return 0;
	}
}
