/*
 * Base class for moving enemies; it holds the velocity in units per second that SpawnPoint assigns
 * and that subclasses add to their position each frame.
 */
using UnityEngine;

public class MovingEnemy : MonoBehaviour
{
	public Vector2 momentum;
}
