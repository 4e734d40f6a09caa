/*
 * Sound toggle that works like Music but drives no audio. The parity of the saved "count" chooses
 * on (odd, starting texture) or off (even, Off texture). Start writes "sound" as 1 or 0, and each
 * tap flips and saves the state. Foodplacer plays its clip only when "sound" is 1.
 */
using UnityEngine;

public class SoundSwitch : MonoBehaviour {

	public Texture Off;
	private Texture On;
	private int count;
	
	void Start () 
	{
		PlayerPrefs.SetInt("sound",1);	
		On=GetComponent<GUITexture>().texture;
		// With no saved count, GetInt gives 0, so sound starts off on first run.
		count=PlayerPrefs.GetInt("count");
		if(count%2==0)
		{
			GetComponent<GUITexture>().texture=Off;
		}
		if(count%2==1)
		{
			GetComponent<GUITexture>().texture=On;
		}
		if(GetComponent<GUITexture>().texture==On)
		{
			PlayerPrefs.SetInt("sound",1);
		}
		if(GetComponent<GUITexture>().texture==Off)
		{
			PlayerPrefs.SetInt("sound",0);
		}
	}
	
	void OnMouseDown () 
	{
		count++;
		if(count%2==0)
		{
			PlayerPrefs.SetInt("sound",0);	
			GetComponent<GUITexture>().texture=Off;
		}
		if(count%2==1)
		{
			PlayerPrefs.SetInt("sound",1);
			GetComponent<GUITexture>().texture=On;
		}
		PlayerPrefs.SetInt("count",count);
	}
}
