using UnityEngine;

/// <summary>
/// Keeps the motion now playing on its Animator, told by that Animator's AnimatorStateCallBack
/// behaviours.
/// </summary>
public class AnimatorManager : MonoBehaviour
{
    /// <summary>
    /// The short name hash of the state now playing (see AnimatorNameDefine); 0 when none.
    /// </summary>
    public int curMotion;
    public AnimatorStateInfo curStateInfo;

    void Start()
    {
        AnimatorStateCallBack[] callBacks = GetComponent<Animator>().GetBehaviours<AnimatorStateCallBack>();
        for (int i = 0; i < callBacks.Length; i++)
        {
            callBacks[i].animatorController = this;
        }
    }

    public void MotionEnterHandler(int motion)
    {
        curMotion = motion;
    }

    public void MotionExitHandler(int motion)
    {
        if (curMotion == motion)
        {
            curMotion = 0;
        }
    }

    public void MotionUpdataHandler(AnimatorStateInfo stateInfo)
    {
        curStateInfo = stateInfo;
    }
}
