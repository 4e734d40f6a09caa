/*
 * A tap loads build scene 2, the same scene playbutton's play flag opens.
 */
using UnityEngine;

public class Replay : MonoBehaviour {

	void OnMouseDown () 
	{
		Application.LoadLevel (2);
	}
}
