using System;
using UnityEngine;

// The start: registers the scenes, opens the launcher and runs one command a line from standard input
// (see Commands) until `quit`, Application.Quit or the end of the input.
public static class Program
{
	public static void Main ()
	{
		Scenes.Register();
		Application.LoadLevel(Scenes.Launcher);
		EngineHost.Step();
		Commands commands = new Commands();
		string line;
		while ((line = Console.ReadLine()) != null && commands.Run(line, Console.Out)) { }
		if (!EngineHost.QuitRequested)
			Application.Quit();
	}
}
