/*
 * Turns each typed line into simulated input and advances the game by whole frames of FrameTime
 * seconds through EngineHost.Frame. Run splits the line into words and dispatches on the first
 * one. Afterwards it prints the loaded scene's name if the object that stood first in
 * EngineHost.objects before the command no longer tests true. Touches reach scripts only through
 * Input.touches, which Frame fills for one frame and then empties. A held touch lives in the
 * shared held field and joins every frame until release, and Describe builds the one-line
 * summaries that show prints.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// A player's typed input, one command a line, passed to the game on the engine stand-in's
/// frames at the game's 40 a second. What it prints is read off the objects themselves.
/// </summary>
public static class Commands
{
	/// <summary>
	/// 1/40 gives 0.025 s a frame, so "wait 1" runs Math.Round(1 / 0.025) = 40 frames and "wait
	/// 0.01" rounds 0.4 down to 0 and runs none.
	/// </summary>
	public const float FrameTime = 1f / 40;
	/// <summary>
	/// Null when no touch is held; otherwise the touch that Frame adds to every frame, Began on its
	/// first frame and Stationary after that.
	/// </summary>
	static Touch? held;

	public static void Run(string line)
	{
		// Empty entries are dropped, so runs of spaces count as one and a blank or all-space line
		// does nothing.
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// the scene's objects are all replaced when a scene is loaded
		GameObject sceneMarker = EngineHost.objects[0];
		// Empty when the command has no argument; for show that prefix matches every object, since
		// every name starts with "".
		string word = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "tap":
				Tap(word);
				break;
			case "touch":
				Vector2 point = Point(words);
				// Two frames at the same point: the press, then its release.
				Frame(At(point, TouchPhase.Began));
				Frame(At(point, TouchPhase.Ended));
				break;
			case "hold":
				// The Began touch is not passed to Frame but put in held; Frame adds it itself and
				// then turns it Stationary.
				held = At(Point(words), TouchPhase.Began);
				Frame();
				break;
			case "release":
				if (held != null)
				{
					Touch release = At(held.Value.position, TouchPhase.Ended);
					// held is cleared before the frame, so Frame neither adds the held touch
					// beside its Ended copy nor sets it back to Stationary; release with nothing
					// held runs no frame.
					held = null;
					Frame(release);
				}
				break;
			case "escape":
				// a new press, for one frame
				Input.keysHeldBefore.Clear();
				Input.keysHeld.Add(KeyCode.Escape);
				Frame();
				// Cleared after the frame, so the key is up again on the next one.
				Input.keysHeld.Clear();
				break;
			case "wait":
				// Seconds are rounded to whole frames, and a count of zero or less runs no frame.
				// The loop also stops as soon as a frame requests quitting.
				for (int frames = (int)Math.Round(Number(word) / FrameTime); frames > 0 && !Application.isQuitRequested; frames--)
					Frame();
				break;
			case "meet":
				Meet(word);
				break;
			case "show":
				// Walks a copy of the object list and prints each object whose name begins with
				// the argument, compared ordinally.
				foreach (GameObject obj in EngineHost.objects.ToArray())
				{
					if (obj.name.StartsWith(word, StringComparison.Ordinal))
						Console.WriteLine(Describe(obj));
				}
				break;
			case "data":
				// Each page is printed as its 15 characters, one per level.
				Console.WriteLine("levels 1-15 " + new string(DataControl.LevelPage1) + ", 16-30 " + new string(DataControl.LevelPage2) + ", 31-45 " + new string(DataControl.LevelPage3) + ", 46-60 " + new string(DataControl.LevelPage4));
				Console.WriteLine("cola " + DataControl.smallSkill + ", puff " + DataControl.bigSkill + ", invisible " + DataControl.invisibleSkill + ", unlock " + DataControl.unLockTime + ", stars " + DataControl.totalStar + ", ads removed " + DataControl.isAdRemoved + ", selected level " + DataControl.selectedLevelNum);
				break;
			default:
				Console.WriteLine("unknown command " + words[0] + "; the commands are tap, touch, hold, release, escape, wait, meet, show and data");
				break;
		}
		// A scene load replaces every object, so the old first object then tests false and the new
		// scene's name is printed.
		if (!sceneMarker)
			Console.WriteLine("scene " + Application.loadedLevelName);
	}

	static float Number(string text)
	{
		// The invariant culture makes "0.5" parse with a dot whatever the machine's locale; a
		// missing or non-numeric word throws.
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static Vector2 Point(string[] words)
	{
		// x and y are the first and second arguments after the command.
		return new Vector2(Number(words[1]), Number(words[2]));
	}

	static Touch At(Vector2 point, TouchPhase phase)
	{
		return new Touch { position = point, phase = phase };
	}

	// one frame with these touches and the held one
	static void Frame(params Touch[] touches)
	{
		List<Touch> all = new List<Touch>(touches);
		if (held != null)
			all.Add(held.Value);
		// The touches are visible only during this one EngineHost.Frame call and are emptied
		// afterwards, so the next frame does not see them again.
		Input.touches = all.ToArray();
		EngineHost.Frame(FrameTime);
		Input.touches = new Touch[0];
		// After its first frame a held touch becomes Stationary at the same position, so scripts
		// see Began only once.
		if (held != null)
			held = At(held.Value.position, TouchPhase.Stationary);
	}

	// a GUI button is tapped; a GUI texture is touched at its middle
	static void Tap(string name)
	{
		// A UIButton takes precedence over a GUITexture on the same object; a refused tap is
		// reported but is still followed by one frame.
		GameObject obj = EngineHost.Find(name);
		UIButton button = obj == null ? null : obj.GetComponent("UIButton") as UIButton;
		GUITexture gui = obj == null ? null : obj.GetComponent("GUITexture") as GUITexture;
		if (button != null)
		{
			if (!button.Tap())
				Console.WriteLine(name + " can't be tapped now");
			Frame();
		}
		else if (gui != null)
		{
			Rect inset = gui.pixelInset;
			// Re-enters Run as a touch at the inset's centre: an inset at 10,0 sized 50 by 50 is
			// touched at 35,25. Invariant formatting lets Number parse the text back.
			Run("touch " + (inset.x + inset.width / 2).ToString(CultureInfo.InvariantCulture) + " " + (inset.y + inset.height / 2).ToString(CultureInfo.InvariantCulture));
		}
		else
		{
			Console.WriteLine("there is no button " + name + " here");
		}
	}

	// the engine's contact: both objects' scripts hear of it, as a trigger or a collision
	static void Meet(string name)
	{
		GameObject bird = GameObject.FindGameObjectWithTag("Player");
		GameObject other = EngineHost.Find(name);
		if (bird == null || other == null)
		{
			Console.WriteLine("there is nothing named " + name + " for the bird to meet");
			return;
		}
		// Each side gets OnTriggerEnter with the other's Collider component and OnCollisionEnter
		// with a Collision naming the other; then one frame runs.
		other.SendMessage("OnTriggerEnter", bird.GetComponent("Collider"));
		other.SendMessage("OnCollisionEnter", new Collision(bird));
		bird.SendMessage("OnTriggerEnter", other.GetComponent("Collider"));
		bird.SendMessage("OnCollisionEnter", new Collision(other));
		Frame();
	}

	public static string Describe(GameObject obj)
	{
		// Starts with the name, the position and "inactive" when the object is not active in the
		// hierarchy, then appends a part for each component found.
		string text = obj.name + " at " + obj.transform.position + (obj.activeInHierarchy ? "" : " inactive");
		Renderer renderer = obj.GetComponent("Renderer") as Renderer;
		UIButton button = obj.GetComponent("UIButton") as UIButton;
		UIStateToggleBtn toggle = obj.GetComponent("UIStateToggleBtn") as UIStateToggleBtn;
		SpriteText sprite = obj.GetComponent("SpriteText") as SpriteText;
		Animation animation = obj.GetComponent("Animation") as Animation;
		tk2dAnimatedSprite animated = obj.GetComponent("tk2dAnimatedSprite") as tk2dAnimatedSprite;
		AudioSource audio = obj.GetComponent("AudioSource") as AudioSource;
		GUITexture gui = obj.GetComponent("GUITexture") as GUITexture;
		// Scale is printed only when its x differs from 1.
		if (obj.transform.localScale.x != 1)
			text += " scale " + obj.transform.localScale;
		if (renderer != null)
			text += renderer.enabled ? " visible" : " hidden";
		if (button != null)
			text += " text \"" + button.Text + "\" " + button.controlState;
		if (toggle != null)
			text += " toggle " + toggle.toggleState;
		if (sprite != null)
			text += " text \"" + sprite.Text + "\"";
		if (animation != null && animation.lastPlayed != null)
			text += " played " + animation.lastPlayed;
		if (animated != null)
			text += " playing " + animated.playing + " alpha " + animated.color.a;
		if (audio != null)
			text += " sound " + (audio.isPlaying ? audio.clip.name + " playing" : "stopped") + (audio.lastPlayed != null ? ", last " + audio.lastPlayed.name : "");
		if (gui != null)
			text += " screen rect " + gui.pixelInset.x + "," + gui.pixelInset.y + " " + gui.pixelInset.width + "x" + gui.pixelInset.height + (gui.enabled ? "" : " off") + (gui.texture != null ? " texture " + gui.texture.name : "");
		return text;
	}
}
