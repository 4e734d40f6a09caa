/*
 * Shows the saved high score with at least two digits, so 7 becomes 07.
 */
using UnityEngine;
using UnityEngine.UI;

public class Highscore : MonoBehaviour {

	public Text txt;
	int x;
	// Use this for initialization
	void Start () 
	{
		txt.text=PlayerPrefs.GetInt ("Highscore").ToString("00");
			}

}
