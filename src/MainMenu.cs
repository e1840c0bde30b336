using UnityEngine;

public class MainMenu : MonoBehaviour {

	/// <summary>
	/// The menu's environment choice: true picks Environment1 in each level, false Environment2.
	/// </summary>
	public static bool Green;
	/// <summary>
	/// The menu's gun, 0 to 3 for Gun1 to Gun4.
	/// </summary>
	public static int SelectedGun;
}
