/*
 * Holds a box-shaped damage area on the side the player faces and hits every zombie inside it once
 * per interval until the duration runs out. The trigger callbacks keep zombieList as the tagged
 * zombies currently overlapping the box. The IEHurtAllZombie coroutine reads that list each tick,
 * and HurtAllZombie damages the active entries and drops the inactive ones. Show clears the list,
 * flips the collider and particles, and starts the coroutine, which calls Hide at the end.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BaoQiangSkill2 : PlayerSkillBase
{
    public ParticleSystem skillPS;

    private Transform psTran;

    private BoxCollider boxCollider;

    private ZombieObs zombie;

    /// <summary>
    /// Zombies now inside the box; each appears at most once because an entry is added only when it
    /// is absent.
    /// </summary>
    List<ZombieObs> zombieList = new List<ZombieObs>();

    public override void Init(int skillid)
    {
        base.Init(skillid);

        this.psTran = this.skillPS.transform;
        this.boxCollider = transform.GetComponent<BoxCollider>();
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanChudaiSkill3, 0);

        zombieList.Clear();
        base.Show();

        // Moving the box center to x = 5 or -5 puts the area in front of the player; facing left
        // also turns the particle 180° about Z and raises it.
        if (PlayerController.Instance.curFaceDirection == FaceDirection.Right)
        {
            boxCollider.center = new Vector3(5f, 0f, 0f);
            psTran.localPosition = new Vector3(0f, -2f, -2f);
            psTran.localEulerAngles = Vector3.zero;
        }
        else
        {
            boxCollider.center = new Vector3(-5f, 0f, 0f);
            psTran.localPosition = new Vector3(0f, 1f, -2f);
            psTran.localEulerAngles = new Vector3(0f, 0f, 180f);
        }
        StartCoroutine("IEHurtAllZombie");
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("ZombieBeAttack"))
        {
            zombie = col.transform.parent.GetComponent<ZombieObs>();
            if (zombie != null)
            {
                if (!zombieList.Contains(zombie))
                {
                    zombieList.Add(zombie);
                }
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.CompareTag("ZombieBeAttack"))
        {
            zombie = col.transform.parent.GetComponent<ZombieObs>();
            if (zombie != null)
            {
                if (zombieList.Contains(zombie))
                {
                    zombieList.Remove(zombie);
                }
            }
        }
    }

    IEnumerator IEHurtAllZombie()
    {
        // iTime starts equal to interval, not above it, so the first hit lands on the next frame,
        // once one deltaTime has pushed it past. While the game is paused, neither timer advances.
        float dTime = duration;
        float iTime = interval;
        while (dTime > 0)
        {
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }

            if (iTime > interval)
            {
                skillPS.Play();
                iTime = 0;
                HurtAllZombie();
            }
            float dt = Time.deltaTime;
            dTime -= dt;
            iTime += dt;
            yield return null;
        }
        Hide();
    }

    void HurtAllZombie()
    {
        int count = zombieList.Count;
        for (int i = 0; i < count; i++)
        {
            if (zombieList[i].isActive)
            {
                zombieList[i].BeAttack(realDamage, zombieList[i].transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                AttackZombieBack(zombieList[i]);                
            }
        }
        // Removal walks backwards so RemoveAt does not shift the indices still to be checked.
        for (int i = count - 1; i >= 0; i--)
        {
            if (!zombieList[i].isActive)
            {
                zombieList.RemoveAt(i);
            }
        }
    }
}
