/*
 * Moves a cat in a straight line at its momentum and removes it beyond 6 units from the origin.
 * When the ball hits it, it plays the death animation, hisses and pushes the ball up with 200,
 * more than a bird's 80.
 */
using UnityEngine;

public class CatWalk : MovingEnemy
{
	public Animator animator;
	public GameObject audioManager;

	void Update()
    {
		transform.position = (Vector2)transform.position + momentum * Time.deltaTime;
		if ( transform.position.magnitude > 6.0f) {
			Destroy(gameObject);
		}

		GetComponent<SpriteRenderer>().flipX = ( momentum[0] < 0.0f );
	}

    void OnCollisionEnter2D( Collision2D collision )
    {
		if ( collision.gameObject.name == "object_ball" ) {
			animator.SetBool("isDed", true);
			// The collider is disabled so the dying cat can't be hit again before it is destroyed
			// one second later.
			gameObject.GetComponent<Collider2D>().enabled = false;
			Destroy(gameObject, 1f);
			collision.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 200f));
			audioManager.GetComponent<AudioManager>().Play("catHiss1", true);
		}
    }
}
