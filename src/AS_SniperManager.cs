/*
 * On Awake, finds the scene's AS_Environment (null if none) and stores it in the static
 * AS_SniperKit.Environment.
 */
using UnityEngine;

public class AS_SniperManager : MonoBehaviour
{

	public AS_SniperManager () 
	{
		
	}
	
	void Awake () 
	{
		AS_SniperKit.Environment = (AS_Environment)GameObject.FindObjectOfType (typeof(AS_Environment));
		
	}
	
	// Use this for initialization
	void Start ()
	{
		
		
		
	}
}
