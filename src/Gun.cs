using UnityEngine;

public class Gun : MonoBehaviour {

	/// <summary>
	/// True while the player looks through the scope. The level managers show the scope overlay
	/// from it and clear it when a panel comes up.
	/// </summary>
	public bool Zooming;
	/// <summary>
	/// Set once a shot is fired. Level13 starts its deer's run on it.
	/// </summary>
	public static bool shot;
}
