/*
 * A damage-over-time skill that Show places on the side the player faces, turning on the particle
 * for that side and starting a timed coroutine. Trigger enter and exit keep a list of the zombies
 * whose hit colliders are inside. The coroutine hits every active zombie in that list once per
 * interval until duration runs out, and it waits out paused frames. At the end it clears the list,
 * hides the skill and stops the looping sound.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QiaoQiaoSkill2 : PlayerSkillBase {

    public ParticleSystem leftParticle;
    public ParticleSystem rightParticle;
    /// <summary>
    /// This offset is used when facing right; facing left mirrors x, so (6, 3, 0) becomes (-6, 3,
    /// 0).
    /// </summary>
    public Vector3 startPos = new Vector3(6, 3, 0);
    List<ZombieObs> colliderInZombieObs = new List<ZombieObs>();

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanTailuoSkill3);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanTailuoSkill3Sound);
        base.Show();

        if (PlayerController.Instance.curFaceDirection == FaceDirection.Right)
        {
            transform.localPosition = startPos;
            rightParticle.gameObject.SetActive(true);
            leftParticle.gameObject.SetActive(false);
        }
        else
        {
            Vector3 pos = startPos;
            pos.x = -pos.x;
            transform.localPosition = pos;
            rightParticle.gameObject.SetActive(false);
            leftParticle.gameObject.SetActive(true);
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
        // Starting at interval makes the strict check below fail on the first frame and pass on
        // the second, once one deltaTime has been added, so the first hit comes almost at once
        // rather than after a full interval.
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
            // Frames spent in the pause wait above reduce neither timer.
            float dt = Time.deltaTime;
            dTime -= dt;
            iTime += dt;
            yield return null;
        }
        colliderInZombieObs.Clear();
        Hide();
        AudioManger.Instance.StopSound(AudioManger.SoundName.AotemanTailuoSkill3Sound);
    }
}
