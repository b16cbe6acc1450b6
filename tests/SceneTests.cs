/*
 * Checks three pieces of scene code apart from the zombies: pooled particles timed by the engine
 * clock, the animator state reports kept by AnimatorManager, and Road placing its trigger
 * transforms from its end points.
 */
using UnityEngine;
using Xunit;

public class SceneTests
{
    [Fact]
    public void PlayParticleSpawnsAtThePlaceAndRecycles()
    {
        Scene.Start();
        SceneParticleController particles = SceneParticleController.Instance;
        Transform parent = PlayerController.Instance.transform;
        Vector3 place = new Vector3(1, 2, 3);
        // A lifetime of 0.5 makes the first effect recycle after 0.6 s. It goes back under the
        // controller's transform, hidden. With -1 the second effect stays until Recycle is called.
        // The next FX_a play reuses the recycled instance.
        Transform timed = particles.PlayParticle("FX_a", place, 0.5f, parent);
        Transform kept = particles.PlayParticle("FX_b", place, -1);
        Assert.Same(parent, timed.parent);
        Assert.Equal(place, timed.position);
        Assert.True(timed.GetComponent<ParticleSystem>().isPlaying);
        Host.Run(0.6f);
        Assert.False(timed.gameObject.activeSelf);
        Assert.Same(particles.transform, timed.parent);
        Assert.True(kept.gameObject.activeSelf);
        particles.Recycle(kept);
        Assert.False(kept.gameObject.activeSelf);
        Assert.Same(timed, particles.PlayParticle("FX_a", place, 1));
    }

    [Fact]
    public void AnimatorStatesReachTheAnimatorManager()
    {
        Scene.Start();
        Animator animator = PlayerController.Instance.GetComponent<Animator>();
        AnimatorManager manager = PlayerController.Instance.GetComponent<AnimatorManager>();
        animator.Play("Skill");
        // Play sets curMotion at once, while curStateInfo follows only after a step.
        Assert.Equal(AnimatorNameDefine.SkillState, manager.curMotion);
        Host.Step();
        Assert.Equal(AnimatorNameDefine.SkillState, manager.curStateInfo.shortNameHash);
        animator.Play("Run");
        Assert.Equal(AnimatorNameDefine.RunState, manager.curMotion);
        // An exit for a state other than the current one leaves curMotion alone. An exit for the
        // current state clears it to 0.
        manager.MotionExitHandler(AnimatorNameDefine.SkillState);
        Assert.Equal(AnimatorNameDefine.RunState, manager.curMotion);
        manager.MotionExitHandler(AnimatorNameDefine.RunState);
        Assert.Equal(0, manager.curMotion);
    }

    [Fact]
    public void RoadPutsItsTriggersThreeInsideItsEnds()
    {
        // Host.Clear empties the engine without building a scene, so only the road's own objects
        // exist.
        Host.Clear();
        Road road = new GameObject("Road").AddComponent<Road>();
        road.StartPostion = new GameObject("Start").transform;
        road.EndPostion = new GameObject("End").transform;
        road.EnterCollider = new GameObject("Enter").transform;
        road.LeaveCollider = new GameObject("Leave").transform;
        road.EndPostion.localPosition = new Vector3(40, 0, 0);
        road.Init(7);
        Assert.Equal(7, road.tableIndex);
        // With the end at x 40, Init puts the enter trigger at 3 and the leave trigger at 37.
        Assert.Equal(new Vector3(3, 0, 0), road.EnterCollider.localPosition);
        Assert.Equal(new Vector3(37, 0, 0), road.LeaveCollider.localPosition);
    }
}
