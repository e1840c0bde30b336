/*
 * Sets the kill target and objective text for the loaded level from its scene name, 01 to 20. Each
 * frame it marks the level complete by setting General.GameComplete once DamageManager.Counter
 * reaches that target.
 */
using UnityEngine;

using UnityEngine.UI;

public class LevelsScript : MonoBehaviour {

	public int counter;
    public Text ObjectiveText;

	// Use this for initialization
	void Start () 
	{
        // Zeroes the shared static kill count so kills from a previous scene do not count toward
        // this target.
        DamageManager.Counter = 0;

		// A scene name outside 01 to 20 matches no branch and leaves counter at its inspector
		// value.
		if(Application.loadedLevelName=="01")
		{
			counter = 1;
            // string.Format with no placeholders returns the text unchanged; the extra empty
            // argument is ignored.
            ObjectiveText.text = string.Format("Kill 1 Deer", "");
        }

		if(Application.loadedLevelName=="02")
		{
			counter = 2;
            ObjectiveText.text = string.Format("Kill Two Deers", "");
        }

		if(Application.loadedLevelName=="03")
		{
			counter = 3;
            ObjectiveText.text = string.Format("Kill Three Deers", "");
        }

		if(Application.loadedLevelName=="04")
		{
			counter = 2;
            ObjectiveText.text = string.Format("Kill atleast 2 Deers With HeadShot", "");
        }

		if(Application.loadedLevelName=="05")
		{
			counter = 10;
            ObjectiveText.text = string.Format("Bonus Round: Hunt for as many as deers you can in given time", "");
        }

		if(Application.loadedLevelName=="06")
		{
			counter = 5;
            ObjectiveText.text = string.Format("Hunt for 5 Deers and earn some Cash", "");
        }

		if(Application.loadedLevelName=="07")
		{
			counter = 2;
            ObjectiveText.text = string.Format("Hunt for 2 Deers with Headshot in a Row", "");
        }

		if(Application.loadedLevelName=="08")
		{
			counter = 8;
            ObjectiveText.text = string.Format("Kill 8 deers in Given Time to Complete this Mission", "");
        }

		if(Application.loadedLevelName=="09")
		{
			counter = 4;
            ObjectiveText.text = string.Format("Hunt atleast 4 Deers with Shot in Head ", "");
        }

		if(Application.loadedLevelName=="10")
		{
			counter = 10;
            ObjectiveText.text = string.Format("Bonus Round: Hunt for as many as deers you can in given time ", "");
        }

		if(Application.loadedLevelName=="11")
		{
			counter = 10;
            ObjectiveText.text = string.Format("Go for 10 Deers and Complete the Mission", "");
        }

		if(Application.loadedLevelName=="12")
		{
			counter = 6;
            ObjectiveText.text = string.Format("Kill 6  deers with shot in the Head ", "");
        }

		if(Application.loadedLevelName=="13")
		{
			counter = 6;
            ObjectiveText.text = string.Format("Hunt for 6 Deers, go for Headshots only...", "");
        }

		if(Application.loadedLevelName=="14")
		{
			counter = 5;
            ObjectiveText.text = string.Format("Hunt for 5 Deers with Headshot in a row...", "");
        }

		if(Application.loadedLevelName=="15")
		{
			counter = 10;
            ObjectiveText.text = string.Format("Bonus Round: Hunt for as many as deers you can in given time ", "");
        }

		if(Application.loadedLevelName=="16")
		{
			counter = 12;
            ObjectiveText.text = string.Format("Kill 12 Deers in Time to Successfully Complete this Mission", "");
        }

		if(Application.loadedLevelName=="17")
		{
			counter = 10;
            ObjectiveText.text = string.Format("Kill 10 Deers with headshots in Time this Mission", "");
        }

		if(Application.loadedLevelName=="18")
		{
			counter = 10;
            ObjectiveText.text = string.Format("Kill atleast 10 Deers with headshots", "");
        }

		if(Application.loadedLevelName=="19")
		{
			counter = 15;
            ObjectiveText.text = string.Format("Kill 15  deers with shot in the Head ", "");
        }

		if(Application.loadedLevelName=="20")
		{
			counter = 10;
            ObjectiveText.text = string.Format("Bonus Round: Hunt for as many as deers you can in given time ", "");
		}
	}
	
	// Update is called once per frame
	void Update ()
    {

		// The check is >= so overshooting still completes the level. For example, in scene 04 the
		// target is 2 and the second increment completes it. Only Counter is compared; what raises
		// Counter decides whether head shots matter. The flag is not cleared here; General.Start
		// clears it on load.
		if (DamageManager.Counter >= counter)
		{
            General.GameComplete = true;
		}

	}
}
