using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh world for each test: its own data folder and settings, Play's scenes, the launcher loaded.
public class Harness : IDisposable
{
	public readonly Commands commands = new Commands();
	public readonly string data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

	public Harness (string fbUser = null, string pingMap = null)
	{
		Environment.SetEnvironmentVariable("GAME_DATA", data);
		Environment.SetEnvironmentVariable("GAME_FB_USER", fbUser);
		Environment.SetEnvironmentVariable("GAME_PING_MAP", pingMap);
		Start();
	}

	// The game's Quit, then a new start of Play on the same data folder.
	public void Relaunch ()
	{
		Application.Quit();
		Start();
	}

	static void Start ()
	{
		EngineHost.Reset();
		Scenes.Register();
		Application.LoadLevel(Scenes.Launcher);
	}

	// Runs typed commands as the start does and returns what they printed.
	public string Do (params string[] lines)
	{
		var output = new StringWriter();
		foreach (string line in lines)
			commands.Run(line, output);
		return output.ToString();
	}

	public string Show () { return Do("show"); }

	public void Dispose ()
	{
		EngineHost.Reset();
		if (Directory.Exists(data))
			Directory.Delete(data, true);
	}
}
