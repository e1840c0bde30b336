/*
 * Moves a deer based on its distance from the object named Player. The deer starts idle and still.
 * Within 15 units it runs along its Bezier path at speed 7; beyond 50 it drops to a walk at speed
 * 3; beyond 70 it stops and goes idle.
 */
using UnityEngine;

public class JumpScript : MonoBehaviour {

    public GameObject Deer;
    public GameObject Player;
    bool Running;
    public float DistanceFromHunter;
    float Delay;

	// Use this for initialization
	void Start ()
    {
	    Player = GameObject.Find("Player");
        Delay = 1;
        Running = false;
        Deer.GetComponent<Animation>().Play("Idle");
        Deer.GetComponent<BezierMover>().enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
    {
        DistanceFromHunter = Vector3.Distance(Deer.transform.position, Player.transform.position);
        
            if (DistanceFromHunter <= 15f && !Running)
            {

                Deer.GetComponent<Animation>().Play("Run Fast");
                Deer.GetComponent<BezierMover>().enabled = true;
                Deer.GetComponent<BezierMover>().speed = 7f;
                Running = true;
            }

            // At 70 or more while running, this walk step and the idle step below both fire in one
            // frame, so idle is the result. Running is already false, so the deer can start
            // running again once the player is within 15.
            if (DistanceFromHunter >= 50f && Running)
            {

                Deer.GetComponent<Animation>().Play("Walk");
                Deer.GetComponent<BezierMover>().enabled = true;
                Deer.GetComponent<BezierMover>().speed = 3f;
                Running = false;
            }

            if (DistanceFromHunter >= 70f)
            {
                Deer.GetComponent<Animation>().Play("Idle");
                Deer.GetComponent<BezierMover>().enabled = false;
            }
        
	}
}
