using UnityEngine;

public class GunRotation : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
	}

	// Update is called once per frame
	void Update ()
    {
        // Turns -1 degree per frame on Y, so speed depends on frame rate: 60 fps gives 60 degrees
        // a second.
        transform.Rotate(0, -1, 0);

	}
}
