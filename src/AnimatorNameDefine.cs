/*
 * Precomputes Animator hash IDs for six state names once, so other code can compare or play these
 * states by int instead of hashing strings each time.
 */
using UnityEngine;

public class AnimatorNameDefine {
    public static readonly int RunState = Animator.StringToHash("Run");
    public static readonly int SkillState = Animator.StringToHash("Skill");
    public static readonly int StayState = Animator.StringToHash("Stay");
    public static readonly int Attack1State = Animator.StringToHash("Attack1");
    public static readonly int Attack2State = Animator.StringToHash("Attack2");
    public static readonly int Attack3State = Animator.StringToHash("Attack3");
}
