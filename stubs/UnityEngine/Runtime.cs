// Stand-in for the game engine (UnityEngine): input, screen, time, application and saved
// preferences. The host (EngineHost) fills in the input and advances the time each frame.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		// set by the host for the current frame
		public static Touch[] touches = new Touch[0];
		public static List<KeyCode> keysHeld = new List<KeyCode>();
		// the keys held in the frame before, kept by the host
		public static List<KeyCode> keysHeldBefore = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key);
		}

		// only in the frame the key goes down
		public static bool GetKeyDown(KeyCode key)
		{
			return keysHeld.Contains(key) && !keysHeldBefore.Contains(key);
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float realtimeSinceStartup;
		public static float timeScale = 1;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static string loadedLevelName;
		public static int targetFrameRate;
		public static bool isQuitRequested;

		// takes effect at the end of the frame
		public static void LoadLevel(string name)
		{
			EngineHost.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("[application] open " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("[application] quit");
			isQuitRequested = true;
		}
	}

	// Keys and values are kept in a file, one "key<tab>value" a line, written on each change.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		private static string loadedPath;
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values()
		{
			if (loadedPath != path)
			{
				loadedPath = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path))
				{
					foreach (string line in File.ReadAllLines(path))
					{
						string[] pair = line.Split('\t');
						values[pair[0]] = pair[1];
					}
				}
			}
			return values;
		}

		public static string GetString(string key, string defaultValue)
		{
			string value;
			return Values().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetString(string key, string value)
		{
			Values()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(path, lines);
		}
	}
}
