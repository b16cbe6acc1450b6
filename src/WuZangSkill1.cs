/*
 * A stationary damage-over-time skill. While shown, it keeps a list of the zombies inside its
 * trigger and hits every active one once per interval until duration runs out. Show plays the
 * particle and starts the coroutine, and paused frames are waited out without counting down. At
 * the end it stops the particle, clears the list, hides the skill and stops the looping sound.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WuZangSkill1 : PlayerSkillBase {

    public ParticleSystem particle;
    List<ZombieObs> colliderInZombieObs = new List<ZombieObs>();

    public override void Init(int skillid)
    {
        base.Init(skillid);
        // Clearing here drops zombies left over from a previous use.
        colliderInZombieObs.Clear();
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanAisiSkill1);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanAisiSkill1Sound);
        base.Show();
        if (particle != null)
        {
           particle.Play();
        }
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
        // Starting at interval lets the strict check pass on the second frame, once one deltaTime
        // has been added, so the first hit comes almost at once.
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
                    // Entries leave the list only on trigger exit, so this check keeps inactive
                    // zombies from being hit.
                    if (colliderInZombieObs[i].gameObject.activeInHierarchy)
                    {
                        colliderInZombieObs[i].BeAttack(realDamage, colliderInZombieObs[i].transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                        AttackZombieBack(colliderInZombieObs[i]);
                    }
                }
            }
            float dt = Time.deltaTime;
            // Time is subtracted only after the pause wait, so paused frames delay the end instead
            // of using up duration.
            dTime -= dt;
            iTime += dt;
            yield return null;
        }
        // The particle is optional; a null value skips both Play and Stop.
        if (particle != null)
        {
			particle.Stop();
        }
        colliderInZombieObs.Clear();
        Hide();
        AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanAisiSkill1Sound);
    }
}
