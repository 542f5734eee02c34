/*
 * Moves a bird in a straight line at its momentum each frame and removes it once it is more than 6
 * units from the world origin. When the ball hits it, it plays the death animation, knocks the
 * ball upward and screeches.
 */
using UnityEngine;

public class BirdFly : MovingEnemy
{
	public Animator animator;
	public GameObject audioManager;

	void Update()
    {
		transform.position = (Vector2)transform.position + momentum * Time.deltaTime;
		// For a bird spawned at (4,2) flying left, the distance passes 6 once x is below about
		// -5.66.
		if ( transform.position.magnitude > 6.0f) {
			Destroy(gameObject);
		}

		GetComponent<SpriteRenderer>().flipX = ( momentum[0] < 0.0f );
	}

    void OnCollisionEnter2D( Collision2D collision )
    {
		if ( collision.gameObject.name == "object_ball" ) {
			animator.SetBool("isDed", true);
			// The collider is disabled so the ball can't hit it again during the 1 second before
			// it is destroyed.
			gameObject.GetComponent<Collider2D>().enabled = false;
			Destroy(gameObject, 1f);
			collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 80f));
			audioManager.GetComponent<AudioManager>().Play("birdScreech1", true);
		}
    }
}
