/*
 * Creates copies of the prefab at its own position every spawnTimestep seconds of level time,
 * while the game isn't paused and before endTime (-1 means never stop), giving each copy this
 * point's momentum.
 */
using UnityEngine;

public class SpawnPoint : MonoBehaviour
{
	public GameObject prefab;
	public float spawnTimestep = 4f;
	public float nextSpawnTime = 0f;
	public float endTime = 100f;
	public Vector2 momentum = new Vector2(0f, 0f);

	void OnEnable()
	{
		// The schedule runs on level time, so spawns are held back while paused.
		nextSpawnTime = GameManager.levelTime + spawnTimestep;
	}

    void Update()
    {
		if ( !GameManager.paused ) {
			if ( GameManager.levelTime >= nextSpawnTime ) {
				if ( endTime == -1f || GameManager.levelTime < endTime ) {
					// Advancing by the step instead of from the current time keeps a fixed
					// schedule; after a long stall, missed spawns come one per frame.
					nextSpawnTime += spawnTimestep;

					GameObject enemy = Instantiate(prefab, transform.position, transform.rotation);
					enemy.GetComponent<MovingEnemy>().momentum = momentum;
					// Every copy is named object_enemy_ plus the prefab's name.
					enemy.name = "object_enemy_" + prefab.name;
				}
			}
		}
    }
}
