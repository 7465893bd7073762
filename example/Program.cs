using System;
using UnityEngine;

/// <summary>
/// The engine's host: registers the scenes, starts on the menu and passes each typed line to the
/// game until Application.Quit or the end of the input. An argument names the save file.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0)
			PlayerPrefs.path = args[0];
		Scenes.Register();
		EngineHost.Load("Menu");
		Console.WriteLine("scene Menu");
		string line;
		while (!Application.isQuitRequested && (line = Console.ReadLine()) != null)
			Commands.Run(line);
	}
}
