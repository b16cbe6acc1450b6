using UnityEngine;
using Xunit;

// The tests share the engine's static state, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's scene, started, with zombies spawned through CreateSectionManager.
/// </summary>
static class Scene
{
    public static void Start(int model = 101, int level = 1)
    {
        ExampleScene.Build(model, level);
        Host.Step();
    }

    /// <summary>
    /// A zombie of that id at x, past its birth; it stays idle unless move is set.
    /// </summary>
    public static ZombieObs Zombie(int id, float x, bool move = false)
    {
        UIGuideControllor.Instance.IsZombieMove = move;
        ZombieObs zombie = CreateSectionManager.Instance.CreateZombie(id, new Vector3(x, 0, 0));
        Host.Run(0.3f);
        return zombie;
    }

    public static Animator AnimatorOf(ZombieObs zombie)
    {
        return zombie.zombieAnimtor.GetComponent<Animator>();
    }

    /// <summary>
    /// Steps until the condition holds, 5 s at most.
    /// </summary>
    public static void StepUntil(System.Func<bool> condition)
    {
        for (int i = 0; i < 250 && !condition(); i++) Host.Step();
    }
}
