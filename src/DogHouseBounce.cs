/*
 * When the ball touches the dog house, it gets a random sideways nudge of up to ±5 and an upward
 * push of 80 when the collision's relative velocity has a negative y, otherwise 40.
 */
using UnityEngine;

public class DogHouseBounce : MonoBehaviour
{
    void OnCollisionEnter2D( Collision2D collision )
    {
		if ( collision.gameObject.tag.Equals("Ball") ) {
			collision.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(Random.value - 0.5f, 0f) * 10f);
			if ( collision.relativeVelocity[1] < 0.0f ) {
				collision.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(0f, 80f) );
			} else {
				collision.gameObject.GetComponent<Rigidbody2D>().AddForce( new Vector2(0f, 40f) );
			}
		}
    }
}
