using UnityEngine;

public class RunAnimScript : MonoBehaviour {

	public GameObject Gazelle;
    public float Timer1, Timer2;

	// Use this for initialization
	void Start ()
    {
        Gazelle.GetComponent<Animation>().Play("Idle");
        Gazelle.GetComponent<BezierMover>().enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Timer1 comes from the inspector. A value of 0 starts the run at once.
        if (Timer1 > 0)
            Timer1 -= Time.deltaTime;

        if (Timer1 <= 0)
        {
            // Runs every frame once the timer has reached zero, holding speed at 6.
            Gazelle.GetComponent<Animation>().Play("Run Fast");
            Gazelle.GetComponent<BezierMover>().enabled = true;
            Gazelle.GetComponent<BezierMover>().speed = 6f;
        }
        
	}
}
