/*
 * Spins its sprite each frame and, on any key press, swaps it for the sprite matching the stored
 * Level value 1, 2 or 3; other values leave it unchanged.
 */
using UnityEngine;

public class CircleMenu : MonoBehaviour {

    public float speed;
    private SpriteRenderer spriteRenderer;
    public Sprite Circle;
    public Sprite Square;
    public Sprite Square1;

	// Use this for initialization
	void Start () {
        spriteRenderer = GetComponent<SpriteRenderer>();
        spriteRenderer.sprite = Circle;
	}
	
	// Update is called once per frame
	void Update () {

        // Rotation is applied per frame and not scaled by frame time, so spin speed follows the
        // frame rate.
        transform.Rotate(Vector3.back * speed * 3);

        if (Input.anyKeyDown){

        if(PlayerPrefs.GetInt("Level") == 1){
           spriteRenderer.sprite = Circle;
           }
           if(PlayerPrefs.GetInt("Level") == 2){
           spriteRenderer.sprite = Square;
           }
           if(PlayerPrefs.GetInt("Level") == 3){
           spriteRenderer.sprite = Square1;
           }

        }
	}
}
