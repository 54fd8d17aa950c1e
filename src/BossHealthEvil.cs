/*
 * Tracks a boss's shield and health, plays its death and idle animations, and draws its name and
 * two bars once the battle starts. SemiHit takes a shield point per hit, and health only once the
 * shield is gone. Update clears the shield flag, starts Die at zero health and destroys the object
 * after Die ends.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BossHealthEvil : MonoBehaviour
{
    public string BossName = "Boss";
    public Transform BossCam;
    public Transform Artifact;
    public GameObject Hiteffect;
    public bool Shield = true;
    public bool Battlestarted;
    public bool Damagelock;
    public bool Deathlock;
    public bool DeadEnemy;
    public Transform Mainenemy;
    public Transform Damagearea;
    public Transform Block;
    public Transform Block2;
    public AnimationClip Idleanimation;
    public float IdleAnimSpeed = 1;
    public AnimationClip ShieldedDamageanimation;
    public float ShieldedDamageAnimSpeed = 1;
    public AnimationClip Damageanimation;
    public float DamageAnimSpeed = 1;
    public float Damagedelay = 1;
    public AnimationClip Deathanimation;
    public float DeathAnimSpeed = 1;
    public float Destroydelay = 1;
    private int MaxHealth;
    public float Health = 6;
    public float Shieldhealth = 3;

    public IEnumerator SemiHit()
    {
        BossCam.SendMessage("Shake", 1);
        Instantiate(Hiteffect, Artifact.transform.position, Quaternion.identity);

        if(Shield)
        {
            Shieldhealth-=1;
            Damagelock = true;
        }
        // Health drops only when the boss is unshielded and unlocked; a hit taking shield health
        // from 1 to 0 still counts as shielded, since Shield is only cleared in the next Update.
        if(!Shield && !Damagelock )
        {
            Health-=1;//full damage
        }

        // An unshielded hit within this second after a shielded one does no damage.
        yield return new WaitForSeconds(1);
        Damagelock = false;
    }

    public void Battlestart ()
    {
        Battlestarted = true;
        Block2.SendMessage("Lock", 1);
    }

    public IEnumerator Idle_damage ()
    {
        if( !Deathlock )
        {
        yield return new WaitForSeconds(Damagedelay);
        animation.CrossFade(Idleanimation.name,0.5f);animation[Idleanimation.name].speed = IdleAnimSpeed;
        }
    }

    /// <summary>
    /// Deathlock makes the body run once; after Destroydelay seconds DeadEnemy is set, and Update
    /// then destroys the object while OnGUI stops drawing.
    /// </summary>
    public IEnumerator Die ()
    {
        if(!Deathlock)
        {
        Deathlock = true;

        gameObject.SendMessage("DisableAI",1);
        gameObject.SendMessage("Dyinghere",1);
        animation.CrossFade(Deathanimation.name,0.5f);animation[Deathanimation.name].speed = DeathAnimSpeed;
        yield return new WaitForSeconds(Destroydelay);
        DeadEnemy = true; //ok now boy die.
        }
    }

    public void Disableallcolliders ()
    {
        collider.enabled = false;
        Damagearea.SendMessage("Disable", 1);
        Block.SendMessage("Disable", 1);
    }

    public void Enableallcolliders ()
    {
        collider.enabled = true;
        Damagearea.SendMessage("Activate", 1);
        Block.SendMessage("Activate", 1);
    }

    public void Disable ()
    {
        collider.enabled = false;
    }

    public void Activate ()
    {
        collider.enabled = true;
    }

    public void Update ()
    {
        if(DeadEnemy)
        {
        Destroy(gameObject);

        }

        // Only an exact 0 starts death; from the default 6, six unshielded hits reach it.
        if(Health == 0 && !Deathlock)
        {
        StartCoroutine(Die());
        }
        if(Shieldhealth < 1)
        {
            Shield = false;
        }
        if(Shieldhealth > 0)
        {
            Shield = true;
        }
    }

    public void Start(){
    	// MaxHealth keeps the starting health, truncated, as the top of the red bar.
    	MaxHealth= (int)Health;
    }

    //Gui stuff

    public void OnGUI () {
    	
    	GUIStyle bossbarwithname = new GUIStyle("label");
    	bossbarwithname.fontSize = 30;
    	
    	
    	if(!DeadEnemy && Battlestarted)
    		{
    			GUI.Label(new Rect(880,30,300,300), BossName, bossbarwithname );//big label for name.
    			GUI.backgroundColor = Color.red;
    			GUI.HorizontalScrollbar (new Rect(880,70,250,300), 0, Health ,0 ,MaxHealth);
    			GUI.backgroundColor = Color.yellow;
    			// The shield bar's range is fixed at 0 to 5, whatever the starting shield health.
    			GUI.HorizontalScrollbar (new Rect(880,90,200,300), 0, Shieldhealth ,0 ,5);
    			
    		}
    }

    //boss health.

    public void Main () {

    }
}
