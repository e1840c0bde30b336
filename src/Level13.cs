/*
 * Keeps the deer idling in place until the gun has been fired or the player comes within 60 units,
 * then after 0.5 s starts its run animation and enables its BezierMover at speed 7.
 */
using UnityEngine;

public class Level13 : MonoBehaviour
{
	public GameObject Deer;
	public GameObject Player;
	public float DistancefromHunter;
	public float Delay;
	public bool Check;
	
	
	// Use this for initialization
	void Start ()
	{
		Check = false;
		Delay = 0.5f;
		Player = GameObject.Find ("Player");
		Deer.GetComponent<Animation> ().Play ("Idle");
		Deer.GetComponent<BezierMover> ().enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		DistancefromHunter = Vector3.Distance (Deer.transform.position, Player.transform.position);
		if (Gun.shot || DistancefromHunter <= 60) {
			// Delay counts down only on frames where that trigger holds.
			if (Delay > 0) {
				Delay -= Time.deltaTime;
			}
			if (Delay <= 0) {
				Deer.GetComponent<Animation> ().Play ("Run Fast");
				Deer.GetComponent<BezierMover> ().enabled = true;
				Deer.GetComponent<BezierMover> ().speed = 7;
			}
		}
	}
}
