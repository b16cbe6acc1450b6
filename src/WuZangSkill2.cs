/*
 * A projectile skill that slides toward the player's facing side at 30 units per second until it
 * is 20 units from where Show found it, then hides. Each zombie whose hit collider enters the
 * trigger is passed to BeFrozen(2) and then damaged.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WuZangSkill2 : PlayerSkillBase {

    public ParticleSystem particle;
    Vector3 startPos;
    List<ZombieObs> colliderInZombieObs = new List<ZombieObs>();
    float moveDis = 20f;
    float speed = 30f;

    public override void Init(int skillid)
    {
        base.Init(skillid);
        colliderInZombieObs.Clear();
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanAisiSkill3);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanAisiSkill3Sound, 0.3f);
        base.Show();
        if (particle != null)
        {
            particle.Play();
        }
        // The travel distance in ForwardMove is measured from this point.
        startPos = transform.position;

        StartCoroutine("ForwardMove");
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("ZombieBeAttack"))
        {
            ZombieObs zombieObs = other.transform.parent.GetComponent<ZombieObs>();
            if (zombieObs != null)
            {
                zombieObs.BeFrozen(2);
                zombieObs.BeAttack(realDamage, zombieObs.transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                AttackZombieBack(zombieObs);
            }
        }
    }

    IEnumerator ForwardMove()
    {
        Vector3 dir = PlayerController.Instance.curFaceDirection == FaceDirection.Right ? Vector3.right : Vector3.left;

        // Covering 20 units at 30 per second takes about 0.67 seconds; Translate works in local
        // space, so the object's rotation also shapes the path.
        while ((transform.position - startPos).magnitude < moveDis)
        {
            transform.Translate(dir * speed * Time.deltaTime);
            yield return null;
        }

        Hide();
    }
}
