using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the game's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh on the menu, with its own empty save file, and plays it
/// through the example's scenes and commands.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected StringWriter output = new StringWriter();

	protected GameTest()
	{
		PlayerPrefs.path = Path.GetTempFileName();
		Console.SetOut(output);
		Scenes.Register();
		Restart();
	}

	public void Dispose()
	{
		File.Delete(PlayerPrefs.path);
	}

	// the game started anew: the menu reads the save data
	protected static void Restart()
	{
		MenuControl.isOriginal = false;
		MenuControl.isInLevelSelect = false;
		MenuControl.isStartFly = false;
		MenuControl.pageIndex = 0;
		Application.isQuitRequested = false;
		Time.timeScale = 1;
		adControl.lastRequest = null;
		EngineHost.Load("Menu");
	}

	protected static void Do(params string[] lines)
	{
		foreach (string line in lines)
			Commands.Run(line);
	}

	protected static GameObject Find(string name)
	{
		return EngineHost.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent(typeof(T).Name) as T;
	}

	// the level loaded as Loading does after Play and the level select, and started with a touch
	protected static void StartLevel(int level)
	{
		MenuControl.isOriginal = true;
		DataControl.selectedLevelNum = level;
		EngineHost.Load("Level" + level);
		Do("wait 0.2", "touch 600 300");
	}
}
