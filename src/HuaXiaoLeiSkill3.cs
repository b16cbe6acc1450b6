/*
 * Lobs a bomb along an arc from just above the player to 10 units ahead. It explodes on landing or
 * on first touching a zombie, damaging every tagged zombie within effectRadius of the blast. Show
 * activates the bomb model, computes the path, and starts both the path tween and a 90° spin of
 * bombTrans. HurtAroundZombie plays the sound and effect, applies damage, shakes the camera and
 * hides the skill. PauseEvent pauses and resumes the tweens on both transforms.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class HuaXiaoLeiSkill3 : PlayerSkillBase
{
    public Transform bombTrans;

    ZombieObs zombie;

    float useTime = 0.5f;

    float effectRadius = 8f;

    float curveValue = 1f;

    int pointCount = 10;
    float deltaTimeValue = 0.1f;

    Vector3[] pathPoints;

    float deltaTime;

    Vector3 sunrise;
    Vector3 sunset;
    Vector3 center;
    Vector3 riseRelCenter;
    Vector3 setRelCenter;
    Vector3 finalPos;

    List<Vector3> pointList = new List<Vector3>();

    public override void Init(int skillid)
    {
        base.Init(skillid);
        GameData.Instance.IsPauseChangeEvent -= PauseEvent;
        GameData.Instance.IsPauseChangeEvent += PauseEvent;
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanMotherSkill1, 0);
        base.Show();
        bombTrans.gameObject.SetActive(true);
        if (PlayerController.Instance.curFaceDirection == FaceDirection.Right)
        {
            sunrise = PlayerController.Instance.transform.position + new Vector3(1, 3f, 0f);
            sunset = PlayerController.Instance.transform.position + new Vector3(10, 0f, 0f);
        }
        else
        {
            sunrise = PlayerController.Instance.transform.position + new Vector3(-1, 3f, 0f);
            sunset = PlayerController.Instance.transform.position + new Vector3(-10, 0f, 0f);
        }
        transform.position = sunrise;
        pathPoints = CalculatePath();
        // The path ends in HurtAroundZombie through OnComplete, so a bomb that meets no zombie
        // still explodes at sunset.
        transform.DOPath(pathPoints, useTime, PathType.CatmullRom, PathMode.TopDown2D, 10, Color.red)
            .SetUpdate(UpdateType.Fixed)
            .SetEase(Ease.Linear)
            .OnComplete(HurtAroundZombie);
        bombTrans.DOLocalRotate(new Vector3(0f, 0f, 90f), useTime, RotateMode.LocalAxisAdd);
    }

    void HurtAroundZombie()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanMotherSkill1Sound, 0);
        // Killing the tweens on this transform stops the path when the explosion was set off by a
        // trigger hit mid-flight.
        transform.DOKill();
        bombTrans.gameObject.SetActive(false);
        SceneParticleController.Instance.PlayParticle("FX_feidabaozha", transform.position + new Vector3(0f, 0f, -3f), 1f);
        // OverlapSphere gathers colliders within 8 units of the bomb. Only those tagged
        // ZombieBeAttack whose parent has a ZombieObs take damage and knockback.
        Collider[] cols = Physics.OverlapSphere(transform.position, effectRadius);
        for (int i = 0, count = cols.Length; i < count; i++)
        {
            if (cols[i].CompareTag("ZombieBeAttack"))
            {
                zombie = cols[i].transform.parent.GetComponent<ZombieObs>();
                if (zombie != null)
                {
                    zombie.BeAttack(realDamage, zombie.transform.position, isCriti, canAttackFlyZombie, BeAttackType.SkillAttack);
                    AttackZombieBack(zombie);
                }
            }
        }
        CameraFollow.Instance.Shake(0.2f, 0.5f, 0f);
        Hide();
    }

    /// <summary>
    /// Any tagged zombie touching the bomb in flight sets off the explosion wherever the bomb is at
    /// that moment.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("ZombieBeAttack"))
        {
            HurtAroundZombie();
        }
    }

    private void PauseEvent(bool ispause)
    {
        if (ispause)
        {
            DOTween.Pause(transform);
            DOTween.Pause(bombTrans);
        }
        else
        {
            DOTween.Play(transform);
            DOTween.Play(bombTrans);
        }
    }

    /// <summary>
    /// Samples the arc by Slerp of both endpoints taken relative to a center curveValue (1) below
    /// their midpoint. With pointCount 10, t = time/useTime steps by 0.1, and sunset is appended so
    /// the path always ends at the landing spot.
    /// </summary>
    Vector3[] CalculatePath()
    {
        pointList.Clear();
        deltaTimeValue = useTime / pointCount;
        float time = 0;
        while (time <= useTime)
        {
            center = (sunrise + sunset) * 0.5f;
            center -= new Vector3(0, curveValue, 0);
            riseRelCenter = sunrise - center;
            setRelCenter = sunset - center;
            deltaTime = time / useTime;
            finalPos = Vector3.Slerp(riseRelCenter, setRelCenter, deltaTime);
            finalPos = finalPos + center;
            pointList.Add(finalPos);
            time += deltaTimeValue;
        }
        pointList.Add(sunset);
        return pointList.ToArray();
    }
}
