/*
 * A firing skill turned toward the player's facing side that damages zombies inside its trigger on
 * each interval and launches a bullet effect with each volley. Trigger enter and exit keep the
 * list of zombies inside. Show restarts the coroutine, which hits every active zombie in the list,
 * spawns an effect that is not recycled on a timer, and starts that effect's movement on
 * SceneParticleController. When duration runs out, it clears the list, hides the skill and stops
 * the looping sound.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WanJinYouSkill1 : PlayerSkillBase {

    /// <summary>
    /// Right or left unit vector set in Show; each bullet's coroutine reads it for that bullet's
    /// rotation.
    /// </summary>
    Vector3 faceDir;
    List<ZombieObs> colliderInZombieObs = new List<ZombieObs>();

    public override void Init(int skillid)
    {
        base.Init(skillid);
        // Clearing here drops zombies left over from a previous use.
        colliderInZombieObs.Clear();
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSaiwenSkill2);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSaiwenSkill2Sound);
        base.Show();
        faceDir = PlayerController.Instance.curFaceDirection == FaceDirection.Right ? Vector3.right : Vector3.left;
        // Facing left turns the skill 180 degrees about y, which mirrors its local x axis.
        transform.localEulerAngles = new Vector3(0, faceDir.x > 0 ? 0 : 180, 0f);
        // Both calls use the method name, so stopping first makes a repeated Show restart the
        // timers instead of running a second damage loop.
        StopCoroutine("IEReduceZombieObsHP");
        StartCoroutine("IEReduceZombieObsHP");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ZombieBeAttack"))
        {
            ZombieObs zombieObs = other.transform.parent.GetComponent<ZombieObs>();
            if (zombieObs != null)
            {
                colliderInZombieObs.Add(zombieObs);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("ZombieBeAttack"))
        {
            ZombieObs zombieObs = other.transform.parent.GetComponent<ZombieObs>();
            if (zombieObs != null && colliderInZombieObs.Contains(zombieObs))
            {
                colliderInZombieObs.Remove(zombieObs);
            }
        }
    }

    IEnumerator IEReduceZombieObsHP()
    {
        float dTime = duration;
        // With the strict check below, the first volley fires on the second frame, once one
        // deltaTime has been added.
        float iTime = interval;
        while (dTime > 0)
        {
            while (GameData.Instance.IsPause) yield return null;
            if (iTime > interval)
            {
                iTime = 0;
                int tempCount = colliderInZombieObs.Count;
                for (int i = 0; i < tempCount; i++)
                {
                    if (colliderInZombieObs[i].gameObject.activeInHierarchy)
                    {
                        colliderInZombieObs[i].BeAttack(realDamage, colliderInZombieObs[i].transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                        AttackZombieBack(colliderInZombieObs[i]);
                    }
                }

                // A recycle time of -1 skips the timed recycle.
                Transform particle = SceneParticleController.Instance.PlayParticle("FX_zidan_jiatelin", transform.position, -1, null);
                // Each bullet moves and recycles itself, run by the controller so that hiding the
                // skill does not stop the last one.
                SceneParticleController.Instance.StartCoroutine(ParticleMove(particle));
            }
            float dt = Time.deltaTime;
            dTime -= dt;
            iTime += dt;
            yield return null;
        }
        colliderInZombieObs.Clear();
        Hide();
        AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanSaiwenSkill2Sound);
    }

    IEnumerator ParticleMove(Transform particle)
    {
        float time = 0.3f;
        // This rotation matches the skill's facing, so the local right axis used by Translate
        // points along faceDir.
        particle.localEulerAngles = new Vector3(0, faceDir.x > 0 ? 0 : 180, 0f);
        while (time > 0)
        {
            float dt = Time.deltaTime;
            time -= dt;
            // At 40 units per second for 0.3 seconds, each bullet travels about 12 units before it
            // goes back to the pool.
            particle.Translate(Vector3.right * 40f * dt);
            yield return null;
        }
        SceneParticleController.Instance.Recycle(particle);
    }
}
