using UnityEngine;

public class Handler : MonoBehaviour {

	public float x,y;

	// Use this for initialization
	void Start () 
	{
		// Fixes the aspect regardless of screen size; x=9, y=16 gives 0.5625.
		GetComponent<Camera>().aspect=x/y;
	}
}
