/*
 * At start shows sprites[back.number], so number must be a valid index into sprites.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	SpriteRenderer spriteRenderer;
	public Sprite[] sprites;
	public Background back;

	void Start () 
	{
		spriteRenderer=GetComponent<SpriteRenderer>();
		spriteRenderer.sprite=sprites[back.number];
	}
}
