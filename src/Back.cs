/*
 * Plays the assigned clip at start when the stored music setting is 1, and loads scene 0 when
 * Escape is pressed.
 */
using UnityEngine;

public class Back : MonoBehaviour {

    public AudioClip clip;
	

	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Application.LoadLevel(0);
        }
        
	}

    void Start()
    {
        GetComponent<AudioSource>().clip = clip;

        if (PlayerPrefs.GetInt("music") == 1)
        {
            GetComponent<AudioSource>().Play();
        }







    }



}
