using UnityEngine;

/// <summary>
/// Moves its object along a Bezier curve through the inspector's control points, speed units a
/// second, while enabled. It stops at the curve's end.
/// </summary>
public class BezierMover : MonoBehaviour {

	public Vector3[] points;
	public float speed;
	// How far along the curve (0 to 1) the object has come.
	float t;

	// Update is called once per frame
	void Update ()
	{
		// Walks the curve in short chords until this frame's distance is used up.
		float left = speed * Time.deltaTime;
		while (left > 0 && t < 1)
		{
			float next = Mathf.Min (t + 0.01f, 1);
			Vector3 target = Point (next);
			float length = Vector3.Distance (transform.position, target);
			if (length > left)
			{
				transform.position = transform.position + (target - transform.position) * (left / length);
				return;
			}
			transform.position = target;
			left -= length;
			t = next;
		}
	}

	// De Casteljau: the point at u (0 to 1) on the curve.
	Vector3 Point (float u)
	{
		Vector3[] p = (Vector3[])points.Clone ();
		for (int n = p.Length - 1; n > 0; n--)
			for (int i = 0; i < n; i++)
				p[i] = p[i] + (p[i + 1] - p[i]) * u;
		return p[0];
	}
}
