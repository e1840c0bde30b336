/*
 * Start overrides the inspector timers and keeps the gazelle idle and still for 5 seconds. After
 * that, every frame plays the walk animation and moves it along its Bezier path at speed 3.
 */
using UnityEngine;

public class WalkAnimScript : MonoBehaviour {

	public GameObject Gazelle;
    public float Timer1, Timer2;

	// Use this for initialization
	void Start ()
    {
        Timer1 = 5;
        Timer2 = 2;
        Gazelle.GetComponent<Animation>().Play("Idle");
        Gazelle.GetComponent<BezierMover>().enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Timer1>0)
            Timer1 -= Time.deltaTime;

        if (Timer1 <= 0)
        {
            Gazelle.GetComponent<Animation>().Play("Walk");
            Gazelle.GetComponent<BezierMover>().enabled = true;
            Gazelle.GetComponent<BezierMover>().speed = 3f;
        }
	}
}
