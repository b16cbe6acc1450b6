/*
 * Launches the objects in moveObjs in turn, 0.3 seconds apart. Each object tweens 20 units toward
 * the side the player faces over 0.4 seconds, while zombies whose hit colliders enter the trigger
 * are damaged. Show first hides and resets every object and then restarts the launch coroutine.
 * Every finished tween calls MoveEnd, which hides the objects that have stopped moving. Hide
 * follows 0.2 seconds after the last launch, and Init ties the tweens to the game's pause event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class WuZangSkill3 : PlayerSkillBase
{

    public Transform[] moveObjs;
    Vector3 rotation;
    Vector3 pos;
    float posPSZ;

    public override void Init(int skillid)
    {
        base.Init(skillid);
        // Removing before adding keeps repeated Init calls from subscribing the handler twice.
        GameData.Instance.IsPauseChangeEvent -= PauseEvent;
        GameData.Instance.IsPauseChangeEvent += PauseEvent;
    }

    public override void Show()
    {
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanAisiSkill2);
        AudioManger.Instance.PlaySound(AudioManger.SoundName.AotemanAisiSkill2Sound, 0.3f);
        base.Show();
        for (int i = 0; i < moveObjs.Length; i++)
        {
            moveObjs[i].localPosition = new Vector3(0, 0, 0);
            moveObjs[i].gameObject.SetActive(false);
        }
        // Both calls use the method name, so a repeated Show restarts the sequence instead of
        // running two.
        StopCoroutine("MoveSkill");
        StartCoroutine("MoveSkill");
    }

    IEnumerator MoveSkill()
    {
        for (int i = 0; i < moveObjs.Length; i++)
        {
            // This holds back the next launch while paused; tweens already in flight are paused by
            // PauseEvent.
            while (GameData.Instance.isPause)
            {
                yield return null;
            }

            if (PlayerController.Instance.curFaceDirection == FaceDirection.Right)
            {
                rotation = new Vector3(0, 0, 0);
                // The target is taken from the skill's position at each launch, and the facing is
                // read again for each object.
                pos = transform.position + new Vector3(20, 0, 0);
                // The first child's z sign flips together with the 180-degree turn set below,
                // which mirrors local z as well as x.
                posPSZ = -8;
            }
            else
            {
                rotation = new Vector3(0, 180, 0);
                pos = transform.position + new Vector3(-20, 0, 0);
                posPSZ = 8;
            }

            moveObjs[i].gameObject.SetActive(true);
            moveObjs[i].GetChild(0).transform.localPosition = new Vector3(moveObjs[i].GetChild(0).transform.localPosition.x, moveObjs[i].GetChild(0).transform.localPosition.y, posPSZ);
            moveObjs[i].rotation = Quaternion.Euler(rotation);
            moveObjs[i].DOMove(pos, 0.4f).SetEase(Ease.Linear).OnComplete(MoveEnd);
            // A 0.3-second gap with 0.4-second tweens means consecutive flights overlap by about
            // 0.1 seconds.
            yield return new WaitForSeconds(0.3f);
        }

        // Hide comes 0.5 seconds after the last launch, 0.1 seconds after that object's tween
        // ends.
        yield return new WaitForSeconds(0.2f);
        Hide();
    }

    void MoveEnd()
    {
        for (int i = 0; i < moveObjs.Length; i++)
        {
            // Whichever tween finishes triggers this pass, so objects still moving stay visible
            // until their own tween completes.
            if (!DOTween.IsTweening(moveObjs[i]))
            {
                moveObjs[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Each zombie is hit once on entering, with no interval or list.
    /// </summary>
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
            for (int i = 0; i < moveObjs.Length; i++)
            {
                moveObjs[i].DOPause();
            }
        }
        else
        {
            for (int i = 0; i < moveObjs.Length; i++)
            {
                moveObjs[i].DOPlay();
            }
        }
    }
}
