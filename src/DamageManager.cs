using UnityEngine;

public class DamageManager : MonoBehaviour {

	/// <summary>
	/// Kills in this level. Static, so the level managers and LevelsScript zero it on each load.
	/// </summary>
	public static int Counter;
}
