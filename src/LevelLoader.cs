/*
 * Builds level 1, 2 or 3 by creating configured copies of the spawn point prefab and tracking
 * them, so the next Load destroys them first; any other level number only clears. Each spawn point
 * gets a position, a momentum handed to every enemy it spawns, an enemy prefab, a spawn interval
 * and an end time in level seconds, where -1 means no end. Levels 2 and 3 also place a dog house
 * that is not tracked, so Load leaves it in place. GameManager.OnEnable and Start both call Load.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelLoader : MonoBehaviour
{
	public GameObject spawnPoint;
	public GameObject birdPrefab;
	public GameObject catPrefab;
	public GameObject leafPrefab;
	public GameObject dogHousePrefab;
	/// <summary>
	/// Spawn points of the current level, kept so the next Load can remove them.
	/// </summary>
	IList<GameObject> levelObjects = new List<GameObject>();

	void Start()
	{	
		Load(GameManager.level);
	}

    public void Load(int level)
    {
		 // Remove level objects
		foreach ( GameObject obj in levelObjects ) {
			Destroy(obj);
		}
		levelObjects.Clear();

		switch (level)
		{
			// Level 1
			case 1:
				GameObject spLeft2 = Instantiate(spawnPoint, new Vector2(-4f, 1f), Quaternion.identity);
				// Copied to each spawned cat: 0.7 units per second to the right.
				spLeft2.GetComponent<SpawnPoint>().momentum = new Vector2(0.7f, 0);
				spLeft2.GetComponent<SpawnPoint>().prefab = catPrefab;
				// A cat every 4 seconds of level time.
				spLeft2.GetComponent<SpawnPoint>().spawnTimestep = 4f;
				// Spawning stops at 35 s, 7 s before level 1 ends at 42 s in GameManager.
				spLeft2.GetComponent<SpawnPoint>().endTime = 35f;
				levelObjects.Add(spLeft2);

				GameObject spRight2 = Instantiate(spawnPoint, new Vector2(4f, 0f), Quaternion.identity);
				spRight2.GetComponent<SpawnPoint>().momentum = new Vector2(-0.7f, 0);
				spRight2.GetComponent<SpawnPoint>().prefab = catPrefab;
				// The right-hand cats come less often, every 6 s.
				spRight2.GetComponent<SpawnPoint>().spawnTimestep = 6f;
				spRight2.GetComponent<SpawnPoint>().endTime = 35f;
				levelObjects.Add(spRight2);

				GameObject spTopMid2 = Instantiate(spawnPoint, new Vector2(0f, 4f), Quaternion.identity);
				spTopMid2.GetComponent<SpawnPoint>().momentum = new Vector2(0f, -0.5f);
				spTopMid2.GetComponent<SpawnPoint>().prefab = leafPrefab;
				// Leaves fall slowly, one every 14 s.
				spTopMid2.GetComponent<SpawnPoint>().spawnTimestep = 14f;
				spTopMid2.GetComponent<SpawnPoint>().endTime = 35f;
				levelObjects.Add(spTopMid2);
				break;

			// Level 2
			case 2:
				GameObject spRight = Instantiate(spawnPoint, new Vector2(4f, 2f), Quaternion.identity);
				spRight.GetComponent<SpawnPoint>().momentum = new Vector2(-1f, 0);
				spRight.GetComponent<SpawnPoint>().prefab = birdPrefab;
				spRight.GetComponent<SpawnPoint>().spawnTimestep = 4f;
				// Stops at 50 s, 7 s before level 2 ends at 57 s.
				spRight.GetComponent<SpawnPoint>().endTime = 50f;
				levelObjects.Add(spRight);

				GameObject spLeft = Instantiate(spawnPoint, new Vector2(-4f, 0f), Quaternion.identity);
				spLeft.GetComponent<SpawnPoint>().momentum = new Vector2(0.7f, 0);
				spLeft.GetComponent<SpawnPoint>().prefab = catPrefab;
				spLeft.GetComponent<SpawnPoint>().spawnTimestep = 4f;
				spLeft.GetComponent<SpawnPoint>().endTime = 50f;
				levelObjects.Add(spLeft);

				GameObject spTopMid = Instantiate(spawnPoint, new Vector2(0f, 4f), Quaternion.identity);
				spTopMid.GetComponent<SpawnPoint>().momentum = new Vector2(0f, -0.5f);
				spTopMid.GetComponent<SpawnPoint>().prefab = leafPrefab;
				// Leaves come more often here than in level 1, every 10 s instead of 14 s.
				spTopMid.GetComponent<SpawnPoint>().spawnTimestep = 10f;
				spTopMid.GetComponent<SpawnPoint>().endTime = 50f;
				levelObjects.Add(spTopMid);

				GameObject dogHouse1 = Instantiate(dogHousePrefab, new Vector2(-1.2f, -1f), Quaternion.identity);
				// Mirrored, left of center; not added to levelObjects.
				dogHouse1.GetComponent<SpriteRenderer>().flipX = true;
				break;

			// Level 3
			case 3:
				GameObject spRight3 = Instantiate(spawnPoint, new Vector2(4f, 2f), Quaternion.identity);
				spRight3.GetComponent<SpawnPoint>().momentum = new Vector2(-1f, 0);
				spRight3.GetComponent<SpawnPoint>().prefab = birdPrefab;
				spRight3.GetComponent<SpawnPoint>().spawnTimestep = 4f;
				// -1 means this spawn point never stops; level 3 has no time limit.
				spRight3.GetComponent<SpawnPoint>().endTime = -1f;
				levelObjects.Add(spRight3);

				GameObject spLeft3 = Instantiate(spawnPoint, new Vector2(-4f, 1f), Quaternion.identity);
				spLeft3.GetComponent<SpawnPoint>().momentum = new Vector2(0.7f, 0);
				spLeft3.GetComponent<SpawnPoint>().prefab = catPrefab;
				spLeft3.GetComponent<SpawnPoint>().spawnTimestep = 6f;
				spLeft3.GetComponent<SpawnPoint>().endTime = -1f;
				levelObjects.Add(spLeft3);

				GameObject spRight4 = Instantiate(spawnPoint, new Vector2(4f, 0f), Quaternion.identity);
				spRight4.GetComponent<SpawnPoint>().momentum = new Vector2(-0.7f, 0);
				spRight4.GetComponent<SpawnPoint>().prefab = catPrefab;
				spRight4.GetComponent<SpawnPoint>().spawnTimestep = 6f;
				spRight4.GetComponent<SpawnPoint>().endTime = -1f;
				levelObjects.Add(spRight4);

				GameObject spTopMid3 = Instantiate(spawnPoint, new Vector2(0f, 4f), Quaternion.identity);
				spTopMid3.GetComponent<SpawnPoint>().momentum = new Vector2(0f, -0.5f);
				spTopMid3.GetComponent<SpawnPoint>().prefab = leafPrefab;
				spTopMid3.GetComponent<SpawnPoint>().spawnTimestep = 6f;
				spTopMid3.GetComponent<SpawnPoint>().endTime = -1f;
				levelObjects.Add(spTopMid3);

				// Right of center and unmirrored; not tracked.
				Instantiate(dogHousePrefab, new Vector2(1.2f, -1f), Quaternion.identity);
				break;
		}
    }
}
