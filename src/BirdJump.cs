/*
 * Controls a bird that stays kinematic and blinks a child object until the first key press, then
 * pushes upward on each key press. Hitting anything not named Roof ends play: the bird gets one
 * last push, falls as a trigger and starts spinning after a delay. Falling below -5.5 loads scene
 * 3. Sound effects play only when the sound setting is 1.
 */
using UnityEngine;

public class BirdJump : MonoBehaviour {

    public float UpForce;
    public float AnimSpeed;
    public float UpAnim;
    bool gameover;
    bool rotate;
    float y;

    public float time;
    public GameObject child;
    public GameObject lowerSprite;
    public float BlinkTime;

    Animator anim;

    public AudioClip clip;
    public AudioClip clip2;

    // Use this for initialization
    void Start () {

        // Starts the Off/On blink loop, which reschedules itself every BlinkTime until
        // CancelInvoke on the first key press.
        Invoke("Off", 0);

        gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
        anim = GetComponent<Animator>();
        
    }

	
	// Update is called once per frame
	void Update () {

        y = transform.position.y;

        if (Input.anyKeyDown && !gameover){

            gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
            anim.enabled = false;

            gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, UpForce));
            child.SetActive(false);

            GetComponent<AudioSource>().clip = clip;
            if(PlayerPrefs.GetInt("sound") == 1){
                GetComponent<AudioSource>().Play();
            }

            CancelInvoke();

            

        }

        // Pins x to 0 and z to 0, keeping only vertical motion.
        transform.position = new Vector3(0, y, 0);

        if(transform.position.y < -5.5){
            Application.LoadLevel(3);
        }

        if(rotate)
        {
            transform.Rotate(Vector3.back * AnimSpeed);
        }
		
	}

    void OnCollisionEnter2D(Collision2D col){

        if (col.gameObject.name != "Roof"){
        gameover = true;
        lowerSprite.GetComponent<Collider2D>().enabled = false;

        gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0, UpAnim));
        gameObject.GetComponent<Rigidbody2D>().gravityScale = 1;
        // As a trigger the bird no longer collides, so it falls through obstacles toward the -5.5
        // line.
        gameObject.GetComponent<Collider2D>().isTrigger = true;

        Invoke("PushUp", time);

        GetComponent<AudioSource>().clip = clip2;
        if (PlayerPrefs.GetInt("sound") == 1)
        {
            GetComponent<AudioSource>().Play();
        }
        
    }
}

    void PushUp()
    {
        rotate = true;
    }

    void On()
    {
        child.SetActive(true);
        Invoke("Off", BlinkTime);
    }

    void Off()
    {
        child.SetActive(false);
        Invoke("On", BlinkTime);
    }

}
