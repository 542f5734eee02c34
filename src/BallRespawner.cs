using UnityEngine;

public class BallRespawner : MonoBehaviour
{
	public GameObject ball;
	public delegate void BallLostEvent();
	public static event BallLostEvent OnBallLost;

    void Update()
    {
        // Fires every frame the ball is below -4.5, and the respawn is what lifts it out of that
        // range.
        if ( ball.transform.position[1] < -4.5f ) {

			// Notify game manager that ball is lost
			if ( OnBallLost != null ) {
				OnBallLost.Invoke();
			}

			// Respawn ball if there are balls left
			if ( GameManager.ballsLeft >= 0  )
			{
				// The old ball is cloned before it is destroyed, so the replacement keeps its
				// components and references while its position and velocity are reset.
				GameObject newBall = Instantiate(ball);
				Destroy(ball);
				newBall.name = "object_ball";
				newBall.transform.position = new Vector3(0f, 2f);
				newBall.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0);
				ball = newBall;
			}
		}
    }
}
