/*
 * Spawns prefabs while a Player-tagged collider stays in this trigger. OnTriggerStay tells Enemy
 * to Play, starts Spawnit and after IdleDelay seconds tells it to Idle; Spawnit sets Spawnlock at
 * once, waits SpawnDelay, spawns, waits SpawnLockDelay and clears the lock, so with the defaults
 * the player gets one spawn round every 6 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class EnemySpawnAI : MonoBehaviour {

    public Transform Enemy;
    public bool Enabled = true;
    public Transform Spawnpos;
    public Transform Spawnpos2;
    public bool Spawnlock = false;
    public bool SpawnMoreThanOne = false;
    public bool SpawnIsRandom = true;
    public GameObject Spawn1;
    public GameObject Spawn2;
    public GameObject Spawn3;
    public GameObject Spawn4;
    public float SpawnDelay = 3;
    public float SpawnLockDelay = 3;
    private int SpawnNumber;
    public bool RotateAtSpawn = false;
    public bool ParentAtSpawn = false;
    public float IdleDelay;
    private GameObject Spawn5;


   

    public virtual IEnumerator Spawnit()
    {
        if(!Spawnlock && Enabled)
        {
            Spawnlock = true;

            yield return new WaitForSeconds(SpawnDelay);

            // Enabled is checked again after the delay, so disabling during the wait cancels the
            // spawn while the lock still clears.
            if(SpawnIsRandom && Enabled)
            {
                 // Integer Random.Range excludes the upper bound, so this picks 1 to 4, one for
                 // each of Spawn1 to Spawn4 at Spawnpos; only Spawn1 can be parented to Spawnpos.
                 SpawnNumber = Random.Range(1, 5);

                 if(SpawnNumber == 1 && Enabled)
                 {
                    GameObject Spawn = (GameObject)Instantiate(Spawn1, Spawnpos.transform.position, Quaternion.identity);
                     if (ParentAtSpawn) Spawn.transform.parent = Spawnpos;
                 }
                 if (SpawnNumber == 2 && Enabled)
                 {
                    GameObject Spawn2 = (GameObject)Instantiate(this.Spawn2, Spawnpos.transform.position, Quaternion.identity);
                 }
                 if (SpawnNumber == 3 && Enabled)
                 {
                    GameObject Spawn3 = (GameObject)Instantiate(this.Spawn3, Spawnpos.transform.position, Quaternion.identity);
                 }
                 if (SpawnNumber == 4 && Enabled)
                 {
                    GameObject Spawn4 = (GameObject)Instantiate(this.Spawn4, Spawnpos.transform.position, Quaternion.identity);
                 }
            }

            // Spawns Spawn1 with Spawnpos's rotation and keeps it in Spawn5, plus a second Spawn1
            // at Spawnpos2 when SpawnMoreThanOne is set.
            if(!SpawnIsRandom && Enabled)
            {

            //~~~ Spawnpos1

            Spawn5 = (GameObject)Instantiate(Spawn1, Spawnpos.transform.position, Quaternion.identity);
            Spawn5.transform.rotation = Spawnpos.transform.rotation;

            //~~~ Spawnpos2
            if(SpawnMoreThanOne && Enabled)
            {
            GameObject Spawn6 = (GameObject)Instantiate(Spawn1, Spawnpos2.transform.position, Quaternion.identity);
            Spawn6.transform.rotation = Spawnpos2.transform.rotation;
            }
            }

            yield return new WaitForSeconds(SpawnLockDelay);

            Spawnlock = false;     
        }
    }
    
    /// <summary>
    /// Keeps the latest non-random spawn pinned to Spawnpos each physics step while ParentAtSpawn
    /// is set; Unity's null check stops this once it is destroyed.
    /// </summary>
    public virtual void FixedUpdate()
    {
        //Always in Spawnpos
        if(Spawn5 != null && ParentAtSpawn)
        {
       
         Spawn5.transform.position = Spawnpos.transform.position;
         Spawn5.transform.rotation = Spawnpos.transform.rotation;
         
        }
        
    }


    public virtual void Disablefunction()
    {
        Enabled = false;
   }

   public virtual void Enablefunction()
   {
         Enabled = true;
   }

    public virtual void DeleteAI()
    {
        // Removes only this component, not its GameObject.
        Destroy(this);
    }

    
    public virtual IEnumerator OnTriggerStay(Collider other)
    {
        if (other.tag == "Player" && !Spawnlock)
        {
            if(Enemy != null)Enemy.SendMessage("Play",1,SendMessageOptions.DontRequireReceiver);
            StartCoroutine(Spawnit());
            yield return new WaitForSeconds(IdleDelay);
            // Unlike Play, Idle requires a receiver on Enemy.
            if (Enemy != null) Enemy.SendMessage("Idle",1);

        }
    }

    public virtual void Main(){}
}
