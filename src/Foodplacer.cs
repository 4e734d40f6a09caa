/*
 * Passes food between this object and its linked placer on each 2D trigger entry. If this object
 * shows food, it scores a point and plays its clip when the "sound" pref is 1. It then hides its
 * own sprite and shows its starting sprite on the placer.
 */
using UnityEngine;

public class Foodplacer : MonoBehaviour {

	private int count;
	public int score;
	SpriteRenderer spriteRenderer;
	Sprite foodSprite;
	public bool isUp, isDown;
	public bool select;
	public Foodplacer placer;
	public AudioClip clip;

	void Awake () 
	{
		spriteRenderer=GetComponent<SpriteRenderer>();
		foodSprite = spriteRenderer.sprite;
		isUp=true;
		isDown=false;
		// A selected placer starts without food.
		if(select==true)
		{
			spriteRenderer.sprite=null;
		}
		GetComponent<AudioSource>().clip=clip;
	}
			
	void OnTriggerEnter2D(Collider2D col)
	{
		// Even counts, starting at 0, set isUp and odd counts set isDown, so the two flags swap on
		// each hit.
		if(count%2==0)
		{
			isUp=true;
			isDown=false;
		}
		else
		{
			isUp=false;
			isDown=true;
		}
		count++;
		if(spriteRenderer.sprite!=null)
		{
			score++;
			if(PlayerPrefs.GetInt("sound")==1)
			{
				GetComponent<AudioSource>().Play();
			}
		}
		if(isUp)
		{
			spriteRenderer.sprite=null;
			placer.spriteRenderer.sprite=foodSprite;
		}
		else if(isDown)
		{
			spriteRenderer.sprite=null;
			placer.spriteRenderer.sprite=foodSprite;
		}
	}
}
