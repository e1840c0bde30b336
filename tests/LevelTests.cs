/*
 * Checks what the level managers do on the example's scene: each test loads a scene, runs Host
 * frames through Play, then asserts on the wired objects, PlayerPrefs, Time.timeScale,
 * AudioListener.pause, the banner list and the interstitial lines captured in ads. Most cases are
 * theories over "01" and "16". They reach fields through dynamic access, or through Field and
 * SetField for fields that may be static on one manager and not on the other. Every test relies on
 * SceneTest's constructor for a fresh scene and reset static state.
 */
using admob;
using UnityEngine;
using Xunit;

/// <summary>
/// The level managers, General and Level16, on the example's level scene: one theory runs each
/// case on both.
/// </summary>
public class LevelTests : SceneTest
{
	[Theory, InlineData ("01"), InlineData ("16")]
	public void StartShowsTheObjectiveWithTheMenusGunAndEnvironment (string scene)
	{
		// Gun index 2 is the third gun, so only Gun3 may be active; Green selects Environment1.
		MainMenu.Green = true;
		MainMenu.SelectedGun = 2;
		// Banners left up by the menus must be gone once the level has started.
		ShowBanner ("Loading1");
		ShowBanner ("Loading2");
		dynamic level = LevelScene.Load (scene);
		// One 0.5 s frame runs Awake, Start and the first Update.
		Play (0.5f, 1);
		Assert.Empty (Admob.Instance ().banners);
		Assert.True (level.ObjectivePanel.active && level.GunCamera.active && level.Gun3.active && level.Environment1.active);
		// Every other panel, camera, HUD object, gun and environment must start hidden.
		foreach (string name in new[] { "PausePanel", "QuitPanel", "CompletePanel", "GameOverPanel", "ScopePanel", "MainCamera", "TouchManager", "Map", "GamePlayImage", "Gun1", "Gun2", "Gun4", "Environment2" })
			Assert.False (((GameObject)Field (level, name)).active, name);
		Assert.False (level.Player.GetComponent<FPSInputControllerMobile> ().enabled);

		// The choice is applied again once, 1 s after the start.
		level.Environment1.active = false;
		Play (0.5f, 1);
		Assert.True (level.Environment1.active);
		level.Environment1.active = false;
		// By 1.5 s the reapply has already happened, so the change made by hand now stays.
		Play (0.5f, 1);
		Assert.False (level.Environment1.active);
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void ContinueStartsThePlay (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		Play (0.5f, 1);
		// A banner from the objective screen must give way to GamePlaySmall alone, so the list is
		// compared as a whole.
		ShowBanner ("GamePanelLarge");
		level.ContinueButton ();
		Assert.False (level.ObjectivePanel.active);
		Assert.True (level.Player.GetComponent<FPSInputControllerMobile> ().enabled);
		Assert.True (level.TouchManager.active && level.Map.active && level.GamePlayImage.active);
		Assert.Equal (new[] { "GamePlaySmall" }, Admob.Instance ().banners);
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void ScopeFollowsTheGunsZoom (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		// Zooming is set before the first frame, so the overlay must follow it from the first
		// Update.
		level.Gun.GetComponent<Gun> ().Zooming = true;
		Play (0.5f, 1);
		Assert.True (level.Scope.active && level.ScopePanel.active);
		level.Gun.GetComponent<Gun> ().Zooming = false;
		Play (0.5f, 1);
		Assert.False (level.Scope.active || level.ScopePanel.active);
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void ShotsScoreOnceAndTheHeadshotTextShowsForTwoSeconds (string scene)
	{
		// The stored 500 must appear in RewardText, while RewardEarnedText counts only this
		// level's earnings.
		PlayerPrefs.SetInt ("CASH", 500);
		dynamic level = LevelScene.Load (scene);
		Play (0.5f, 1);
		SetField (level, "HeadScore", true);
		SetField (level, "BodyScore", true);
		SetField (level, "HeadTextAnim", true);
		// Both score flags are raised together and two frames are run, yet the total must be 40,
		// so each shot is counted once and not once per frame.
		Play (0.5f, 2);
		Assert.Equal (40, Field (level, "scoreEarned"));
		Assert.Equal ("CASH: 40", level.RewardEarnedText.text);
		Assert.EndsWith (": 500", level.RewardText.text);
		Assert.True (level.HeadShotText.active);
		// Two more 0.5 s frames bring the text to 2 s on screen, after which it must be hidden.
		Play (0.5f, 2);
		Assert.False (level.HeadShotText.active);
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void TheClockCountsDownToGameOver (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		// 61.5 s minus one 0.5 s frame leaves 61 s, which shows as 1 minute 1 second.
		level.Timer = 61.5f;
		Play (0.5f, 1);
		Assert.Equal ("Timer 1 : 1", level.TimerText.text);
		Assert.False ((bool)Field (level, "GameOver"));
		// 122 frames of 0.5 s take 61 s, exactly the time left, so the clock reads zero and the
		// game is over.
		Play (0.5f, 122);
		Assert.Equal ("Timer 0 : 0", level.TimerText.text);
		Assert.True ((bool)Field (level, "GameOver"));
	}

	[Theory, InlineData (1, false), InlineData (2, true)]
	public void Level16sClockWinsWithTwoKills (int kills, bool won)
	{
		dynamic level = LevelScene.Load ("16");
		level.Timer = 1f;
		Play (0.5f, 1);
		// The counter is set only after the first frame because the level managers zero it on
		// load.
		DamageManager.Counter = kills;
		Play (0.5f, 1);
		Assert.Equal (won, level.GameComplete);
		Assert.Equal (!won, level.GameOver);
	}

	// Frames of 0.5 s land the 2 s countdown on exactly 0.
	[Theory, InlineData ("01"), InlineData ("16")]
	public void GameOverShowsItsPanelAndOneInterstitialTwoSecondsLater (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		level.Timer = 1f;
		Play (0.5f, 1);
		// Zooming is switched on just before game over, so the test can see the level switch it
		// off.
		level.Gun.GetComponent<Gun> ().Zooming = true;
		Play (0.5f, 3);
		// The panel waits out its 2 s delay and comes up on the fifth frame.
		Assert.False (level.GameOverPanel.active);
		Play (0.5f, 1);
		Assert.True (level.GameOverPanel.active && level.MainCamera.active);
		Assert.False (level.GunCamera.active || level.Player.active || level.Gun.GetComponent<Gun> ().Zooming);
		// With timeScale at 0, every later frame has a deltaTime of 0 because Host.Frame
		// multiplies by it. The five frames that follow must still produce exactly one StartApp
		// interstitial.
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause);
		Assert.Contains ("GamePanelLarge", Admob.Instance ().banners);
		Play (0.5f, 5);
		// ads holds everything written to standard output, so this line must be the only output.
		Assert.Equal ("Ad: StartApp interstitial", ads.ToString ().Trim ());
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void CompletingTheLevelShowsItsPanelAndUnlocksTheNext (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		// Both scenes get two kills and a headshot. For "16" the shortened Timer also lets its
		// clock run out within the frames played.
		if (scene == "16")
			level.Timer = 1f;
		Play (0.5f, 1);
		DamageManager.Counter = 2;
		SetField (level, "HeadScore", true);
		Play (0.5f, 5);
		Assert.False (level.CompletePanel.active);
		Play (0.5f, 4);
		Assert.True (level.CompletePanel.active);
		// The reward must read 30, and completing the level stores 1 under the scene's key
		// (Level01 for "01") and under TERRAIN.
		Assert.EndsWith (": 30", level.RewardCompletePanel.text);
		Assert.Contains ("GamePanelLarge", Admob.Instance ().banners);
		Assert.Equal ("Ad: AppLovin interstitial", ads.ToString ().Trim ());
		Assert.Equal (1, PlayerPrefs.GetInt ("Level" + scene));
		Assert.Equal (1, PlayerPrefs.GetInt ("TERRAIN"));
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void PauseStopsThePlayAndResumeGivesItBack (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		Play (0.5f, 1);
		level.ContinueButton ();
		level.Gun.GetComponent<Gun> ().Zooming = true;
		level.PauseButton ();
		Assert.Equal (0, Time.timeScale);
		Assert.True (AudioListener.pause && level.PausePanel.active);
		Assert.False (level.Gun.GetComponent<Gun> ().Zooming);
		Assert.Equal (new[] { "GamePanelLarge" }, Admob.Instance ().banners);
		Assert.Equal ("Ad: AppLovin interstitial", ads.ToString ().Trim ());
		// Resume must undo every part of the pause, including restoring the gameplay banner.
		level.ResumeButton ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (AudioListener.pause || level.PausePanel.active || level.MainCamera.active);
		Assert.True (level.GunCamera.active && level.Player.active && level.TouchManager.active && level.Map.active && level.GamePlayImage.active);
		Assert.Equal (new[] { "GamePlaySmall" }, Admob.Instance ().banners);
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void EscapeAsksToQuitAndNoGoesBackToThePlay (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		Play (0.5f, 1);
		level.ContinueButton ();
		Host.Hold (KeyCode.Escape);
		// Escape is down only in the first of these two frames, and the quit dialog must still be
		// up after the second.
		Play (0.5f, 2);
		Host.Release (KeyCode.Escape);
		Assert.Equal (0, Time.timeScale);
		Assert.True (level.QuitPanel.active);
		level.NoButton ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (level.QuitPanel.active || level.MainCamera.active);
		Assert.True (level.GunCamera.active && level.Player.active && level.TouchManager.active && level.Map.active && level.GamePlayImage.active);
		Assert.False (Application.quitRequested);
		// Quit only records the request, so Yes is checked through Application.quitRequested.
		level.YesButton ();
		Assert.True (Application.quitRequested);
	}

	[Theory, InlineData ("01"), InlineData ("16")]
	public void NextRestartAndHomeLeaveTheLevel (string scene)
	{
		dynamic level = LevelScene.Load (scene);
		Play (0.5f, 1);
		DamageManager.Counter = 3;
		// Next and Restart must both zero the kill counter and leave loadedLevel at the scene's
		// number plus one (2 for "01"). LoadLevel empties the scene, so Player is no longer found.
		level.NextButton ();
		Assert.Equal (0, DamageManager.Counter);
		Assert.Equal (int.Parse (scene) + 1, Application.loadedLevel);
		Assert.Null (GameObject.Find ("Player"));
		DamageManager.Counter = 3;
		level.RestartButton ();
		Assert.Equal (0, DamageManager.Counter);
		Assert.Equal (int.Parse (scene) + 1, Application.loadedLevel);
		Levels.LevelToLoad = 5;
		// Home must reset LevelToLoad to 0 and load index 21.
		level.HomeButton ();
		Assert.Equal (0, Levels.LevelToLoad);
		Assert.Equal (21, Application.loadedLevel);
	}

	[Fact]
	public void TheObjectiveComesFromTheSceneNameAndItsKillsCompleteTheLevel ()
	{
		// LevelsScript takes its objective from the name that Load puts in
		// Application.loadedLevelName; "04" asks for two headshot kills.
		LevelScene.Load ("04");
		Play (0.5f, 1);
		LevelsScript objective = GameObject.Find ("Objective").GetComponent<LevelsScript> ();
		Assert.Equal (2, objective.counter);
		Assert.Equal ("Kill atleast 2 Deers With HeadShot", objective.ObjectiveText.text);
		DamageManager.Counter = 1;
		Play (0.5f, 1);
		// GameComplete is static on General, so it is read from the type.
		Assert.False (General.GameComplete);
		DamageManager.Counter = 2;
		Play (0.5f, 1);
		Assert.True (General.GameComplete);
	}

	[Fact]
	public void ASceneNameOutsideTheListKeepsTheInspectorsObjective ()
	{
		Application.loadedLevelName = "Bonus";
		// The objective is built by hand rather than by Load, with a name outside the list, and
		// the values set by hand must survive the first frame.
		LevelsScript objective = new GameObject ("Objective").AddComponent<LevelsScript> ();
		LevelScene.Wire (objective);
		objective.counter = 3;
		objective.ObjectiveText.text = "Hunt";
		Play (0.5f, 1);
		Assert.Equal (3, objective.counter);
		Assert.Equal ("Hunt", objective.ObjectiveText.text);
	}
}
