/*
 * Three level buttons, told apart by object name, share one selection. A tap shows Touched on the
 * tapped button, resets the other two to Default textures and saves the level under "Level" for
 * Squares to read.
 */
using UnityEngine;

public class LevelSelectionButtons : MonoBehaviour {

	public Texture Touched;
	public GameObject[] objects;
	public Texture[] Default;
	
	// Use this for initialization
	void Awake () 
	{
		// Each load makes CircleGame the selected button, so level 1 is the default.
		if(gameObject.name=="CircleGame")
		{
			GetComponent<GUITexture>().texture=Touched;
			
			objects[1].GetComponent<GUITexture>().texture=Default[0];
			objects[2].GetComponent<GUITexture>().texture=Default[1];
			PlayerPrefs.SetInt("Level",1);
		}
	}
	
	void OnMouseDown () 
	{
		if(gameObject.name=="CircleGame")
		{
			GetComponent<GUITexture>().texture=Touched;
			
			// objects must hold the buttons in the order CircleGame, Square, Square1. Each branch
			// resets the other two entries, giving Default[0] to the earlier one.
			objects[1].GetComponent<GUITexture>().texture=Default[0];
			objects[2].GetComponent<GUITexture>().texture=Default[1];
			PlayerPrefs.SetInt("Level",1);
		}
		
		if(gameObject.name=="Square")
		{
			GetComponent<GUITexture>().texture=Touched;
			
			objects[0].GetComponent<GUITexture>().texture=Default[0];
			objects[2].GetComponent<GUITexture>().texture=Default[1];
			PlayerPrefs.SetInt("Level",2);
		}
		
		if(gameObject.name=="Square1")
		{
			GetComponent<GUITexture>().texture=Touched;
			
			objects[0].GetComponent<GUITexture>().texture=Default[0];
			objects[1].GetComponent<GUITexture>().texture=Default[1];
		    PlayerPrefs.SetInt("Level",3);
		}
		
	}
}
