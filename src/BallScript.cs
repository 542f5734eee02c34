/*
 * Reports every collision the ball makes through the static OnCollision event and plays one of two
 * bounce sounds, louder for harder, more head-on impacts. Rigidbody2D simulation follows
 * GameManager's pause state. Awake reads the current state, because a ball created while paused
 * would otherwise miss the pause event.
 */
using UnityEngine;

public class BallScript : MonoBehaviour
{
	public GameObject audioManager;

	public delegate void CollisionEvent( GameObject subject );
	public static event CollisionEvent OnCollision;

	void Awake()
	{
		this.GetComponent<Rigidbody2D>().simulated = !GameManager.paused;
	}

	void OnEnable()
	{
		GameManager.OnPauseEvent += OnPauseEvent;
	}

	void OnDisable()
	{
		GameManager.OnPauseEvent -= OnPauseEvent;
	}

	void OnPauseEvent( bool paused )
	{
		this.GetComponent<Rigidbody2D>().simulated = !paused;
	}


    void OnCollisionEnter2D( Collision2D collision )
    {
		// Call collision event usually used by game manager
		if ( OnCollision != null ) {
			OnCollision.Invoke(collision.gameObject);
		}

		// Play sound
		// ball sound is faster with high speed impact
		Vector2 normal = collision.GetContact(0).normal;
		// The cosine between the velocity direction and the contact normal, clamped to 0..1, so
		// glancing contacts give values near 0.
		float approach = Mathf.Clamp01(Vector2.Dot(this.GetComponent<Rigidbody2D>().velocity.normalized, normal));
		// For example, approach 0.8 and relative speed 9.375 give 0.8 * 9.375 / 15 = 0.5 as the
		// volume multiplier; it is capped at 1.
		float impulse = Mathf.Clamp(approach * collision.relativeVelocity.magnitude / 15f, 0f, 1f);
		if (Random.value > 0.5f) {
			audioManager.GetComponent<AudioManager>().Play("ballBounce1", true, impulse);
		} else {
			audioManager.GetComponent<AudioManager>().Play("ballBounce2", true, impulse);
		}
    }
}
