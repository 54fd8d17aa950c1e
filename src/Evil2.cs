/*
 * Drives a boss encounter as a timed chain of coroutines on a MonoBehaviour that uses the legacy
 * Animation and AudioSource components. Intro plays the entrance, the music and a camera shake,
 * then starts Chooseaction, which idles for two seconds, picks one of two attacks for the current
 * ActionNumber and starts it. Each attack that passes its guard raises ActionNumber and restarts
 * Chooseaction when it ends, so the fight runs as a loop through nine steps that Update wraps back
 * to zero. The flags Attacking, Disabled and Dying are shared between these coroutines and Update,
 * and they stop a new choice or attack from starting. Dyinghere ends the loop by setting Dying,
 * after which Update fades the music and holds the death clip, and 13 seconds later messages hand
 * control to other objects.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
[System.SerializableAttribute()]
public class Evil2 : UnityEngine.MonoBehaviour {
    public UnityEngine.Texture BossName;
    public UnityEngine.Transform BossMesh;
    public UnityEngine.Transform ThirdPhase;
    public UnityEngine.GameObject Playerspawn;
    public UnityEngine.Transform BossCam;
    public UnityEngine.Transform BossCamIntro;
    public UnityEngine.AudioClip bossmusic;
    /// <summary>
    /// Update copies this into audio.volume every frame, so setting audio.volume elsewhere is
    /// overwritten. While Dying, Update lowers it by 0.1 per second, which takes the default 1 down
    /// to 0 in 10 seconds.
    /// </summary>
    public float MusicVolume = 1F;
    public UnityEngine.AnimationClip Deathanimation;
    public float DeathAnimSpeed = 1;
    public UnityEngine.Transform NormalPos;
    public UnityEngine.Transform EyePos;
    /// <summary>
    /// While this is true and Easy is set, Update pulls the boss toward NormalPos at 8 units per
    /// second. AtNormalPosIntro does the same at 5 units per second and is set by Intro.
    /// </summary>
    bool AtNormalPos;
    bool AtNormalPosIntro;
    public UnityEngine.Transform BackgroundPos;
    bool AtBackPos;
    /// <summary>
    /// Difficulty flags. Start sets Easy, and each of Easydiff, Mediumdiff and Harddiff leaves
    /// exactly one of the three set. Of these three, Update reads only Easy to decide whether to
    /// move the boss.
    /// </summary>
    bool Easy;
    bool Medium;
    bool Hard;
    /// <summary>
    /// True for the whole run of an attack coroutine. Chooseaction will not start while it is true,
    /// which keeps a second attack from being chosen during one that is running.
    /// </summary>
    bool Attacking;
    bool Teleporting;
    bool Moving;
    /// <summary>
    /// Set by Dyinghere. Update checks it every frame and forces Disabled on as well.
    /// </summary>
    bool Dying;
    /// <summary>
    /// Chooseaction and each attack check this only as they start, so setting it blocks the next
    /// choice but lets a running attack finish.
    /// </summary>
    bool Disabled;
    public UnityEngine.Transform Boss;
    public UnityEngine.Transform Bosstrigger;
    public UnityEngine.AnimationClip IntroAnimation;
    public float introanimspeed = 1;
    /// <summary>
    /// OnGUI draws the BossName texture every frame while this is true.
    /// </summary>
    public bool Text;
    /// <summary>
    /// Seconds that Introtext waits before it sets Text.
    /// </summary>
    public float textdelay = 3;
    public float introduration = 6;
    public UnityEngine.AnimationClip IdleAnimation;
    public float idleanimspeed = 1;
    public float Movespeed = 1;
    public float Movespeedhard = 3;
    int MoveNumber;
    bool AttackingLock;
    /// <summary>
    /// Random pick shared by Chooseaction (values 1 or 2) and Spawn (values 1 to 5). Each of them
    /// writes it before reading it.
    /// </summary>
    int AttNumber;
    public UnityEngine.AnimationClip AttackAnimation;
    public float attackanimspeed = 1.5F;
    public UnityEngine.GameObject Attackeffectprefab;
    public bool Movingtopos1;
    public bool Movingtopos2;
    public bool Movingtopos2special;
    public bool Movingtopos3;
    public bool Movingtopos4;
    public bool Movingtocenter;
    int TPNumber;
    public float teleportdelay = 3;
    /// <summary>
    /// Three spawn points used for enemies, orbs and their telegraph effects.
    /// </summary>
    public UnityEngine.Transform Teleport1;
    public UnityEngine.Transform Teleport2;
    public UnityEngine.Transform Teleport3;
    /// <summary>
    /// Anchors for lasers and orbs. Objects spawned here take the anchor's position and then its
    /// rotation, so rotating an anchor in the scene aims whatever spawns there.
    /// </summary>
    public UnityEngine.Transform LowPosR;
    public UnityEngine.Transform LowPosL;
    public UnityEngine.Transform LowPosR2;
    public UnityEngine.Transform LowPosL2;
    public UnityEngine.Transform TopPosR;
    public UnityEngine.Transform TopPosL;
    public UnityEngine.Transform TopPosR2;
    public UnityEngine.Transform TopPosL2;
    public UnityEngine.Transform CornerPosR;
    public UnityEngine.Transform CornerPosL;
    /// <summary>
    /// Step counter of the attack loop. Each attack adds one near its end, and Update sets it back
    /// to 0 when it reaches 9, so Chooseaction sees values 0 to 8. A value above 9 matches no
    /// branch, so no attack starts and the loop stops.
    /// </summary>
    public int ActionNumber;
    public UnityEngine.AnimationClip ShockWaveAnim;
    public float shockwaveanimspeed = 1;
    public UnityEngine.AnimationClip DoubleLaserAnim;
    public float doublelaseranimspeed = 1;
    public UnityEngine.AnimationClip DownLaserAnim;
    public float downlaseranimspeed = 1;
    public UnityEngine.AnimationClip EyeLaserAnim;
    public float eyelaseranimspeed = 1;
    public UnityEngine.GameObject Teleporteffectprefab;
    public UnityEngine.GameObject ShockwavePREPAREeffectprefab;
    public UnityEngine.GameObject Shockwaveeffectprefab;
    /// <summary>
    /// Receives Activate and then, 0.2 seconds later, Disable from ShockwaveAREAAct for each
    /// shockwave burst.
    /// </summary>
    public UnityEngine.Transform ShockwaveAREA;
    public UnityEngine.GameObject SpawnPREPAREeffectprefab;
    public UnityEngine.GameObject Spawneffectprefab;
    /// <summary>
    /// Six enemy prefabs. Spawn places three of them at a time, in consecutive order.
    /// </summary>
    public UnityEngine.GameObject Enemyprefab;
    public UnityEngine.GameObject Enemyprefab2;
    public UnityEngine.GameObject Enemyprefab3;
    public UnityEngine.GameObject Enemyprefab4;
    public UnityEngine.GameObject Enemyprefab5;
    public UnityEngine.GameObject Enemyprefab6;
    public UnityEngine.GameObject Healprefab;
    public UnityEngine.GameObject Redportalprefab;
    /// <summary>
    /// Beam prefab for every laser attack. Each instance is sent StopEmit and Disable some seconds
    /// before it is destroyed.
    /// </summary>
    public UnityEngine.GameObject Laserprefab;
    /// <summary>
    /// Orb prefabs. This class never destroys orb instances. Blue orbs are kept in a local only
    /// long enough to copy an anchor's rotation onto them.
    /// </summary>
    public UnityEngine.GameObject BlueOrb;
    public UnityEngine.GameObject GreenOrb;
    public UnityEngine.GameObject RedOrb;
    public UnityEngine.GameObject YellowOrb;
    
    /// <summary>
    /// Cross-fades to the intro clip but sets its speed to 0, which holds the boss in the clip's
    /// first pose until Intro restarts the clip at introanimspeed. Start also makes Easy the
    /// default difficulty.
    /// </summary>
    public virtual void Start() {
        Easy = true;
        this.animation.CrossFade(IntroAnimation.name, 0.1F);
        this.animation[IntroAnimation.name].speed = 0F;
    }
    
    /// <summary>
    /// Each difficulty setter clears the other two flags, so the last call wins.
    /// </summary>
    public virtual void Easydiff() {
        Easy = true;
        Medium = false;
        Hard = false;
    }
    
    public virtual void Mediumdiff() {
        Easy = false;
        Medium = true;
        Hard = false;
    }
    
    public virtual void Harddiff() {
        Easy = false;
        Medium = false;
        Hard = true;
    }
    
    /// <summary>
    /// Scripted entrance built on fixed waits: 2 s, intro clip and music, 6 s, a shockwave effect
    /// and a shake of the intro camera, 0.2 s, a material change, 2 s, battle start and title
    /// handling, 2 s, then the attack loop. The first Chooseaction therefore starts 12.2 seconds
    /// after Intro begins. Because AtNormalPosIntro is set at the top, on Easy Update slides the
    /// boss toward NormalPos during all of this.
    /// </summary>
    public virtual System.Collections.IEnumerator Intro() {
        AtNormalPosIntro = true;
        yield return new UnityEngine.WaitForSeconds(2F);
        this.animation.CrossFade(IntroAnimation.name, 0.1F);
        // Restores the speed that Start set to 0, so the held intro clip now plays.
        this.animation[IntroAnimation.name].speed = introanimspeed;
        this.audio.clip = bossmusic;
        this.audio.Play();
        // Fixed 6-second wait while the clip and music play; changing introanimspeed does not
        // change this timing.
        yield return new UnityEngine.WaitForSeconds(6F);
        UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
        // BossCamIntro is shaken here, while the attacks later shake BossCam.
        BossCamIntro.SendMessage("Shake", 1);
        yield return new UnityEngine.WaitForSeconds(0.2F);
        BossMesh.SendMessage("ChangeMat", 1);
        // The title card appears textdelay seconds after this point. It is hidden again by
        // NoIntrotext when the battle starts 2 seconds later, and is not shown after that.
        StartCoroutine("Introtext");
        yield return new UnityEngine.WaitForSeconds(2F);
        // Battlestart goes to this same GameObject, so any component on it with that method
        // receives the message. With SendMessage's default options, Unity logs an error if no
        // component has the method.
        this.gameObject.SendMessage("Battlestart", 1);
        NoIntrotext();
        Bosstrigger.SendMessage("Introover", 1);
        yield return new UnityEngine.WaitForSeconds(2F);
        // Starts the first Chooseaction. From here on, only the attacks restarting it at their end
        // keep the loop alive.
        StartCoroutine_Auto(Chooseaction());
    }
    
    /// <summary>
    /// Sets Text after textdelay seconds. NoIntrotext stops this coroutine by name, so Text is set
    /// only if textdelay elapses before NoIntrotext runs.
    /// </summary>
    public virtual System.Collections.IEnumerator Introtext() {
        yield return new UnityEngine.WaitForSeconds(textdelay);
        Text = true;
    }
    
    /// <summary>
    /// Picks the next attack. After a 2-second idle it draws 1 or 2 (Random.Range with ints
    /// excludes the upper bound 3) and starts one attack from the pair for the current
    /// ActionNumber. Pairs by step: 0 BlueOrbs or Shockwave, 1 Spawn or DownLaser, 2 DoubleLaser or
    /// EyeLaser, 3 DownLaser or BlueOrbs, 4 CornerLasers or Spawn, 5 BlueOrbs or YellowOrbs, 6
    /// RedOrbs or DoubleLaser, 7 EyeLaser or YellowOrbs, 8 CornerLasers or Spawn.
    /// </summary>
    public virtual System.Collections.IEnumerator Chooseaction() {
        // If this guard fails, nothing is scheduled and the loop stops until something starts
        // Chooseaction again.
        if (!Dying && !Disabled && !Attacking) {
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            // Disabled is tested again after this wait, so a DisableAI during the idle also ends
            // the loop. Attacking is not tested again here.
            yield return new UnityEngine.WaitForSeconds(2F);
            UnityEngine.Debug.Log("Choosing...");
            if (!Disabled && 0 == ActionNumber) {
                // Example: with ActionNumber 0 and a draw of 2, Shockwave starts. That attack
                // raises ActionNumber to 1, so the next choice is between Spawn and DownLaser.
                AttNumber = UnityEngine.Random.Range(1, 3);
                // A started coroutine runs up to its first yield before StartCoroutine_Auto
                // returns. No attack changes AttNumber before its first wait, so only one branch
                // of a pair fires.
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(BlueOrbs());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(Shockwave());
                }
            }
            if (!Disabled && 1 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(Spawn());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(DownLaser());
                }
            }
            if (!Disabled && 2 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(DoubleLaser());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(EyeLaser());
                }
            }
            if (!Disabled && 3 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(DownLaser());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(BlueOrbs());
                }
            }
            if (!Disabled && 4 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(CornerLasers());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(Spawn());
                }
            }
            if (!Disabled && 5 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(BlueOrbs());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(YellowOrbs());
                }
            }
            if (!Disabled && 6 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(RedOrbs());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(DoubleLaser());
                }
            }
            if (!Disabled && 7 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(EyeLaser());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(YellowOrbs());
                }
            }
            if (!Disabled && 8 == ActionNumber) {
                AttNumber = UnityEngine.Random.Range(1, 3);
                if (!Disabled && 1 == AttNumber) {
                    StartCoroutine_Auto(CornerLasers());
                }
                if (!Disabled && 2 == AttNumber) {
                    StartCoroutine_Auto(Spawn());
                }
            }
        }
    }
    
    /// <summary>
    /// Two charge-and-release cycles. Each has a prepare effect and clip, 3 s, a camera shake, a
    /// burst effect and a 0.2 s ShockwaveAREA pulse, followed by 1 s of idle. ActionNumber is
    /// raised just before the second pulse, and the attack takes about 8 seconds before
    /// Chooseaction runs again.
    /// </summary>
    public virtual System.Collections.IEnumerator Shockwave() {
        // If this guard fails, the coroutine ends at once without restarting Chooseaction, which
        // ends the loop. The other attacks share the same guard.
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            UnityEngine.Object.Instantiate(ShockwavePREPAREeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            this.animation.CrossFade(ShockWaveAnim.name, 0.5F);
            this.animation[ShockWaveAnim.name].speed = shockwaveanimspeed;
            yield return new UnityEngine.WaitForSeconds(3F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            // Runs alongside this coroutine, so the hit window opens and closes while the idle
            // cross-fade below continues.
            StartCoroutine_Auto(ShockwaveAREAAct());
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            yield return new UnityEngine.WaitForSeconds(1F);
            // A shorter 0.2 s blend goes back into the shockwave clip for the second charge.
            this.animation.CrossFade(ShockWaveAnim.name, 0.2F);
            this.animation[ShockWaveAnim.name].speed = shockwaveanimspeed;
            UnityEngine.Object.Instantiate(ShockwavePREPAREeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(3F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            ActionNumber = (ActionNumber + 1);
            StartCoroutine_Auto(ShockwaveAREAAct());
            yield return new UnityEngine.WaitForSeconds(1F);
            // Attacking must be cleared before Chooseaction starts, or Chooseaction's guard would
            // exit at once and the loop would stop.
            Attacking = false;
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// Telegraphs the three Teleport points for 4 seconds, then spawns three objects chosen by a
    /// draw of 1 to 5 (Random.Range(1, 6)). Draws 1 to 4 place three consecutive enemy prefabs on
    /// Teleport1 to Teleport3; for example, draw 2 gives Enemyprefab2, 3 and 4. Draw 5 puts
    /// Enemyprefab5 on Teleport3, Enemyprefab6 on Teleport2 and Healprefab on Teleport1. The
    /// spawned objects are not tracked here.
    /// </summary>
    public virtual System.Collections.IEnumerator Spawn() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(AttackAnimation.name, 0.5F);
            this.animation[AttackAnimation.name].speed = attackanimspeed;
            UnityEngine.Object.Instantiate(Attackeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(4F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            // Overwrites the AttNumber that Chooseaction used to pick this attack; that value is
            // not needed again.
            AttNumber = UnityEngine.Random.Range(1, 6);
            if (1 == AttNumber) {
                UnityEngine.Object.Instantiate(Enemyprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab2, Teleport2.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab3, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            }
            if (2 == AttNumber) {
                UnityEngine.Object.Instantiate(Enemyprefab2, Teleport1.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab3, Teleport2.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab4, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            }
            if (3 == AttNumber) {
                UnityEngine.Object.Instantiate(Enemyprefab3, Teleport1.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab4, Teleport2.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab5, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            }
            if (4 == AttNumber) {
                UnityEngine.Object.Instantiate(Enemyprefab4, Teleport1.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab5, Teleport2.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab6, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            }
            if (5 == AttNumber) {
                UnityEngine.Object.Instantiate(Enemyprefab5, Teleport3.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Enemyprefab6, Teleport2.transform.position, UnityEngine.Quaternion.identity);
                UnityEngine.Object.Instantiate(Healprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            }
            yield return new UnityEngine.WaitForSeconds(1F);
            // ActionNumber rises 1 s after the spawn, and the boss then idles 4 s more, so the
            // attack takes about 9 seconds before Chooseaction restarts.
            ActionNumber = (ActionNumber + 1);
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            yield return new UnityEngine.WaitForSeconds(4F);
            Attacking = false;
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// Fires the right pair of beams and then the left pair. Right portals at LowPosR and TopPosR
    /// warn for 3 s. When the right beams fire, the left portals open, so the left side is warned 4
    /// s before its beams fire at LowPosL and TopPosL. Each pair fires for 2 s and is then sent
    /// StopEmit and Disable. Locals hold all eight objects so they can be destroyed together at the
    /// end.
    /// </summary>
    public virtual System.Collections.IEnumerator DoubleLaser() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(DoubleLaserAnim.name, 0.2F);
            this.animation[DoubleLaserAnim.name].speed = doublelaseranimspeed;
            UnityEngine.GameObject Redportal1 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, LowPosR.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Redportal7 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, TopPosR.transform.position, UnityEngine.Quaternion.identity)));
            // Instantiated with identity rotation and then turned to match the anchor, so the
            // anchor's rotation sets the aim.
            Redportal7.transform.rotation = TopPosR.transform.rotation;
            Redportal1.transform.rotation = LowPosR.transform.rotation;
            yield return new UnityEngine.WaitForSeconds(3F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.GameObject Beam11 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, TopPosR.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Beam1 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, LowPosR.transform.position, UnityEngine.Quaternion.identity)));
            Beam11.transform.rotation = TopPosR.transform.rotation;
            Beam1.transform.rotation = LowPosR.transform.rotation;
            UnityEngine.GameObject Redportal2 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, LowPosL.transform.position, UnityEngine.Quaternion.identity)));
            Redportal2.transform.rotation = LowPosL.transform.rotation;
            UnityEngine.GameObject Redportal8 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, TopPosL.transform.position, UnityEngine.Quaternion.identity)));
            Redportal8.transform.rotation = TopPosL.transform.rotation;
            yield return new UnityEngine.WaitForSeconds(2F);
            // The right portals and beams stop here, while the left portals keep emitting until
            // their own beams are stopped.
            Redportal1.SendMessage("StopEmit", 1);
            Redportal7.SendMessage("StopEmit", 1);
            Beam11.SendMessage("StopEmit", 1);
            Beam11.SendMessage("Disable", 1);
            Beam1.SendMessage("StopEmit", 1);
            Beam1.SendMessage("Disable", 1);
            yield return new UnityEngine.WaitForSeconds(2F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.GameObject Beam2 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, LowPosL.transform.position, UnityEngine.Quaternion.identity)));
            Beam2.transform.rotation = LowPosL.transform.rotation;
            UnityEngine.GameObject Beam22 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, TopPosL.transform.position, UnityEngine.Quaternion.identity)));
            Beam22.transform.rotation = TopPosL.transform.rotation;
            yield return new UnityEngine.WaitForSeconds(2F);
            Redportal2.SendMessage("StopEmit", 1);
            Beam2.SendMessage("StopEmit", 1);
            Beam2.SendMessage("Disable", 1);
            Redportal8.SendMessage("StopEmit", 1);
            Beam22.SendMessage("StopEmit", 1);
            Beam22.SendMessage("Disable", 1);
            yield return new UnityEngine.WaitForSeconds(2F);
            // Idle resumes and ActionNumber rises 2 s after the left beams stop. Everything is
            // destroyed 2 s after that, about 13 seconds after the attack began.
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            ActionNumber = (ActionNumber + 1);
            yield return new UnityEngine.WaitForSeconds(2F);
            UnityEngine.Object.Destroy(Beam1);
            UnityEngine.Object.Destroy(Beam2);
            UnityEngine.Object.Destroy(Redportal1);
            UnityEngine.Object.Destroy(Redportal2);
            UnityEngine.Object.Destroy(Beam11);
            UnityEngine.Object.Destroy(Beam22);
            UnityEngine.Object.Destroy(Redportal7);
            UnityEngine.Object.Destroy(Redportal8);
            Attacking = false;
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// Four top portals at TopPosR, TopPosL, TopPosR2 and TopPosL2 warn for 3 s, then four beams
    /// fire from the same anchors for 3 s. Idle resumes as they stop, and everything is destroyed 3
    /// s later. The attack lasts about 10 seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator DownLaser() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(DownLaserAnim.name, 0.1F);
            this.animation[DownLaserAnim.name].speed = downlaseranimspeed;
            UnityEngine.GameObject Redportal3 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, TopPosR.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Redportal4 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, TopPosL.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Redportal5 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, TopPosR2.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Redportal6 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, TopPosL2.transform.position, UnityEngine.Quaternion.identity)));
            Redportal4.transform.rotation = TopPosL.transform.rotation;
            Redportal3.transform.rotation = TopPosR.transform.rotation;
            Redportal6.transform.rotation = TopPosL2.transform.rotation;
            Redportal5.transform.rotation = TopPosR2.transform.rotation;
            yield return new UnityEngine.WaitForSeconds(3F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.GameObject Beam3 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, TopPosR.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Beam4 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, TopPosL.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Beam5 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, TopPosR2.transform.position, UnityEngine.Quaternion.identity)));
            UnityEngine.GameObject Beam6 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, TopPosL2.transform.position, UnityEngine.Quaternion.identity)));
            Beam4.transform.rotation = TopPosL.transform.rotation;
            Beam3.transform.rotation = TopPosR.transform.rotation;
            Beam6.transform.rotation = TopPosL2.transform.rotation;
            Beam5.transform.rotation = TopPosR2.transform.rotation;
            // Beams stay live for this wait. The idle cross-fade and the stop messages follow
            // together.
            yield return new UnityEngine.WaitForSeconds(3F);
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            Redportal3.SendMessage("StopEmit", 1);
            Redportal4.SendMessage("StopEmit", 1);
            Redportal5.SendMessage("StopEmit", 1);
            Redportal6.SendMessage("StopEmit", 1);
            Beam3.SendMessage("StopEmit", 1);
            Beam3.SendMessage("Disable", 1);
            Beam4.SendMessage("StopEmit", 1);
            Beam4.SendMessage("Disable", 1);
            Beam5.SendMessage("StopEmit", 1);
            Beam5.SendMessage("Disable", 1);
            Beam6.SendMessage("StopEmit", 1);
            Beam6.SendMessage("Disable", 1);
            yield return new UnityEngine.WaitForSeconds(3F);
            UnityEngine.Object.Destroy(Beam3);
            UnityEngine.Object.Destroy(Beam4);
            UnityEngine.Object.Destroy(Beam5);
            UnityEngine.Object.Destroy(Beam6);
            UnityEngine.Object.Destroy(Redportal4);
            UnityEngine.Object.Destroy(Redportal3);
            UnityEngine.Object.Destroy(Redportal6);
            UnityEngine.Object.Destroy(Redportal5);
            ActionNumber = (ActionNumber + 1);
            // Attacking is cleared 1 s before Chooseaction is started, so during that second this
            // flag no longer blocks a Chooseaction started elsewhere.
            Attacking = false;
            yield return new UnityEngine.WaitForSeconds(1F);
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// Corner portals at CornerPosR and CornerPosL appear together with spawn telegraphs at LowPosL
    /// and LowPosR. After 4 s, two blue orbs appear at the low anchors and beams fire from both
    /// corners. Beams and portals stop after 3 s and are destroyed 3 s later, while the orbs are
    /// left in play. The attack lasts about 11 seconds, with Attacking cleared 1 s before
    /// Chooseaction.
    /// </summary>
    public virtual System.Collections.IEnumerator CornerLasers() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(AttackAnimation.name, 0.5F);
            this.animation[AttackAnimation.name].speed = attackanimspeed;
            UnityEngine.GameObject Redportal333 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, CornerPosR.transform.position, UnityEngine.Quaternion.identity)));
            Redportal333.transform.rotation = CornerPosR.transform.rotation;
            UnityEngine.GameObject Redportal444 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Redportalprefab, CornerPosL.transform.position, UnityEngine.Quaternion.identity)));
            Redportal444.transform.rotation = CornerPosL.transform.rotation;
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosL.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosR.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(4F);
            UnityEngine.GameObject BlueOrb111 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosL.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb111.transform.rotation = LowPosL.transform.rotation;
            UnityEngine.GameObject BlueOrb222 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosR.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb222.transform.rotation = LowPosR.transform.rotation;
            BossCam.SendMessage("Shake", 1);
            UnityEngine.GameObject Beam44 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, CornerPosL.transform.position, UnityEngine.Quaternion.identity)));
            Beam44.transform.rotation = CornerPosL.transform.rotation;
            UnityEngine.GameObject Beam55 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, CornerPosR.transform.position, UnityEngine.Quaternion.identity)));
            Beam55.transform.rotation = CornerPosR.transform.rotation;
            yield return new UnityEngine.WaitForSeconds(3F);
            Beam44.SendMessage("StopEmit", 1);
            Beam44.SendMessage("Disable", 1);
            Beam55.SendMessage("StopEmit", 1);
            Beam55.SendMessage("Disable", 1);
            Redportal333.SendMessage("StopEmit", 1);
            Redportal444.SendMessage("StopEmit", 1);
            yield return new UnityEngine.WaitForSeconds(3F);
            UnityEngine.Object.Destroy(Beam44);
            UnityEngine.Object.Destroy(Beam55);
            UnityEngine.Object.Destroy(Redportal333);
            UnityEngine.Object.Destroy(Redportal444);
            ActionNumber = (ActionNumber + 1);
            Attacking = false;
            yield return new UnityEngine.WaitForSeconds(1F);
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// A single beam from EyePos after a 3 s wind-up lasts 7 s. It is then stopped and destroyed 3
    /// s later, and Attacking is cleared 4 s before Chooseaction restarts, about 17 seconds in
    /// total.
    /// </summary>
    public virtual System.Collections.IEnumerator EyeLaser() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(EyeLaserAnim.name, 0.1F);
            this.animation[EyeLaserAnim.name].speed = eyelaseranimspeed;
            yield return new UnityEngine.WaitForSeconds(3F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.GameObject Beam33 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(Laserprefab, EyePos.transform.position, UnityEngine.Quaternion.identity)));
            Beam33.transform.rotation = EyePos.transform.rotation;
            // Assigning parent keeps the beam's current world position and rotation, and from then
            // on the beam moves and turns with EyePos.
            Beam33.transform.parent = EyePos;
            yield return new UnityEngine.WaitForSeconds(7F);
            Beam33.SendMessage("StopEmit", 1);
            Beam33.SendMessage("Disable", 1);
            yield return new UnityEngine.WaitForSeconds(3F);
            UnityEngine.Object.Destroy(Beam33);
            ActionNumber = (ActionNumber + 1);
            Attacking = false;
            yield return new UnityEngine.WaitForSeconds(4F);
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// After a 3 s telegraph at LowPosL, LowPosR and Teleport1, blue orbs appear at LowPosL and
    /// LowPosR. 1.5 s later a second pair appears at LowPosL2 and LowPosR2, together with a green
    /// orb at Teleport1. The attack lasts about 8.5 seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator BlueOrbs() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(AttackAnimation.name, 0.5F);
            this.animation[AttackAnimation.name].speed = attackanimspeed;
            UnityEngine.Object.Instantiate(Attackeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosL.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosR.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(3F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosL.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosR.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.GameObject BlueOrb1 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosL.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb1.transform.rotation = LowPosL.transform.rotation;
            UnityEngine.GameObject BlueOrb2 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosR.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb2.transform.rotation = LowPosR.transform.rotation;
            // The second pair's anchors were not among the telegraphed points above.
            yield return new UnityEngine.WaitForSeconds(1.5F);
            UnityEngine.GameObject BlueOrb3 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosL2.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb3.transform.rotation = LowPosL2.transform.rotation;
            UnityEngine.GameObject BlueOrb4 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosR2.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb4.transform.rotation = LowPosR2.transform.rotation;
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosL2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosR2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(GreenOrb, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(1F);
            ActionNumber = (ActionNumber + 1);
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            yield return new UnityEngine.WaitForSeconds(3F);
            Attacking = false;
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// Telegraphs the three Teleport points and LowPosL2 and LowPosR2 for 4 s. In one frame it then
    /// spawns red orbs at Teleport3 and Teleport2, a green orb at Teleport1 and blue orbs at the
    /// two second low anchors. The attack lasts about 8 seconds.
    /// </summary>
    public virtual System.Collections.IEnumerator RedOrbs() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(AttackAnimation.name, 0.5F);
            this.animation[AttackAnimation.name].speed = attackanimspeed;
            UnityEngine.Object.Instantiate(Attackeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosL2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosR2.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(4F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(RedOrb, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(RedOrb, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(GreenOrb, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.GameObject BlueOrb5 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosL2.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb5.transform.rotation = LowPosL2.transform.rotation;
            UnityEngine.GameObject BlueOrb6 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosR2.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb6.transform.rotation = LowPosR2.transform.rotation;
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosL2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosR2.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(1F);
            ActionNumber = (ActionNumber + 1);
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            yield return new UnityEngine.WaitForSeconds(3F);
            Attacking = false;
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// Same timing and layout as RedOrbs, with yellow orbs in place of the red ones.
    /// </summary>
    public virtual System.Collections.IEnumerator YellowOrbs() {
        if (!Disabled && !Moving && !Teleporting && !Dying) {
            Attacking = true;
            this.animation.CrossFade(AttackAnimation.name, 0.5F);
            this.animation[AttackAnimation.name].speed = attackanimspeed;
            UnityEngine.Object.Instantiate(Attackeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosL2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(SpawnPREPAREeffectprefab, LowPosR2.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(4F);
            BossCam.SendMessage("Shake", 1);
            UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(YellowOrb, Teleport3.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(YellowOrb, Teleport2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(GreenOrb, Teleport1.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.GameObject BlueOrb7 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosL2.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb7.transform.rotation = LowPosL2.transform.rotation;
            UnityEngine.GameObject BlueOrb8 = ((UnityEngine.GameObject)(UnityEngine.Object.Instantiate(BlueOrb, LowPosR2.transform.position, UnityEngine.Quaternion.identity)));
            BlueOrb8.transform.rotation = LowPosR2.transform.rotation;
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosL2.transform.position, UnityEngine.Quaternion.identity);
            UnityEngine.Object.Instantiate(Spawneffectprefab, LowPosR2.transform.position, UnityEngine.Quaternion.identity);
            yield return new UnityEngine.WaitForSeconds(1F);
            ActionNumber = (ActionNumber + 1);
            this.animation.CrossFade(IdleAnimation.name, 0.5F);
            this.animation[IdleAnimation.name].speed = idleanimspeed;
            yield return new UnityEngine.WaitForSeconds(3F);
            Attacking = false;
            StartCoroutine_Auto(Chooseaction());
        }
    }
    
    /// <summary>
    /// Opens a 0.2 s window by sending Activate and then Disable to ShockwaveAREA. Shockwave starts
    /// this twice, 4 s apart, so the two windows never overlap.
    /// </summary>
    public virtual System.Collections.IEnumerator ShockwaveAREAAct() {
        ShockwaveAREA.SendMessage("Activate", 1);
        yield return new UnityEngine.WaitForSeconds(0.2F);
        ShockwaveAREA.SendMessage("Disable", 1);
    }
    
    /// <summary>
    /// StopCoroutine with a string only stops coroutines started with the string form of
    /// StartCoroutine, which is how Intro starts Introtext. Clearing Text also hides the title at
    /// once.
    /// </summary>
    public virtual void NoIntrotext() {
        StopCoroutine("Introtext");
        Text = false;
    }
    
    /// <summary>
    /// Only sets the flag. A running attack finishes, and the Chooseaction it starts then exits at
    /// its guard.
    /// </summary>
    public virtual void DisableAI() {
        Disabled = true;
    }
    
    /// <summary>
    /// Clears the flag without starting any coroutine, so the attack loop resumes only if something
    /// starts Chooseaction again.
    /// </summary>
    public virtual void EnableAI() {
        Disabled = false;
    }
    
    /// <summary>
    /// Seven shakes of BossCam, one second apart, spanning 6 s.
    /// </summary>
    public virtual System.Collections.IEnumerator DeathShake() {
        BossCam.SendMessage("Shake", 1);
        yield return new UnityEngine.WaitForSeconds(1F);
        BossCam.SendMessage("Shake", 1);
        yield return new UnityEngine.WaitForSeconds(1F);
        BossCam.SendMessage("Shake", 1);
        yield return new UnityEngine.WaitForSeconds(1F);
        BossCam.SendMessage("Shake", 1);
        yield return new UnityEngine.WaitForSeconds(1F);
        BossCam.SendMessage("Shake", 1);
        yield return new UnityEngine.WaitForSeconds(1F);
        BossCam.SendMessage("Shake", 1);
        yield return new UnityEngine.WaitForSeconds(1F);
        BossCam.SendMessage("Shake", 1);
    }
    
    /// <summary>
    /// Sets Dying first, so from the next Update the AI is disabled and the death clip plays, and
    /// any attack or Chooseaction that reaches its guard stops there. After 13 s it messages
    /// Playerspawn, Bosstrigger and ThirdPhase. By then the music, falling by 0.1 per second from
    /// 1, has reached 0.
    /// </summary>
    public virtual System.Collections.IEnumerator Dyinghere() {
        Dying = true;
        StartCoroutine_Auto(DeathShake());
        BossMesh.SendMessage("ChangeMatback", 1);
        UnityEngine.Object.Instantiate(Shockwaveeffectprefab, this.gameObject.transform.position, UnityEngine.Quaternion.identity);
        yield return new UnityEngine.WaitForSeconds(13F);
        // Playerspawn holds whatever Update last found by that name, not the Inspector value. If
        // no active object has that name, the field is null and this line throws.
        Playerspawn.SendMessage("ChangeTexture", 1);
        Playerspawn.SendMessage("fadeOut", 1);
        Bosstrigger.SendMessage("HealPlayers", 1);
        ThirdPhase.SendMessage("Intro", 1);
    }
    
    /// <summary>
    /// Per-frame upkeep: refreshes Playerspawn by name, applies MusicVolume, wraps ActionNumber,
    /// runs the death state and, on Easy, moves the boss toward NormalPos.
    /// </summary>
    public virtual void Update() {
        // GameObject.Find runs every frame, returns only active objects and replaces the Inspector
        // value.
        Playerspawn = UnityEngine.GameObject.Find("Playerspawn");
        this.audio.volume = MusicVolume;
        // Step 8's attack raises the counter to 9. Chooseaction reads it only after its 2 s idle,
        // and by then Update has set it to 0.
        if (9 == ActionNumber) {
            ActionNumber = 0;
        }
        // While Dying, MusicVolume drops by 0.1 times deltaTime each frame. Disabled is forced on,
        // so an EnableAI call lasts at most until the next frame. The death clip is cross-faded
        // again each frame.
        if (Dying) {
            MusicVolume = (MusicVolume - (0.1F * UnityEngine.Time.deltaTime));
            Disabled = true;
            this.animation.CrossFade(Deathanimation.name, 0.5F);
            this.animation[Deathanimation.name].speed = DeathAnimSpeed;
        }
        // The boss only moves on Easy; after Mediumdiff or Harddiff nothing here moves it.
        if (Easy) {
            if (AtNormalPosIntro && !Disabled && !Dying) {
                // MoveTowards moves at most deltaTime times 5 units per frame and never
                // overshoots. At 60 frames per second that is about 0.083 units per frame, so a
                // boss 10 units away arrives in 2 seconds.
                this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, NormalPos.position, (UnityEngine.Time.deltaTime * 5));
            }
            if (AtNormalPos && !Disabled && !Dying) {
                // The same pull at 8 units per second. If both flags are set, both calls run in
                // the same frame.
                this.transform.position = UnityEngine.Vector3.MoveTowards(this.transform.position, NormalPos.position, (UnityEngine.Time.deltaTime * 8));
            }
        }
        if (Hard) {
        }
    }
    
    /// <summary>
    /// Draws at a fixed pixel origin of (600, 600), with a size taken from the screen. Screen.width
    /// / 3 is integer division, so 1920 by 1080 gives a rect 640 wide and 432 tall, reaching x 1240
    /// and y 1032, while a width of 1366 gives 455.
    /// </summary>
    public virtual void OnGUI() {
        if (Text) {
            UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(600, 600, (UnityEngine.Screen.width / 3), (UnityEngine.Screen.height / 2.5F)), BossName);
        }
    }
    
    public virtual void Main() {
    }
}
