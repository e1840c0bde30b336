/*
 * Plays one level from the command line and prints a snapshot after each scripted step. Main loads
 * the scene named by the first argument, or "01" if there is none. It then moves the player, holds
 * keys and presses the level's buttons in a fixed order, advancing the engine with Play in frames
 * of 1/30 s. Show reads the level, player and deer fields that Main fills first, so Main must set
 * them before Show runs.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: plays a level as the engine and a player would, at 30 frames a second, and prints
/// what the screen shows after each step. Usage: dotnet run --project example -- [scene]
/// </summary>
public static class Program
{
	/// <summary>
	/// Show names the first of these clips that IsPlaying reports, and an empty name if none is
	/// playing.
	/// </summary>
	static readonly string[] Clips = { "Idle", "Walk", "Run Fast" };
	static dynamic level;
	static GameObject player, deer;

	public static void Main (string[] args)
	{
		level = LevelScene.Load (args.Length > 0 ? args[0] : "01");
		player = GameObject.Find ("Player");
		deer = GameObject.Find ("Deer");
		Play (1);
		Show ("The level opens");
		level.ContinueButton ();
		Play (1);
		Show ("Continue tapped");
		// The player steps 0.1 units along z each frame; the deer starts 40 units away, so this
		// takes about 250 frames if the deer stays put.
		while (Vector3.Distance (player.transform.position, deer.transform.position) > 15) {
			player.transform.position = player.transform.position + new Vector3 (0, 0, 0.1f);
			Play (1);
		}
		Play (60);
		Show ("The hunter walks up within 15 units, and the deer runs off");
		// Hold marks Escape down from the next frame, so GetKeyDown reports it only in the single
		// frame run here. Hold ignores a key that is already held, so the release is needed before
		// it can be held again.
		Host.Hold (KeyCode.Escape);
		Play (1);
		Host.Release (KeyCode.Escape);
		Show ("Escape held");
		level.NoButton ();
		Play (1);
		Show ("No on the quit dialog");
		// This loop has no frame limit: it ends only when the level raises GameOverPanel.
		while (!level.GameOverPanel.active)
			Play (1);
		Show ("The clock runs out");
	}

	static void Play (int frames)
	{
		for (int i = 0; i < frames; i++)
			Host.Frame (1 / 30f);
	}

	static void Show (string step)
	{
		LevelsScript objective = (LevelsScript)UnityEngine.Object.FindObjectOfType (typeof (LevelsScript));
		FieldInfo[] panels = ((object)level).GetType ().GetFields ();
		Vector3 p = deer.transform.position;
		Console.WriteLine ("== " + step);
		Console.WriteLine ("  objective: " + objective.ObjectiveText.text);
		Console.WriteLine ("  " + level.TimerText.text + ", view: " + (level.GunCamera.active ? "gun camera" : "main camera"));
		// Lists each active GameObject field of the level whose name ends in "Panel", so a new
		// panel field is picked up without a change here.
		Console.WriteLine ("  panels up: " + string.Join (", ", panels.Where (f => f.FieldType == typeof (GameObject) && f.Name.EndsWith ("Panel") && ((GameObject)f.GetValue (level)).active).Select (f => f.Name)));
		Console.WriteLine ("  deer: " + Clips.FirstOrDefault (deer.GetComponent<Animation> ().IsPlaying) + " at " + string.Format ("({0:0.0}, {1:0.0}, {2:0.0})", p.x, p.y, p.z));
		Console.WriteLine ("  banners: " + string.Join (", ", admob.Admob.Instance ().banners));
	}
}
