/*
 * A falling leaf that sways: it starts up to 2 units left or right of its spawn point, and each
 * frame its horizontal momentum is replaced by a sine of level time while the vertical momentum
 * set by the spawn point is kept. When the ball hits it, it swaps to the dead sprite, disables its
 * collider, sets the ball's velocity to the collision's relative velocity and is removed after one
 * second.
 */
using UnityEngine;

public class LeafFall : MovingEnemy
{
	public GameObject audioManager;
	public Sprite leafDed;

	void Start()
	{
		transform.position = (Vector2)transform.position + new Vector2((Random.value - 0.5f)*4f, 0f);
	}

	void Update()
    {
		// Amplitude 0.7 units per second and period 2π/1.5 ≈ 4.2 s; because it depends on level
		// time, all leaves sway in step.
		momentum[0] = Mathf.Sin(GameManager.levelTime * 1.5f) * 0.7f;

		transform.position = (Vector2)transform.position + momentum * Time.deltaTime;
		
		if ( transform.position.magnitude > 6.0f) {
			Destroy(gameObject);
		}

		// Flips when moving right, the opposite of the bird and cat sprites.
		GetComponent<SpriteRenderer>().flipX = ( momentum[0] > 0.0f );
	}

	void OnCollisionEnter2D( Collision2D collision )
    {
		if ( collision.gameObject.name == "object_ball" ) {
			gameObject.GetComponent<Collider2D>().enabled = false;
			gameObject.GetComponent<SpriteRenderer>().sprite = leafDed;
			Destroy(gameObject, 1f);
			collision.gameObject.GetComponent<Rigidbody2D>().velocity = collision.relativeVelocity;
			audioManager.GetComponent<AudioManager>().Play("branchBrush1", true);
		}
    }
}
