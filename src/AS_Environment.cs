using UnityEngine;

public class AS_Environment : MonoBehaviour
{
	
	/// <summary>
	/// Wind vector read by other sniper-kit scripts through AS_SniperKit.Environment.
	/// </summary>
	public Vector3 WindSpeed;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
