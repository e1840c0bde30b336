/*
 * Runs one timed hunting level. Start resets the static score and hit flags, picks the environment
 * and gun from MainMenu's static choices, and holds the player still behind an objective panel
 * until ContinueButton. Update counts the timer down, turns the static HeadScore and BodyScore
 * flags into cash and timed captions, and when time runs out decides win or loss from
 * DamageManager.Counter. Every pause-style screen goes through GamePlay, and the button handlers
 * undo it or load another scene. Banners swap between a small in-play one and a large panel one,
 * and every ad is skipped when the stored ADSUNLOCK value is 1.
 */
using UnityEngine;
using Heyzap;
using StartApp;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using admob;

public class Level16 : MonoBehaviour
{
	public static bool Test;
	public GameObject GunCamera;
	public GameObject MainCamera;
	public GameObject ActionCamera;
	public GameObject Scope;
	public GameObject Gun;
	/// <summary>
	/// adBool guards the game-over interstitial and adBool2 the completion one, so each is shown at
	/// most once per load even though their blocks run every frame.
	/// </summary>
	public bool adBool;
	public bool adBool2;
	/// <summary>
	/// Shared by the head-shot and body-shot captions; it counts down from 2 s while a caption
	/// shows and is reset to 2 when one ends.
	/// </summary>
	float TextTimer;
	/// <summary>
	/// These statics let other scripts report hits; Start zeroes them because static fields keep
	/// their values across scene loads.
	/// </summary>
	public static int scoreEarned;
	public static bool HeadScore;
	public static bool BodyScore;
	public static bool BodyTextAnim;
	public static bool HeadTextAnim;
	public bool GameComplete;
	public bool GameOver;
	public float Minutes;
	public float Seconds;
	/// <summary>
	/// Seconds left in the level; Start never sets it, so its starting value comes from the
	/// inspector.
	/// </summary>
	public float Timer;
	public Text TimerText;
	public Text RewardText;
	public Text RewardEarnedText;
	public GameObject HeadShotText;
	public GameObject BodyShotText;
	public GameObject PausePanel;
	public GameObject QuitPanel;
	public GameObject CompletePanel;
	public GameObject GameOverPanel;
	public GameObject ObjectivePanel;
	public Text RewardCompletePanel;
	public GameObject Player;
	public GameObject TouchManager;
	public GameObject Map;
	public GameObject GamePlayImage;
	public GameObject ScopePanel;

	
	/// <summary>
	/// Waits before the completion and game-over screens appear, 3 s and 2 s as set in Start.
	/// </summary>
	float levelCompleteTimer;
	float levelFailTimer;
	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;	
	public GameObject Gun4;
	public GameObject Environment1;
	public GameObject Environment2;
	public float delay;
	bool environmentReapplied;

	/// <summary>
	/// Set once the large panel banner has been requested on completion or game over, so it is
	/// requested only once while those blocks repeat each frame.
	/// </summary>
	bool NativeBanner;

	// Use this for initialization
	void Start ()
	{
		// Removes the banners named Loading1 and Loading2 so they do not stay over the level.
		admob.Admob.Instance ().removeNativeBanner ("Loading1");
		admob.Admob.Instance ().removeNativeBanner ("Loading2");
		NativeBanner = false;
		adBool = false;
		adBool2 = false;
		Test = true;
		delay = 1f;
		Debug.Log ("Green is: " + MainMenu.Green);
		// Counter is static and decides the win test when time runs out, so it must start each
		// level at zero.
		DamageManager.Counter = 0;
		environmentReapplied = false;
		ScopePanel.SetActive (false);
		GunCamera.SetActive (true);
		MainCamera.SetActive (false);
		scoreEarned = 0;
		// Restores normal time in case the previous scene left it at 0 from a pause, quit or
		// game-over screen.
		Time.timeScale = 1;
		BodyTextAnim = false;
		HeadTextAnim = false;
		HeadScore = false;
		BodyScore = false;
		GameComplete = false;
		GameOver = false;
		levelFailTimer = 2;
		levelCompleteTimer = 3;
		TextTimer = 2;
		ObjectivePanel.SetActive (true);
		// Movement stays off until ContinueButton closes the objective panel.
		Player.GetComponent<FPSInputControllerMobile> ().enabled = false;
		PausePanel.SetActive (false);
		QuitPanel.SetActive (false);
		CompletePanel.SetActive (false);
		GameOverPanel.SetActive (false);
		Player.SetActive (true);
		TouchManager.SetActive (false);
		Map.SetActive (false);
		GamePlayImage.SetActive (false);
		AudioListener.pause = false;
		if (MainMenu.Green) {
			Environment1.SetActive (true);
			Environment2.SetActive (false);
		} else {
			Environment2.SetActive (true);
			Environment1.SetActive (false);
		}
		// Exactly one of the four gun objects is turned on for SelectedGun 0 to 3; any other value
		// leaves all four as the scene has them.
		switch (MainMenu.SelectedGun) {
		case 0:
			Gun1.SetActive (true);
			Gun2.SetActive (false);
			Gun3.SetActive (false);
			Gun4.SetActive (false);
			break;
		case 1:
			Gun1.SetActive (false);
			Gun2.SetActive (true);
			Gun3.SetActive (false);
			Gun4.SetActive (false);
			break;
		case 2:
			Gun1.SetActive (false);
			Gun2.SetActive (false);
			Gun3.SetActive (true);
			Gun4.SetActive (false);
			break;
		case 3:
			Gun1.SetActive (false);
			Gun2.SetActive (false);
			Gun3.SetActive (false);
			Gun4.SetActive (true);
			break;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (delay > 0) {
			delay -= Time.deltaTime;
		}
		
		
		// The environment choice is applied again once, 1 s after Start, and environmentReapplied
		// stops it from repeating.
		if (delay <= 0 && environmentReapplied == false) {
			if (MainMenu.Green) {
				Environment1.SetActive (true);
				Environment2.SetActive (false);
				environmentReapplied = true;
			} else {
				Environment2.SetActive (true);
				Environment1.SetActive (false);			environmentReapplied = true;
			}
		}

		// The scope overlay follows the gun's Zooming state every frame; pause, completion and
		// game over force Zooming off.
		if (Gun.GetComponent<Gun> ().Zooming) {
			ScopePanel.SetActive (true);
			Scope.SetActive (true);
		} else {
			Scope.SetActive (false);
			ScopePanel.SetActive (false);
		}
		// Each flag adds its reward once and is cleared, so a head and a body hit in the same
		// frame give 30 + 10 = 40.
		if (HeadScore) {
			scoreEarned += 30;
			HeadScore = false;
		}
		if (BodyScore) {
			scoreEarned += 10;
			BodyScore = false;
		}
		
		RewardEarnedText.text = string.Format ("CASH: {00}", scoreEarned);
		// Shows the running total stored under CASH, separate from this level's scoreEarned.
		RewardText.text = string.Format ("Total Reward: {00}", PlayerPrefs.GetInt ("CASH").ToString ());
		// Shows the caption for 2 s of game time, then hides it and resets the shared TextTimer
		// for the next hit.
		if (HeadTextAnim) {
			if (TextTimer > 0) {
				TextTimer -= Time.deltaTime;
				HeadShotText.SetActive (true);
			}
			if (TextTimer <= 0) {
				HeadShotText.SetActive (false);
				HeadTextAnim = false;
				TextTimer = 2f;
			}
		}
		if (BodyTextAnim) {
			if (TextTimer > 0) {
				TextTimer -= Time.deltaTime;
				BodyShotText.SetActive (true);
			}
			if (TextTimer <= 0) {
				BodyShotText.SetActive (false);
				BodyTextAnim = false;
				TextTimer = 2f;
			}
		}

		// The back key freezes time, hides gameplay, opens the quit prompt and swaps the small
		// banner for the large one; NoButton reverses each step.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Time.timeScale = 0;
			GamePlay ();
			QuitPanel.SetActive (true);
		admob.Admob.Instance().removeNativeBanner ("GamePlaySmall");
			if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
				admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(400,350), admob.AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");
			}
			AudioListener.pause = true;
		}
		if (!GameComplete) {
			// Counted in scaled time, so it stops while timeScale is 0. Example: Timer 125.4 gives
			// Minutes 2 and Seconds 5.4, shown as "Timer 2 : 5".
			Timer -= Time.deltaTime;
			Minutes = Mathf.Floor (Timer / 60);
			Seconds = Timer % 60;
			// The 0 format rounds, so 59.7 would otherwise be shown as 60.
			if (Seconds > 59)
				Seconds = 59;
			if (Timer <= 0) {
				// Only a final Counter from 2 to 100 wins; 0, 1 or anything above 100 ends the
				// level as game over.
				if (DamageManager.Counter > 1 && DamageManager.Counter <= 100) {
					GameComplete = true;
				} else {
					GameOver = true;
				}
				Minutes = 0;
				Seconds = 0;
			}
			
			TimerText.text = string.Format ("Timer {0:0} : {1:0}", Minutes, Seconds);
		}
		// After the 3 s wait this block runs on every later frame: it shows at most one
		// interstitial, keeps gameplay hidden, shows the completion panel and rewrites the unlock
		// keys each time, without freezing time.
		if (GameComplete) {
			if (levelCompleteTimer > 0) {
				levelCompleteTimer -= Time.deltaTime;
			}
			if (levelCompleteTimer <= 0) {
				// Tries the Advertisement ad if it is ready and otherwise the fallback
				// interstitial.
				if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1 && adBool2 == false) {
					if (Advertisement.IsReady ()) {
						Advertisement.Show ();
						adBool2 = true;
					} else {
						AppLovin.ShowInterstitial ();
						adBool2 = true;
					}
				}
				GamePlay ();
				CompletePanel.SetActive (true);
			admob.Admob.Instance().removeNativeBanner ("GamePlaySmall");
				if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1 && NativeBanner == false) {
					admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(400,350), admob.AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");
					NativeBanner = true;
				}
				RewardCompletePanel.text = string.Format ("Reward: {00}", scoreEarned);
				
				AudioListener.pause = true;
				Gun.GetComponent<Gun> ().Zooming = false;
				// Scene name NN sets key LevelNN to 1; Levels reads LevelNN to unlock the button
				// for level NN+1, e.g. finishing scene "07" unlocks level 8.
				if (Application.loadedLevelName == "01") {
					PlayerPrefs.SetInt ("Level01", 1);
				}
				if (Application.loadedLevelName == "02") {
					PlayerPrefs.SetInt ("Level02", 1);
				}
				if (Application.loadedLevelName == "03") {
					PlayerPrefs.SetInt ("Level03", 1);
				}
				if (Application.loadedLevelName == "04") {
					PlayerPrefs.SetInt ("Level04", 1);
				}
				if (Application.loadedLevelName == "05") {
					PlayerPrefs.SetInt ("Level05", 1);
				}
				// Written on every completion, whatever the scene name.
				PlayerPrefs.SetInt ("TERRAIN", 1);
				if (Application.loadedLevelName == "06") {
					PlayerPrefs.SetInt ("Level06", 1);
				}
				if (Application.loadedLevelName == "07") {
					PlayerPrefs.SetInt ("Level07", 1);
				}
				if (Application.loadedLevelName == "08") {
					PlayerPrefs.SetInt ("Level08", 1);
				}
				if (Application.loadedLevelName == "09") {
					PlayerPrefs.SetInt ("Level09", 1);
				}
				if (Application.loadedLevelName == "10") {
					PlayerPrefs.SetInt ("Level10", 1);
				}
				if (Application.loadedLevelName == "11") {
					PlayerPrefs.SetInt ("Level11", 1);
				}
				if (Application.loadedLevelName == "12") {
					PlayerPrefs.SetInt ("Level12", 1);
				}
				if (Application.loadedLevelName == "13") {
					PlayerPrefs.SetInt ("Level13", 1);
				}
				if (Application.loadedLevelName == "14") {
					PlayerPrefs.SetInt ("Level14", 1);
				}
				if (Application.loadedLevelName == "15") {
					PlayerPrefs.SetInt ("Level15", 1);
				}
				if (Application.loadedLevelName == "16") {
					PlayerPrefs.SetInt ("Level16", 1);
				}
				if (Application.loadedLevelName == "17") {
					PlayerPrefs.SetInt ("Level17", 1);
				}
				if (Application.loadedLevelName == "18") {
					PlayerPrefs.SetInt ("Level18", 1);
				}
				if (Application.loadedLevelName == "19") {
					PlayerPrefs.SetInt ("Level19", 1);
				}
				if (Application.loadedLevelName == "20") {
					PlayerPrefs.SetInt ("Level20", 1);
				}
			
			}
		}
		

		
		if (GameOver) {
			if (levelFailTimer > 0) {
				levelFailTimer -= Time.deltaTime;
			}
			
			// The panel appears on the first frame levelFailTimer reaches zero, 2 s after GameOver.
			if (levelFailTimer <= 0) {
				// Tries three ad sources in turn, fetching or loading a replacement after showing
				// one; adBool limits this to a single attempt.
				if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1 && adBool == false) {
					if (HZInterstitialAd.IsAvailable ()) {
						HZInterstitialAd.Show ();
						HZInterstitialAd.Fetch ();
						adBool = true;
					} else if (Advertisement.IsReady ()) {
						Advertisement.Show ();
						adBool = true;
					} else {
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
						adBool = true;
					}
				}
				
				// Time is frozen here but not on completion, so Time.deltaTime is 0 from now on
				// and every timer in this script stops.
				Time.timeScale = 0;
				GamePlay ();
				GameOverPanel.SetActive (true);
				if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1 && NativeBanner == false) {
					admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(400,350), admob.AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");
					NativeBanner = true;
				}
				AudioListener.pause = true;
				Gun.GetComponent<Gun> ().Zooming = false;
			}
		}
		
		
	}

	/// <summary>
	/// Shared by the pause, quit, completion and game-over paths: hides the player, touch controls,
	/// map and HUD image and switches from the gun camera to the main camera. ResumeButton and
	/// NoButton switch them back.
	/// </summary>
	public void GamePlay ()
	{
		Player.SetActive (false);
		TouchManager.SetActive (false);
		Map.SetActive (false);
		GamePlayImage.SetActive (false);
		MainCamera.SetActive (true);
		GunCamera.SetActive (false);
	}

	/// <summary>
	/// Swaps to the large banner and, unless ads are unlocked, shows a ready Advertisement ad or
	/// else the fallback interstitial before freezing time and opening the pause panel.
	/// </summary>
	public void PauseButton ()
	{
	admob.Admob.Instance().removeNativeBanner ("GamePlaySmall");
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(400,350), admob.AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");
		}
			if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
				if (Advertisement.IsReady ()) {
					Advertisement.Show ();
				} else {
					AppLovin.ShowInterstitial ();
				}
			}
		Time.timeScale = 0;
		GamePlay ();
		PausePanel.SetActive (true);
		AudioListener.pause = true;
		Gun.GetComponent<Gun> ().Zooming = false;
	}

	/// <summary>
	/// Undoes PauseButton step by step and reapplies the environment choice.
	/// </summary>
	public void ResumeButton ()
	{
	admob.Admob.Instance().removeNativeBanner ("GamePanelLarge");
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(280,80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
		}
		if (MainMenu.Green) {
			Environment1.SetActive (true);
			Environment2.SetActive (false);
		} else {
			Environment2.SetActive (true);
			Environment1.SetActive (false);
		}
		Time.timeScale = 1;
		PausePanel.SetActive (false);
		AudioListener.pause = false;
		GunCamera.SetActive (true);
		MainCamera.SetActive (false);
		Player.SetActive (true);
		TouchManager.SetActive (true);
		Map.SetActive (true);
		GamePlayImage.SetActive (true);
	}

	/// <summary>
	/// Loads the next scene by build index; Counter is static, so it is zeroed before the load.
	/// </summary>
	public void NextButton ()
	{
	admob.Admob.Instance().removeNativeBanner ("GamePanelLarge");
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(280,80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
		}
		if (MainMenu.Green) {
			Environment1.SetActive (true);
			Environment2.SetActive (false);
		} else {
			Environment2.SetActive (true);
			Environment1.SetActive (false);
		}
		DamageManager.Counter = 0;
		Application.LoadLevel (Application.loadedLevel + 1);
	}

	/// <summary>
	/// Reloads the current build index, which runs Start again and resets the level state.
	/// </summary>
	public void RestartButton ()
	{
	admob.Admob.Instance().removeNativeBanner ("GamePanelLarge");
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(280,80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
		}
		if (MainMenu.Green) {
			Environment1.SetActive (true);
			Environment2.SetActive (false);
		} else {
			Environment2.SetActive (true);
			Environment1.SetActive (false);
		}
		DamageManager.Counter = 0;
		Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Closes the application from the quit prompt.
	/// </summary>
	public void YesButton ()
	{
		Application.Quit();
	}
	/// <summary>
	/// Closes the quit prompt and restores time, audio, cameras, player and HUD to how ResumeButton
	/// leaves them.
	/// </summary>
	public void NoButton()
	{
	admob.Admob.Instance().removeNativeBanner ("GamePanelLarge");
	Time.timeScale = 1;
	QuitPanel.SetActive(false);
	AudioListener.pause = false;
	GunCamera.SetActive (true);
	MainCamera.SetActive (false);
	Player.SetActive (true);
	TouchManager.SetActive (true);
	Map.SetActive (true);
	GamePlayImage.SetActive (true);
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(280,80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
		}
	}

	/// <summary>
	/// Loads build index 21 with LevelToLoad 0; the level-select handlers use the same scene index
	/// and static field.
	/// </summary>
	public void HomeButton ()
	{
	admob.Admob.Instance().removeNativeBanner ("GamePlaySmall");
		Levels.LevelToLoad = 0;
		Application.LoadLevel (21);
	}

	/// <summary>
	/// Closes the objective panel and turns on the movement that Start disabled, bringing up the
	/// touch controls, map and HUD.
	/// </summary>
	public void ContinueButton ()
	{
		if (PlayerPrefs.GetInt ("ADSUNLOCK") != 1) {
			admob.Admob.Instance().showNativeBannerRelative (new admob.AdSize(280,80), admob.AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
		}
	admob.Admob.Instance().removeNativeBanner ("GamePanelLarge");
		ObjectivePanel.SetActive (false);
		Player.GetComponent<FPSInputControllerMobile> ().enabled = true;
		TouchManager.SetActive (true);
		Map.SetActive (true);
		GamePlayImage.SetActive (true);
		ScopePanel.SetActive (false);
	}

}
