/*
 * Runs one scripted encounter from the command line. It builds and steps the scene, hooks the
 * three cooldown events, and spawns the listed zombies in a row along x. It then waits half a
 * second, casts each skill in enum order, and prints every zombie's state and the run's totals.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Usage: dotnet run --project example -- MODEL CHALLENGE_LEVEL [ZOMBIE_ID ...]
/// Casts the model's three skills, one after another, at the zombies spawned 6, 10, 14 ... units
/// ahead of the player, and prints what came of it.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: MODEL CHALLENGE_LEVEL [ZOMBIE_ID ...]   e.g. 101 1 1 1 2");
            return 2;
        }
        ExampleScene.Build(int.Parse(args[0]), int.Parse(args[1]));
        // This step runs the start, which fills PlayerSkillControllor's skills before the events
        // are hooked.
        Host.Step();

        PlayerSkillControllor skills = PlayerSkillControllor.Instance;
        skills.Skill1ShowEvent += cd => Console.WriteLine("  Skill1 cooldown " + cd + " s");
        skills.Skill2ShowEvent += cd => Console.WriteLine("  Skill2 cooldown " + cd + " s");
        skills.Skill3ShowEvent += cd => Console.WriteLine("  Skill3 cooldown " + cd + " s");

        List<ZombieObs> zombies = new List<ZombieObs>();
        for (int i = 2; i < args.Length; i++)
        {
            // Argument i is placed at x = 6 + 4 × (i − 2): the third argument at 6, the fourth at
            // 10. A non-numeric id makes int.Parse throw.
            zombies.Add(CreateSectionManager.Instance.CreateZombie(int.Parse(args[i]), new Vector3(6 + 4 * (i - 2), 0, 0)));
        }
        Host.Run(0.5f);

        foreach (PlayerSkillType type in Enum.GetValues(typeof(PlayerSkillType)))
        {
            Console.WriteLine("Cast " + type + ": " + ExampleScene.Skill(type).name);
            ExampleScene.Cast(type);
        }

        foreach (ZombieObs zombie in zombies)
        {
            // A zombie counts as dead here whenever isActive is false.
            Console.WriteLine("Zombie " + zombie.id + " (" + zombie.zombieType + ") at x " + zombie.transform.position.x.ToString("F1") + ": hp " + zombie.hp + " of " + zombie.maxhp + (zombie.isActive ? ", alive" : ", dead"));
        }
        GameData data = GameData.Instance;
        Console.WriteLine("Kills " + data.curKillCount + ", score " + data.curScore + ", MP " + data.curMp + ", coins " + data.curCoin + ", jewels " + data.curJewel);
        Console.WriteLine("Player hp " + PlayerController.Instance.hp);
        return 0;
    }
}
