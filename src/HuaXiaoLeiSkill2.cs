/*
 * Throws a ball along an arc from just above the player to 10 units ahead, then turns it into a
 * lingering zone that hits every zombie inside it once per interval for the skill's duration. Show
 * detaches the object so the arc is in world space, keeps the sphere collider off during flight,
 * and starts IEShowSkill. After the 0.5 s flight that coroutine enables the collider and starts
 * IEHurtAllZombie. The trigger callbacks keep zombieList up to date, HurtAllZombie reads and
 * prunes it, and the duration loop ends in Hide.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

public class HuaXiaoLeiSkill2 : PlayerSkillBase
{

    public ParticleSystem ballPS;
    public ParticleSystem hurtPS;

    SphereCollider sphereCollider;

    ZombieObs zombie;

    float effectRadius = 8f;

    float useTime = 0.5f;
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

    List<ZombieObs> zombieList = new List<ZombieObs>();

    List<Vector3> pointList = new List<Vector3>();

    public override void Init(int skillid)
    {
        base.Init(skillid);

        sphereCollider = transform.GetComponent<SphereCollider>();
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanMotherSkill3, 0);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanMotherSkill3Sound, 0.3f);

        // Once detached, the skill is no longer carried by later player movement, and every pose
        // set afterwards is in world coordinates.
        transform.parent = null;
        zombieList.Clear();
        base.Show();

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
        // The collider stays off during flight, so no zombie can enter zombieList before the
        // landing.
        sphereCollider.enabled = false;
        ballPS.Play();

        StartCoroutine("IEShowSkill");
    }

    IEnumerator IEShowSkill()
    {
        transform.position = sunrise;
        pathPoints = CalculatePath();
        // CatmullRom makes the path pass smoothly through the computed points. The tween runs on
        // the fixed update with linear easing, so the ball reaches sunset after useTime.
        transform.DOPath(pathPoints, useTime, PathType.CatmullRom, PathMode.TopDown2D, 10, Color.red)
            .SetUpdate(UpdateType.Fixed)
            .SetEase(Ease.Linear);
        yield return new WaitForSeconds(useTime);
        ballPS.Stop();
        hurtPS.Play();
        sphereCollider.enabled = true;
        StartCoroutine("IEHurtAllZombie");
    }

    IEnumerator IEHurtAllZombie()
    {
        float dTime = duration;
        // iTime starts at interval, so the first hit comes on the next frame once deltaTime pushes
        // it past. The pause wait stops both timers.
        float iTime = interval;
        while (dTime > 0)
        {
            while (GameData.Instance.IsPause)
            {
                yield return null;
            }

            if (iTime > interval)
            {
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
        for (int i = count - 1; i >= 0; i--)
        {
            if (!zombieList[i].isActive)
            {
                zombieList.RemoveAt(i);
            }
        }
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

    /// <summary>
    /// Builds the arc by Slerp between the two endpoints, each taken relative to a center
    /// curveValue (1) below their midpoint, so the path curves around that center. With useTime 0.5
    /// and pointCount 10, time steps by 0.05 and t = time/useTime runs 0, 0.1, 0.2 and so on,
    /// giving about 11 points. Float rounding decides whether t = 1 itself is reached, so sunset is
    /// appended to make the path end exactly there.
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
