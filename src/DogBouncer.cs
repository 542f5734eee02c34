/*
 * A tap whose world y is below -2 summons the dog at the tap's x for a 1.2-second run. During the
 * first 20% of the run it is pushed upward with a fading force, its sprite switches from up to
 * down at half time, and at the end it is parked off screen. A new tap is accepted only while idle
 * or after 70% of a run. When the ball touches it, the ball gets an upward push and sometimes a
 * bark plays.
 */
using UnityEngine;

public class DogBouncer : MonoBehaviour
{
	bool isRunning = false;
	float phaseFactor = 0.0f;
	const float duration = 1.2f;

	public Camera cam;
	public Sprite DogeUp;
	public Sprite DogeDown;
	public GameObject audioManager;

    void Awake()
    {
		// y = -100 is the idle parking spot, reused when a run ends.
		gameObject.transform.position = new Vector2(0f, -100f);
    }

	void Update()
	{
		bool tapped = false;
		Vector2 tapPosition = new Vector2(0f, 0f);

		// Tap input
		tapped = Input.touches.Length > 0 && Input.touches[0].phase == TouchPhase.Began;
        if ( tapped ) {
            tapPosition = Input.touches[0].position;
        }

		// Check for taps near the dog
		if ( (!isRunning || phaseFactor > 0.7f) && tapped)
		{
			Vector2 pos = cam.ScreenToWorldPoint(tapPosition);
			// Only taps in the lower area of the play field start a run; the dog appears at y = -5
			// below the tap.
			if (pos[1] < -2.0f)
			{
				isRunning = true;
				phaseFactor = 0.0f;
				gameObject.transform.position = new Vector2(pos[0], -5.0f);
				gameObject.GetComponent<SpriteRenderer>().flipX = ( Random.value > 0.5f );
				gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0f);
			}
		}

		// Switch sprite according to phase
		if ( isRunning ) {
			// phaseFactor climbs from 0 to 1 over the duration; at 60 fps each frame adds about
			// 0.014, so a run lasts about 72 frames.
			phaseFactor += Time.deltaTime / duration;

			if ( phaseFactor < 0.5f) {
				gameObject.GetComponent<SpriteRenderer>().sprite = DogeUp;
			} else {
				gameObject.GetComponent<SpriteRenderer>().sprite = DogeDown;
			}
		}

		// Un-set running
		if ( phaseFactor >= 1.0f) {
			isRunning = false;
			phaseFactor = 0.0f;
			gameObject.transform.position = new Vector2(0f, -100f);
		}

		// Apply continuous bounce forward force at first phase of run
		if ( isRunning && phaseFactor < 0.2f ) {
			// The force is 8000 * (1 - p/0.2)^2 upward: 8000 at p = 0, 2000 at p = 0.1 and 0 at p
			// = 0.2.
			Vector2 forwardForce = new Vector2(0f, 1f) * Mathf.Pow(Mathf.Max(0f, 1f - (phaseFactor / 0.2f)), 2f) * 8000f;
			// The deltaTime * 50 factor equals 1 at 50 fps, so faster frame rates apply smaller
			// pushes per frame.
			gameObject.GetComponent<Rigidbody2D>().AddForce(forwardForce * Time.deltaTime * 50f);
		}
	}

	// On collision bounce the pinball upwards
	void OnCollisionEnter2D( Collision2D collision )
    {
		if ( collision.gameObject.tag.Equals("Ball") ) {
			collision.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(0f, 1f) * 50f );

			// Barks on 30% of hits; dogBark1 plays on 80% of those (24% of hits) and dogBark2 on
			// the rest (6%).
			if ( Random.value > 0.7f ) {
				if ( Random.value > 0.2f ) {
					audioManager.GetComponent<AudioManager>().Play("dogBark1", true);
				} else {
					audioManager.GetComponent<AudioManager>().Play("dogBark2", true);
				}
			}
		}
    }
}
