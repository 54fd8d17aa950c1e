/*
 * Spawns copies of SpawnObject at SpawnPos's position and rotation, optionally with a SpawnPS
 * effect, and spawns again once the current copy is gone. Spawn holds Spawnlock from its start
 * until ReSpawndelay after the instance is made, so calls made meanwhile do nothing. Update starts
 * ReSpawn while TheObject is missing, and ReSpawn waits ReSpawndelay before calling Spawn. With
 * DoNotWaitForRespawn set, Spawn instead restarts itself each time the lock clears.
 */
using UnityEngine;
using System.Collections;

public class Spawner : MonoBehaviour {

    public bool SpawnAtStart = true;
    public float ReSpawndelay = 1;
    public bool DoNotWaitForRespawn;

    public GameObject SpawnObject;
    public GameObject TheObject;

    public bool Spawnlock;

    public bool UsePS;
    public GameObject SpawnPS;

	public Transform SpawnPos;

    public float InitialSpawnDelay = 0.5f;
    public bool AlwaysWaitForInitSpawn;
    public bool ParentAtSpawn;


    IEnumerator Start()
    {
        if (SpawnAtStart && TheObject == null)
        {
            yield return new WaitForSeconds(InitialSpawnDelay);
            StartCoroutine(Spawn());
        }
    }

    IEnumerator ReSpawn()
    {
        if (TheObject == null)
        {
            yield return new WaitForSeconds(ReSpawndelay);
            StartCoroutine(Spawn());
        }
    }

    void ReSpawn2()
    {
        if (TheObject == null)
            StartCoroutine(Spawn());
    }

    IEnumerator Spawn()
    {
        if (!Spawnlock)
        {

            // Example: with AlwaysWaitForInitSpawn set, InitialSpawnDelay 0.5 and ReSpawndelay 1,
            // the object appears 0.5 s after the call and the lock clears at 1.5 s.
            Spawnlock = true;

            if(AlwaysWaitForInitSpawn)
                yield return new WaitForSeconds(InitialSpawnDelay);

            if (UsePS)
            {
                GameObject PS = (GameObject)Instantiate(SpawnPS, SpawnPos.transform.position, Quaternion.identity);
                PS.transform.rotation = SpawnPos.transform.rotation;
            }

            GameObject TheObject2 = (GameObject)Instantiate(SpawnObject, SpawnPos.transform.position, Quaternion.identity);
            TheObject2.transform.rotation = SpawnPos.transform.rotation;
            TheObject = TheObject2;

            if (ParentAtSpawn)
                TheObject.transform.parent = gameObject.transform;

            yield return new WaitForSeconds(ReSpawndelay);

            Spawnlock = false;

            if (DoNotWaitForRespawn)
                StartCoroutine(Spawn());
        }

    }


    void Update()
    {
	// Skipped while locked, and when DoNotWaitForRespawn makes Spawn chain itself.
	if (TheObject == null && !Spawnlock && SpawnAtStart && !DoNotWaitForRespawn)
		StartCoroutine(ReSpawn());
	}
}
