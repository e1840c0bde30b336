/*
 * Runs one hunting level. Start resets shared static state, applies the environment and gun chosen
 * in MainMenu, and shows the objective panel with movement off until ContinueButton is pressed.
 * Update counts down the level clock and turns static hit flags into score and timed hit labels.
 * After a short delay it reacts to GameComplete (set by LevelsScript) or GameOver by showing ads
 * and a result panel, and on completion it also saves progress. GamePlay is the shared step that
 * hides gameplay objects and switches to the main camera for pausing, quitting, completing and
 * failing; the button handlers undo it or load another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using Heyzap;
using UnityEngine.Advertisements;
using StartApp;

public class General : MonoBehaviour {

	/// <summary>
	/// One-shot guards for the interstitials. adBool covers the game-over ad and adBool2 the
	/// completion ad, since those branches run every frame once their delay ends.
	/// </summary>
	public bool adBool, adBool2;
	public static bool Test;
	public GameObject GunCamera;
    public GameObject MainCamera;
    public GameObject ActionCamera;
	public GameObject Scope;
	public GameObject Gun;
	/// <summary>
	/// Seconds left on the hit label. It is shared by the head-shot and body-shot displays and is
	/// reset to 2 whenever one of them finishes.
	/// </summary>
	private float TextTimer;
	/// <summary>
	/// Score for this attempt only. CASH in PlayerPrefs holds the total, which this class reads and
	/// shows but never writes.
	/// </summary>
	static public int scoreEarned;
	/// <summary>
	/// Any script can raise these on a hit. Update adds 30 for a head shot or 10 for a body shot
	/// and then clears the flag, so two raises in the same frame count only once.
	/// </summary>
	static public bool HeadScore;
	static public bool BodyScore;
	/// <summary>
	/// Each starts the 2-second head-shot or body-shot label in Update and is cleared when the
	/// label ends.
	/// </summary>
	static public bool BodyTextAnim;
	static public bool HeadTextAnim;
	/// <summary>
	/// These are static so other scripts, such as LevelsScript, can end the level. Start clears
	/// both because static values survive a scene reload.
	/// </summary>
	static public bool GameComplete;
	static public bool GameOver;
	public float Minutes;
	public float Seconds;
	/// <summary>
	/// Level time in seconds, counted down in Update until GameComplete. Start does not set it, so
	/// its starting value comes from the inspector.
	/// </summary>
	public float Timer;
	public UnityEngine.UI.Text TimerText;
	public UnityEngine.UI.Text RewardText;
	public UnityEngine.UI.Text RewardEarnedText;
	public UnityEngine.UI.Text RewardCompletePanel;
	public GameObject HeadShotText;
	public GameObject BodyShotText;
	public GameObject PausePanel;
	public GameObject QuitPanel;
	public GameObject CompletePanel;
	public GameObject GameOverPanel;
	public GameObject ObjectivePanel;
    public GameObject Player;
    public GameObject TouchManager;
    public GameObject Map;
	public GameObject GamePlayImage;
	public GameObject ScopePanel;
    /// <summary>
    /// Seconds to wait after GameComplete (3) or GameOver (2) before the result panel and ads
    /// appear.
    /// </summary>
    float levelCompleteTimer, levelFailTimer;
	public GameObject Gun1;
	public GameObject Gun2;
	public GameObject Gun3;
	public GameObject Gun4;
    public GameObject Environment1;
    public GameObject Environment2;
    public float delay;
    bool environmentReapplied;

    /// <summary>
    /// Shared by the completion and game-over branches, so the large native banner is shown at most
    /// once per scene load.
    /// </summary>
    bool NativeBanner;

	// Use this for initialization
	void Start ()
	{
        NativeBanner = false;
        Admob.Instance().removeNativeBanner("Loading1");
        Admob.Instance().removeNativeBanner("Loading2");
		Test = true;
        delay = 1f;
        // The level's kill count starts at zero. LevelsScript compares it with its target.
        DamageManager.Counter = 0;
        environmentReapplied = false;
		ScopePanel.active = false;
        GunCamera.active = true;
        MainCamera.active = false;
        adBool = false;
        adBool2 = false;
		scoreEarned = 0;
		// Restores normal time and, further down, unpaused audio. Pausing and game over set
		// timeScale to 0, and the buttons that load a scene do not reset it.
		Time.timeScale = 1;
        BodyTextAnim = false;
		HeadTextAnim = false;
		HeadScore = false;
		BodyScore = false;
		GameComplete = false;
        GameOver = false;

        levelFailTimer = 2f;
        levelCompleteTimer = 3f;
       
        TextTimer = 2;
		ObjectivePanel.active = true;
        // Movement stays off while the objective panel is up. ContinueButton turns it on.
        Player.GetComponent<FPSInputControllerMobile>().enabled = false;
        PausePanel.active = false;
        QuitPanel.active = false;
        CompletePanel.active = false;
        GameOverPanel.active = false;
        Player.active = true;
        TouchManager.active = false;
        Map.active = false;
        GamePlayImage.active = false;
        AudioListener.pause = false;


        if (MainMenu.Green)
        {
            Environment1.gameObject.active = true;
            Environment2.gameObject.active = false;
        }
        else
        {
            Environment2.gameObject.active = true;
            Environment1.gameObject.active = false;
        }
        
        // SelectedGun values 0 to 3 each show exactly one of the four guns. Any other value leaves
        // all four as they were placed in the scene.
        switch (MainMenu.SelectedGun)
        {
            case 0:
                Gun1.gameObject.active = true;
                Gun2.gameObject.active = false;
                Gun3.gameObject.active = false;
                Gun4.gameObject.active = false;
                break;

            case 1:
                Gun1.gameObject.active = false;
                Gun2.gameObject.active = true;
                Gun3.gameObject.active = false;
                Gun4.gameObject.active = false;
                break;

            case 2:
                Gun1.gameObject.active = false;
                Gun2.gameObject.active = false;
                Gun3.gameObject.active = true;
                Gun4.gameObject.active = false;
                break;

            case 3:
                Gun1.gameObject.active = false;
                Gun2.gameObject.active = false;
                Gun3.gameObject.active = false;
                Gun4.gameObject.active = true;
                break;
        }
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        Debug.Log("Total Earned So Far: "+PlayerPrefs.GetInt("CASH").ToString());

        if (delay > 0f)
            delay -= Time.deltaTime;

        // Applies the environment choice a second time after delay (1 s). The environmentReapplied
        // flag keeps it to one run.
        if (delay <= 0 && !environmentReapplied)
        {

            if (MainMenu.Green)
            {
                Environment1.gameObject.active = true;
                Environment2.gameObject.active = false;
                environmentReapplied = true;
            }

            else
            {
                Environment2.gameObject.active = true;
                Environment1.gameObject.active = false;
                environmentReapplied = true;
            }
        }
        // The scope overlay follows the gun's Zooming state every frame. Pausing and the end
        // states clear Zooming, so the scope closes on the next frame.
        if (Gun.GetComponent<Gun>().Zooming)
        {
            ScopePanel.active = true;
            Scope.active = true;
        }
        else
        {
            Scope.active = false;
            ScopePanel.active = false;
        }

		if (HeadScore)
		{
			scoreEarned += 30;
			HeadScore = false;
		}

		if (BodyScore)
		{
			scoreEarned += 10;
			BodyScore = false;
		}

        // Format index {00} is placeholder 0. CASH shows this attempt's score and Total CASH shows
        // the stored PlayerPrefs value.
        RewardEarnedText.text = string.Format("CASH: {00}", scoreEarned);
        RewardText.text = string.Format("Total CASH: {00}", PlayerPrefs.GetInt("CASH").ToString());

		// While a label shows, TextTimer drops each frame; at zero the label hides and the timer
		// resets to 2. If both flags are set together, both blocks decrement the same timer, so
		// each label lasts about 1 second.
		if (HeadTextAnim)
		{
			if (TextTimer > 0) 
			{
				TextTimer -= Time.deltaTime;
				HeadShotText.active = true;
			}
			
			if (TextTimer <= 0) 
			{
				HeadShotText.active = false;
				HeadTextAnim = false;
				TextTimer = 2;
			}
		}

        if (BodyTextAnim)
        {
            if (TextTimer > 0)
            {
                TextTimer -= Time.deltaTime;
                BodyShotText.active = true;
            }

            if (TextTimer <= 0)
            {
                BodyShotText.active = false;
                BodyTextAnim = false;
                TextTimer = 2;
            }
        }

        // Escape stops time, hides gameplay and opens the quit panel with the large banner.
        // YesButton then quits, and NoButton reverses these steps.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Time.timeScale = 0;
            GamePlay();
            QuitPanel.active = true;
            Admob.Instance().removeNativeBanner("GamePlaySmall");
            if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            {
                Admob.Instance().showNativeBannerRelative(new AdSize(400, 350), AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");
            }
            AudioListener.pause = true;
        }

		// Worked example: Timer 125.4 gives Minutes 2 and Seconds 5.4, shown as 2 : 5. Seconds is
		// capped at 59 because the {1:0} format rounds, so 59.6 would otherwise show as 60.
		if (!GameComplete)
		{
			Timer -= Time.deltaTime;
			Minutes = Mathf.Floor (Timer / 60);
			Seconds = Timer % 60;
			
			if (Seconds > 59)
				Seconds = 59;
			
			// Once the clock runs out, GameOver is raised every frame until GameComplete is set,
			// and the display holds 0 : 0.
			if (Timer <= 0)
            {
				GameOver = true;
				Minutes = 0;
				Seconds = 0;
			}
			
			TimerText.text = string.Format ("Timer {0:0} : {1:0}", Minutes, Seconds);
		}
	
		// Completion waits levelCompleteTimer (3 s) and then runs this block every frame. Unlike
		// game over, time is not frozen here.
		if (GameComplete)
		{
            if(levelCompleteTimer>0)
                  levelCompleteTimer -= Time.deltaTime;
            
              if(levelCompleteTimer<=0)
              {
                   
                   // INTERSTITIAL HIDE & SHOW STARTS
                   if (PlayerPrefs.GetInt("ADSUNLOCK")!=1 && !adBool2)
                   {
                   
                   if (Advertisement.IsReady())
                   {
                       Advertisement.Show();
                       adBool2 = true;
                   }
                   else
                   {
                       AppLovin.ShowInterstitial();
                       adBool2 = true;
                   }
                   }
                   
                   GamePlay();
                   ActionCamera.active = false;
                   CompletePanel.active = true;
                   Admob.Instance().removeNativeBanner("GamePlaySmall");
                   if (PlayerPrefs.GetInt("ADSUNLOCK") != 1 && !NativeBanner)
                   {
                       Admob.Instance().showNativeBannerRelative(new AdSize(400, 350), AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");
                       NativeBanner = true;
                   }
                   
                   RewardCompletePanel.text = string.Format("CASH: {00}", scoreEarned);
                   AudioListener.pause = true;
                   // Clearing Zooming lets the scope check above hide the scope on the next frame.
                   Gun.GetComponent<Gun>().Zooming = false;

				// Marks the finished level as done under the key LevelNN, taken from the scene
				// name; for example, scene 07 sets Level07 to 1. Scene names outside 01 to 20
				// store no level key.
				if(Application.loadedLevelName=="01")
				{
					PlayerPrefs.SetInt("Level01", 1);
				}

				if(Application.loadedLevelName=="02")
				{
					PlayerPrefs.SetInt("Level02", 1);
				}

				if(Application.loadedLevelName=="03")
				{
					PlayerPrefs.SetInt("Level03", 1);
				}

				if(Application.loadedLevelName=="04")
				{
					PlayerPrefs.SetInt("Level04", 1);
				}

				if(Application.loadedLevelName=="05")
				{
					PlayerPrefs.SetInt("Level05", 1);
				}
				
				// TERRAIN is set to 1 on completing any level, not only the levels checked before
				// this line.
				PlayerPrefs.SetInt("TERRAIN", 1);

				if(Application.loadedLevelName=="06")
				{
					PlayerPrefs.SetInt("Level06", 1);
				}
				
				if(Application.loadedLevelName=="07")
				{
					PlayerPrefs.SetInt("Level07", 1);
				}
				
				if(Application.loadedLevelName=="08")
				{
					PlayerPrefs.SetInt("Level08", 1);
				}
				
				if(Application.loadedLevelName=="09")
				{
					PlayerPrefs.SetInt("Level09", 1);
				}
				
				if(Application.loadedLevelName=="10")
				{
					PlayerPrefs.SetInt("Level10", 1);
				}

				if(Application.loadedLevelName=="11")
				{
					PlayerPrefs.SetInt("Level11", 1);
				}
				
				if(Application.loadedLevelName=="12")
				{
					PlayerPrefs.SetInt("Level12", 1);
				}
				
				if(Application.loadedLevelName=="13")
				{
					PlayerPrefs.SetInt("Level13", 1);
				}
				
				if(Application.loadedLevelName=="14")
				{
					PlayerPrefs.SetInt("Level14", 1);
				}
				
				if(Application.loadedLevelName=="15")
				{
					PlayerPrefs.SetInt("Level15", 1);
				}

                if (Application.loadedLevelName == "16")
                {
                    PlayerPrefs.SetInt("Level16", 1);
                }
				
				if(Application.loadedLevelName=="17")
				{
					PlayerPrefs.SetInt("Level17", 1);
				}
				
				if(Application.loadedLevelName=="18")
				{
					PlayerPrefs.SetInt("Level18", 1);
				}
				
				if(Application.loadedLevelName=="19")
				{
					PlayerPrefs.SetInt("Level19", 1);
				}
				
				if(Application.loadedLevelName=="20")
				{
					PlayerPrefs.SetInt("Level20", 1);
				}

              }

			
		}

        if (GameOver)
        {
            if(levelFailTimer>0)
                  levelFailTimer -= Time.deltaTime;

            // The panel appears on the first frame the countdown reaches 0.
            if (levelFailTimer <= 0)
            {

                // The interstitial is tried once, in this order: Heyzap, then Unity Ads, then
                // StartApp. Fetch and loadAd request the next ad after one is shown.
                if (PlayerPrefs.GetInt("ADSUNLOCK") != 1 && !adBool)
                {

                    if (HZInterstitialAd.IsAvailable())
                    {
                        HZInterstitialAd.Show();
                        HZInterstitialAd.Fetch();
                        adBool = true;

                    }
                    else if (Advertisement.IsReady())
                    {
                        Advertisement.Show();
                        adBool = true;
                    }

                    else
                    {
                        StartAppWrapper.showAd();
                        StartAppWrapper.loadAd();
                        adBool = true;
                    }
                }
                
                // Freezes time. The countdown above has already reached zero, so this block keeps
                // running every frame with a deltaTime of 0.
                Time.timeScale = 0;
                GamePlay();
                GameOverPanel.active = true;
                Admob.Instance().removeNativeBanner("GamePlaySmall");
                if (PlayerPrefs.GetInt("ADSUNLOCK") != 1 && !NativeBanner)
                {
                    Admob.Instance().showNativeBannerRelative(new AdSize(400, 350), AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");
                    NativeBanner = true;
                }
                AudioListener.pause = true;
                Gun.GetComponent<Gun>().Zooming = false;

                
            }

        }
	}

    /// <summary>
    /// Shared by pause, quit, completion and failure. It hides the player, touch controls, map and
    /// gameplay image and swaps from the gun camera to the main camera. ResumeButton and NoButton
    /// undo it step by step.
    /// </summary>
    public void GamePlay()
    {
		Player.active = false;
        TouchManager.active = false;
        Map.active = false;
        GamePlayImage.active = false;
        MainCamera.active = true;
        GunCamera.active = false;
    }
	
	/// <summary>
	/// Unless ADSUNLOCK is 1, swaps the small gameplay banner for the large one and shows an
	/// interstitial on every pause (Unity Ads if ready, otherwise AppLovin). It then freezes time
	/// and opens the pause panel.
	/// </summary>
	public void PauseButton ()
    {
        Admob.Instance().removeNativeBanner("GamePlaySmall");
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(400, 350), AdPosition.BOTTOM_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePanelLarge");

            if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
            {
                if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                }
                else
                {
                    AppLovin.ShowInterstitial();
                }
            }
        }
        
        Time.timeScale = 0;
        GamePlay();
        PausePanel.active = true;
        AudioListener.pause = true;
        Gun.GetComponent<Gun>().Zooming = false;
    }

	/// <summary>
	/// Undoes PauseButton and GamePlay. The large banner goes back to the small one, time and audio
	/// run again, and the gun camera and gameplay objects come back on.
	/// </summary>
	public void ResumeButton ()
    {
        Admob.Instance().removeNativeBanner("GamePanelLarge");
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
        }
        
		Time.timeScale = 1;
		PausePanel.active = false;
        AudioListener.pause = false;
        GunCamera.active = true;
		MainCamera.active = false;
		Player.active = true;
        TouchManager.active = true;
        Map.active = true;
        GamePlayImage.active = true;
	}

    /// <summary>
    /// Loads the next scene in build order, for example from build index 4 to 5, with the kill
    /// counter reset.
    /// </summary>
    public void NextButton()
    {
        Admob.Instance().removeNativeBanner("GamePanelLarge");
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
        }
        
        if (MainMenu.Green)
        {
            Environment1.gameObject.active = true;
            Environment2.gameObject.active = false;
        }

        else
        {
            Environment2.gameObject.active = true;
            Environment1.gameObject.active = false;
        }

        DamageManager.Counter = 0;
		Application.LoadLevel (Application.loadedLevel+1);
	}

	/// <summary>
	/// Reloads the current scene. Start then resets time, audio and the level state.
	/// </summary>
	public void RestartButton ()
    {
        Admob.Instance().removeNativeBanner("GamePanelLarge");
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
        }
        
        if (MainMenu.Green)
        {
            Environment1.gameObject.active = true;
            Environment2.gameObject.active = false;
        }

        else
        {
            Environment2.gameObject.active = true;
            Environment1.gameObject.active = false;
        }
        DamageManager.Counter = 0;
		Application.LoadLevel (Application.loadedLevel);
	}

	public void YesButton ()
    {
        Application.Quit();
	}

	/// <summary>
	/// Closes the quit panel opened by Escape and restores play the same way ResumeButton does.
	/// </summary>
	public void NoButton ()
    {
        Admob.Instance().removeNativeBanner("GamePanelLarge");
        Time.timeScale = 1;
		QuitPanel.active = false;
        AudioListener.pause = false;
        GunCamera.active = true;
        MainCamera.active = false;
        Player.active = true;
        TouchManager.active = true;
        Map.active = true;
        GamePlayImage.active = true;
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
        }
	}

	/// <summary>
	/// Removes both banners before leaving so neither stays over the loaded scene.
	/// </summary>
	public void HomeButton ()
    {
        Admob.Instance().removeNativeBanner("GamePanelLarge");
        Admob.Instance().removeNativeBanner("GamePlaySmall");
        Levels.LevelToLoad = 0;
		Application.LoadLevel (21);
	}

	/// <summary>
	/// Runs when the objective panel is dismissed. It turns on the movement controller that Start
	/// turned off and shows the gameplay controls and map.
	/// </summary>
	public void ContinueButton ()
    {
        if (PlayerPrefs.GetInt("ADSUNLOCK") != 1)
        {
            Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "ca-app-pub-0000000000000000/0000000000", "GamePlaySmall");
        }
        
        Admob.Instance().removeNativeBanner("GamePanelLarge");
		ObjectivePanel.active = false;
        Player.GetComponent<FPSInputControllerMobile>().enabled = true;
        TouchManager.active = true;
        Map.active = true;
        GamePlayImage.active = true;
		ScopePanel.active = false;
	}
}
