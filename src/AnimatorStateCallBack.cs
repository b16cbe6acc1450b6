/*
 * Forwards an Animator state machine's enter, exit and update events to an assigned
 * AnimatorManager. Enter and exit pass the state's short-name hash, and update passes the full
 * state info.
 */
using UnityEngine;

/// <summary>
/// 动画状态回调，用来回调动画控制器里的动画状态
/// </summary>
public class AnimatorStateCallBack : StateMachineBehaviour {
    /// <summary>
    /// Hidden in the inspector, so it must be assigned from code; while it is null, every callback
    /// does nothing.
    /// </summary>
    [HideInInspector]
    public AnimatorManager animatorController;

    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animatorController != null)
        {
            animatorController.MotionEnterHandler(stateInfo.shortNameHash);
        }
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animatorController != null)
        {
            animatorController.MotionExitHandler(stateInfo.shortNameHash);
        }
    }

    public override void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        if (animatorController != null)
        {
            animatorController.MotionUpdataHandler(stateInfo);
        }
    }
}
