/*
 * Shows a randomly chosen background sprite when the object wakes.
 */
using UnityEngine;

public class Background : MonoBehaviour {

    private SpriteRenderer spriteRenderer;

    public Sprite[] sprites;
    public int number;

	// Use this for initialization
	void Awake () {

        spriteRenderer = GetComponent<SpriteRenderer>();

        // Integer Range excludes 4, giving 0 to 3, so sprites needs at least four entries.
        number = Random.Range(0, 4);

        spriteRenderer.sprite = sprites[number];
		
	}
}
