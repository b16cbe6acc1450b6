/*
 * Sends the skill object 20 units along local X toward the facing side over one second, hitting
 * each tagged zombie it passes, then hides it. Init hooks PauseEvent so the move tween follows the
 * game's pause flag, and it caches the particle transform that Show turns to match the facing
 * side.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

public class HuaXiaoLeiSkill1 : PlayerSkillBase
{
    public ParticleSystem skillPS;

    private Transform psTran;

    private ZombieObs zombie;

    private Vector3 startPos;

    private Vector3 endPos;

    public override void Init(int skillid)
    {
        base.Init(skillid);
        GameData.Instance.IsPauseChangeEvent -= PauseEvent;
        GameData.Instance.IsPauseChangeEvent += PauseEvent;
        this.psTran = skillPS.transform;
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanMotherSkill2, 0);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanMotherSkill2Sound, 0.3f);

        DOTween.Kill(transform, false);
        base.Show();
        startPos = new Vector3(0f, 3f, 0f);
        if (PlayerController.Instance.curFaceDirection == FaceDirection.Right)
        {
            endPos = new Vector3(20f, 3f, 0f);
            psTran.localEulerAngles = Vector3.zero;
        }
        else
        {
            endPos = new Vector3(-20f, 3f, 0f);
            psTran.localEulerAngles = new Vector3(0f, 0f, 180f);
        }

        // Hide is timed by WaitForSeconds(1) inside IEShowSkill, matching the 1 s move, not by a
        // tween callback.
        StartCoroutine("IEShowSkill");
    }

    IEnumerator IEShowSkill()
    {
        transform.DOLocalMove(endPos, 1f);
        yield return new WaitForSeconds(1);
        Hide();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("ZombieBeAttack"))
        {
            zombie = col.transform.parent.GetComponent<ZombieObs>();
            if (zombie != null)
            {
                // The hit point passed to BeAttack is 3 units to the right of the skill object,
                // whichever way the player faces.
                zombie.BeAttack(realDamage, transform.position + new Vector3(3f, 0f, 0f), isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                AttackZombieBack(zombie);
            }
        }
    }

    private void PauseEvent(bool ispause)
    {
        if (ispause)
        {
            DOTween.Pause(transform);
        }
        else
        {
            DOTween.Play(transform);
        }
    }
}
