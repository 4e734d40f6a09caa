/*
 * Activates only the object that matches the saved "Level": 1 for Circle, 2 for Square and 3 for
 * Square1. It also spins this object about the back axis every frame.
 */
using UnityEngine;

public class Squares : MonoBehaviour {

	public float speed;
	public GameObject Circle,Square,Square1;

	// Use this for initialization
	void Start () 
	{
		if(PlayerPrefs.GetInt("Level")==1)
		{
			Circle.SetActive(true);
			Square.SetActive(false);
			Square1.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level")==2)
		{
			Circle.SetActive(false);
			Square.SetActive(true);
			Square1.SetActive(false);
		}
		if(PlayerPrefs.GetInt("Level")==3)
		{
			Circle.SetActive(false);
			Square.SetActive(false);
			Square1.SetActive(true);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Rotation is per frame and not scaled by deltaTime, so speed 2 at 60 fps turns 120
		// degrees a second.
		transform.Rotate(Vector3.back*speed);
	}
}
