using System;
using System.IO;
using admob;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene, PlayerPrefs cleared, time running and no key held; the
/// interstitials shown go to ads.
/// </summary>
public abstract class SceneTest
{
	protected readonly StringWriter ads = new StringWriter ();

	protected SceneTest ()
	{
		Application.LoadLevel (0);
		Application.loadedLevelName = "";
		Application.quitRequested = false;
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		AudioListener.pause = false;
		Host.Release (KeyCode.Escape);
		Admob.Instance ().banners.Clear ();
		Gun.shot = false;
		MainMenu.Green = false;
		MainMenu.SelectedGun = 0;
		Console.SetOut (ads);
	}

	protected static void Play (float seconds, int frames)
	{
		for (int i = 0; i < frames; i++)
			Host.Frame (seconds);
	}

	// A field of General or Level16 by name, static or not, so that one theory serves both.
	protected static object Field (object behaviour, string name)
	{
		return behaviour.GetType ().GetField (name).GetValue (behaviour);
	}

	protected static void SetField (object behaviour, string name, object value)
	{
		behaviour.GetType ().GetField (name).SetValue (behaviour, value);
	}

	protected static void ShowBanner (string name)
	{
		Admob.Instance ().showNativeBannerRelative (new AdSize (400, 350), AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", name);
	}
}
