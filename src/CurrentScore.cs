/*
 * Shows the stored Current score with at least two digits, so 7 appears as 07, and keeps the value
 * in x.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentScore : MonoBehaviour {

    public Text txt;
    public int x;

	// Use this for initialization
	void Awake () {
        txt.text = PlayerPrefs.GetInt("Current").ToString("00");
        x = PlayerPrefs.GetInt("Current");
	}
}
