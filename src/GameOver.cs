/*
 * Blinks the object: it turns off at once, then Invoke switches it off and on every 0.65 seconds.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke ("Off", 0);
	}
	
	void On()
	{
		gameObject.SetActive (true);
		Invoke ("Off", 0.65f);
	}

	void Off()
	{
		gameObject.SetActive (false);
		Invoke ("On", 0.65f);
	}
}
