/*
 * Spawns a random prefab from obj here, then reschedules itself after a random spawnMin to
 * spawnMax seconds, forever.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour {

    public GameObject[] obj;
	public float spawnMin = 1f;
	public float spawnMax = 2f;

	// Use this for initialization
	void Start () {
		SpawnNew();
	}
	
	void SpawnNew()
    {
        Instantiate(obj[Random.Range(0, obj.Length)], transform.position, Quaternion.identity);
		Invoke("SpawnNew", Random.Range(spawnMin, spawnMax));
	}
}
