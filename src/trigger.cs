/*
 * Prints a fixed message each time another 2D collider enters this trigger.
 */
using UnityEngine;

public class trigger : MonoBehaviour {

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		print ("nmhv");
	}
}
