/*
 * Sends two objects 20 units out to the left and right over one second and back over another,
 * damaging each zombie whose hit collider enters the trigger. Each tween calls SkillEnd when it
 * completes, and the skill hides only when neither object is still tweening. Init ties both tweens
 * to the game's pause event.
 */
using UnityEngine;
using DG.Tweening;

public class QiaoQiaoSkill3 : PlayerSkillBase {

    public Transform leftObj;
    public Transform rightObj;
    public ParticleSystem leftPS;
    public ParticleSystem rightPS;

    public override void Init(int skillid)
    {
        base.Init(skillid);
        // Removing before adding keeps repeated Init calls from subscribing the handler twice.
        GameData.Instance.IsPauseChangeEvent -= PauseEvent;
        GameData.Instance.IsPauseChangeEvent += PauseEvent;
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanTailuoSkill2);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanTailuoSkill2Sound);
        base.Show();
        leftPS.Play();
        rightPS.Play();
        leftObj.localPosition = new Vector3(0, 0, 0f);
        // Two yoyo loops of one second each take the object out to x = -20 and back to 0, about
        // two seconds in all.
        leftObj.DOLocalMove(new Vector3(-20, 0, 0), 1f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.OutQuad).OnComplete(SkillEnd);
        rightObj.localPosition = new Vector3(0, 0, 0f);
        rightObj.DOLocalMove(new Vector3(20, 0, 0), 1f).SetLoops(2, LoopType.Yoyo).SetEase(Ease.OutQuad).OnComplete(SkillEnd);
    }

    void SkillEnd()
    {
        // The first tween to finish returns here and leaves hiding to the second.
        if (DOTween.IsTweening(leftObj) || DOTween.IsTweening(rightObj))
        {
            return;
        }
        Hide();
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("ZombieBeAttack"))
        {
            ZombieObs zombieObs = col.transform.parent.GetComponent<ZombieObs>();
            if (zombieObs != null)
            {
                zombieObs.BeAttack(realDamage, zombieObs.transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                AttackZombieBack(zombieObs);
            }
        }
    }

    void PauseEvent(bool ispause)
    {
        if (ispause)
        {
            leftObj.DOPause();
            rightObj.DOPause();
        }
        else
        {
            leftObj.DOPlay();
            rightObj.DOPlay();
        }
    }
}
