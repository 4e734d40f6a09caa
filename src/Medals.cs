/*
 * At start picks one of four sprites from score.x: below 10 gives sprites[0], 10–19 sprites[1],
 * 20–29 sprites[2] and 30 or more sprites[3]. For example, 25 gives sprites[2].
 */
using UnityEngine;

public class Medals : MonoBehaviour {

	public CurrentScore score;
	public Sprite[] sprites;
	SpriteRenderer spriteRenderer;
	// Use this for initialization
	void Start () 
	{
		spriteRenderer=GetComponent<SpriteRenderer>();
		if(score.x<10)
		{
			spriteRenderer.sprite=sprites[0];
		}
		else if(score.x>=10 && score.x<20)
		{
			spriteRenderer.sprite=sprites[1];
		}
		else if(score.x>=20 && score.x<30)
		{
			spriteRenderer.sprite=sprites[2];
		}
		else if(score.x>=30)
		{
			spriteRenderer.sprite=sprites[3];
		}

	}
}
