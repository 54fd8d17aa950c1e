/*
 * Spawns one copy of the Spawn prefab at its own position each time it enters a collider tagged
 * Water.
 */
using System;
using UnityEngine;

[Serializable]
public class Ice : MonoBehaviour
{
    public GameObject Spawn;

    public void OnTriggerEnter (Collider other)
    {
        if (other.tag == "Water") {
            Instantiate (Spawn, gameObject.transform.position, Quaternion.identity);
        }
    }

    public void Start ()
    {
    }

    public void Update ()
    {
    }

    public void Main ()
    {
    }
}
