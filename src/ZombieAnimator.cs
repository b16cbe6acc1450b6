/*
 * Wraps the model's Animator. Each method sets one parameter, either a trigger (Born, Attack,
 * BeAttack) or a bool (Walk, Idle, Fly, Dead), or else the playback speed. Init must run first,
 * because it fetches the Animator that every other member uses.
 */
using UnityEngine;

/// <summary>
/// On the zombie's model: drives its Animator through the parameters.
/// </summary>
public class ZombieAnimator : MonoBehaviour
{
    private Animator animator;
    private bool isDead;

    public bool IsDead
    {
        get { return isDead; }
        set
        {
            // The value is kept locally so IsDead can be read back without querying the Animator.
            isDead = value;
            animator.SetBool("Dead", value);
        }
    }

    public void Init()
    {
        animator = GetComponent<Animator>();
    }

    public void Born()
    {
        animator.SetTrigger("Born");
    }

    public void Walk()
    {
        SetWalkAndIdle(true, false);
    }

    public void Idle()
    {
        SetWalkAndIdle(false, true);
    }

    public void ResetWalkAndIdle()
    {
        // Setting both to false leaves the model neither walking nor idling.
        SetWalkAndIdle(false, false);
    }

    public void StandAttack()
    {
        animator.SetTrigger("Attack");
    }

    public void BeAttack()
    {
        animator.SetTrigger("BeAttack");
    }

    public void BeAttackToFly()
    {
        animator.SetBool("Fly", true);
    }

    public void FlyToIdle()
    {
        animator.SetBool("Fly", false);
    }

    public void SetSpeed(float speed)
    {
        // This scales playback of every state: 0 freezes the animation and 0.5 plays it at half
        // speed.
        animator.speed = speed;
    }

    private void SetWalkAndIdle(bool walk, bool idle)
    {
        animator.SetBool("Walk", walk);
        animator.SetBool("Idle", idle);
    }
}
