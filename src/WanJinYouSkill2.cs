/*
 * A diving strike. When it starts, the skill collects every zombie on a 17-unit ray along the
 * facing direction. It then moves forward and down from a fixed local start until its local height
 * drops to 5. At that point it plays an impact effect and sound and damages each collected zombie
 * that is still active, then clears the list and hides.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WanJinYouSkill2 : PlayerSkillBase {

    public ParticleSystem particle;
    Vector3 faceDir;
    /// <summary>
    /// Filled by the raycast at the start of each dive and cleared after the damage pass.
    /// </summary>
    public List<ZombieObs> colliderInZombieObs = new List<ZombieObs>();
    float forwardSpeed = 50;
    float downSpeed = 27;

    public override void Init(int skillid)
    {
        base.Init(skillid);
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSaiwenSkill3);
        base.Show();
        if (particle != null)
        {
            particle.Play();
        }
        StartCoroutine("ForwardMove");
    }

    IEnumerator ForwardMove()
    {
        faceDir = PlayerController.Instance.curFaceDirection == FaceDirection.Right ? Vector3.right : Vector3.left;

        // The ray starts one unit below the skill and 1.5 units back from it, against the facing
        // direction.
        Vector3 startPos = transform.position - Vector3.up - faceDir * 1.5f;
        RaycastHit[] hits = Physics.RaycastAll(startPos, faceDir, 17);

        foreach (var hit in hits)
        {
            // Unlike the trigger-based skills, the component is read from the hit transform
            // itself, not from its parent.
            ZombieObs zombieObs = hit.transform.GetComponent<ZombieObs>();
            if (zombieObs != null)
            {
                colliderInZombieObs.Add(zombieObs);
            }
        }
        transform.localPosition = new Vector3(-2, 13, 0);
        while (transform.localPosition.y > 5)
        {
            // Translate works in local space, so the object's rotation also shapes this path.
            transform.Translate((faceDir * forwardSpeed + -Vector3.up * downSpeed) * Time.deltaTime);
            yield return null;
        }

        // A recycle time of 1 returns the impact effect to the pool after one second.
        SceneParticleController.Instance.PlayParticle("FX_wanjinyou_jn02_02", transform.position - Vector3.up * 4, 1f);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanSaiwenSkill3Sound);

        for (int k = 0; k < colliderInZombieObs.Count; k++)
        {
            // Zombies were collected before the dive, so any that became inactive during it are
            // skipped.
            if (colliderInZombieObs[k].isActive)
            {
                colliderInZombieObs[k].BeAttack(realDamage, colliderInZombieObs[k].transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                AttackZombieBack(colliderInZombieObs[k]);
            }
        }
        colliderInZombieObs.Clear();
        Hide();
    }
}
