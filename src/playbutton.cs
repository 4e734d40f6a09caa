/*
 * One script serves three buttons, and the first true flag wins: play loads build scene 2, while
 * rate and morefun open store pages.
 */
using UnityEngine;

public class playbutton : MonoBehaviour {

	public bool play,rate,morefun;

	void OnMouseDown () 
	{
		if(play)
			{
				Application.LoadLevel(2);
			}		
		else if(rate)
			{
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.examplegames.amazingbird");
			}
		else if(morefun)
			{
				Application.OpenURL("https://play.google.com/store/search?q=example%20games");
			}

	}
}
