using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a level's scene as its scene file would. The example and the tests load levels with it.
/// </summary>
public static class LevelScene
{
	/// <summary>
	/// Loads level "01" to "20" and returns its level manager: Level16 for "16", General for the
	/// others.
	/// </summary>
	public static dynamic Load (string scene)
	{
		Application.LoadLevel (int.Parse (scene));
		Application.loadedLevelName = scene;
		GameObject manager = new GameObject ("Level");
		dynamic level = scene == "16" ? (MonoBehaviour)manager.AddComponent<Level16> () : manager.AddComponent<General> ();
		Wire (level);
		level.Gun.AddComponent<Gun> ();
		level.Player.AddComponent<FPSInputControllerMobile> ();
		level.Timer = 120f;
		Wire (new GameObject ("Objective").AddComponent<LevelsScript> ());

		GameObject deer = new GameObject ("Deer");
		deer.transform.position = new Vector3 (0, 0, 40);
		deer.AddComponent<Animation> ();
		deer.AddComponent<BezierMover> ().points = new Vector3[] { new Vector3 (0, 0, 40), new Vector3 (0, 0, 55), new Vector3 (10, 0, 70) };
		deer.AddComponent<JumpScript> ().Deer = deer;
		return level;
	}

	/// <summary>
	/// Gives each of the behaviour's GameObject and Text fields an object of the field's name.
	/// </summary>
	public static void Wire (MonoBehaviour behaviour)
	{
		foreach (FieldInfo field in behaviour.GetType ().GetFields ())
			if (field.FieldType == typeof (GameObject))
				field.SetValue (behaviour, new GameObject (field.Name));
			else if (field.FieldType == typeof (Text))
				field.SetValue (behaviour, new GameObject (field.Name).AddComponent<Text> ());
	}
}
