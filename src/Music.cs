/*
 * Music toggle button whose state is the parity of a counter saved as "count1". Odd means on: the
 * starting texture shows and the clip plays. Even means off: the Off texture shows and the music
 * stops. Start restores that state and writes "music" as 1 or 0. Each tap increments the counter,
 * flips the state and saves it.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public Texture Off;
	private Texture On;
	private int count;
	public AudioClip clip;

	void Start () 
	{
		PlayerPrefs.SetInt("music",1);	
		On=GetComponent<GUITexture>().texture;
		// PlayerPrefs.GetInt returns 0 when no count is saved, so music starts off on first run.
		count=PlayerPrefs.GetInt("count1");
		GetComponent<AudioSource>().clip=clip;
		if(count%2==0)
		{
			GetComponent<GUITexture>().texture=Off;
			GetComponent<AudioSource>().Stop();
		}
		if(count%2==1)
		{
			GetComponent<GUITexture>().texture=On;
			GetComponent<AudioSource>().Play();
		}
		GetComponent<AudioSource>().clip=clip;

		if(GetComponent<GUITexture>().texture==On)
		{
			PlayerPrefs.SetInt("music",1);
		}
		if(GetComponent<GUITexture>().texture==Off)
		{
			PlayerPrefs.SetInt("music",0);
		}
	}
	
	void OnMouseDown () 
	{
		count++;
		if(count%2==0)
		{
			PlayerPrefs.SetInt("music",0);	
			GetComponent<GUITexture>().texture=Off;
			GetComponent<AudioSource>().Stop();
		}
		if(count%2==1)
		{
			PlayerPrefs.SetInt("music",1);
			GetComponent<GUITexture>().texture=On;
			GetComponent<AudioSource>().Play();
		}
		PlayerPrefs.SetInt("count1",count);

	}

}
