/*
 * Starts the example scene with a chosen model and level, then drives PlayerSkillControllor
 * through ShowSkill, HideSkill and ExampleScene.Cast. It checks cooldowns, show delays, reach,
 * damage, knockback and camera shake, and how pause holds skills and zombies. Each cooldown is
 * read either from playerSkillArr or from the value a ShowEvent handler receives. The zombies are
 * spawned idle through Scene.Zombie.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SkillTests
{
    PlayerSkillControllor Controllor { get { return PlayerSkillControllor.Instance; } }

    [Fact]
    public void InitSpawnsTheModelsSkillsHiddenUnderThePlayer()
    {
        Scene.Start(201);
        // Model 201's three skills are spawned in order, each under the player, 3 units up and
        // hidden. The third has a 10 s cooldown.
        Assert.Equal(new[] { "HuaXiaoLeiSkill1", "HuaXiaoLeiSkill2", "HuaXiaoLeiSkill3" }, Controllor.playerSkillTran.Select(t => t.gameObject.name));
        foreach (Transform skill in Controllor.playerSkillTran)
        {
            Assert.Same(PlayerController.Instance.transform, skill.parent);
            Assert.Equal(new Vector3(0, 3, 0), skill.localPosition);
            Assert.False(skill.gameObject.activeSelf);
        }
        Assert.Equal(10f, Controllor.playerSkillArr[2].CDTime);
    }

    /// <summary>
    /// Only model 510 at level 3 gets the 9 s first-skill cooldown; the same model at level 1 and
    /// model 501 at level 3 get 12.
    /// </summary>
    [Theory]
    [InlineData(510, 3, 9f)]
    [InlineData(510, 1, 12f)]
    [InlineData(501, 3, 12f)]
    public void OnlyTheTryOutRoleAtChallengeThreeGetsMaxLevelSkills(int model, int level, float cooldown)
    {
        Scene.Start(model, level);
        Assert.Equal(cooldown, Controllor.playerSkillArr[0].CDTime);
    }

    [Fact]
    public void ShowSkillShowsAfterItsDelayAndHideSkillHides()
    {
        Scene.Start();
        float reported = 0;
        Controllor.Skill1ShowEvent += cd => reported = cd;
        Controllor.ShowSkill(PlayerSkillType.Skill1);
        // The event carries skill 1's cooldown of 8 at once. The skill itself appears between 0.1
        // and 0.3 s after the call.
        Assert.Equal(8f, reported);
        Host.Run(0.1f);
        Assert.False(ExampleScene.Skill(PlayerSkillType.Skill1).activeSelf);
        Host.Run(0.2f);
        Assert.True(ExampleScene.Skill(PlayerSkillType.Skill1).activeSelf);
        Assert.True(GameData.Instance.IsSkillActive);
        Controllor.HideSkill(PlayerSkillType.Skill1);
        Assert.False(ExampleScene.Skill(PlayerSkillType.Skill1).activeSelf);
        Assert.False(GameData.Instance.IsSkillActive);
    }

    /// <summary>
    /// Skill 2's 12 s cooldown is halved by the energy flag and halved again when enraged. Both
    /// give 3.
    /// </summary>
    [Theory]
    [InlineData(0, false, 12f)]
    [InlineData(1, false, 6f)]
    [InlineData(0, true, 6f)]
    [InlineData(1, true, 3f)]
    public void CooldownIsHalvedByTheEnergyFlagAndAgainWhenEnraged(int energy, bool enraged, float expected)
    {
        Scene.Start();
        PlayerPrefs.SetInt("ForeverEnergyIncrease", energy);
        GameData.Instance.isViolentState = enraged;
        float reported = 0;
        Controllor.Skill2ShowEvent += cd => reported = cd;
        Controllor.ShowSkill(PlayerSkillType.Skill2);
        Assert.Equal(expected, reported);
    }

    [Fact]
    public void EnragedSkillDoublesItsDamageAndHitsCritically()
    {
        Scene.Start();
        GameData.Instance.isViolentState = true;
        ZombieObs zombie = Scene.Zombie(1, 10);
        Controllor.ShowSkill(PlayerSkillType.Skill3);
        // The enraged hit leaves the 100-hp zombie at 20. It shows 80 in red, where a normal hit's
        // number is white.
        Scene.StepUntil(() => zombie.hp < zombie.maxhp);
        Assert.Equal(20f, zombie.hp);
        TextMesh number = GameObject.Find("HurtValue").GetComponent<TextMesh>();
        Assert.Equal("80", number.text);
        Assert.Equal(Color.red, number.color);
    }

    [Fact]
    public void ShownSkillShakesTheCameraThenPutsItBack()
    {
        Scene.Start();
        Transform camera = GameObject.Find("MainCamera").transform;
        Vector3 origin = camera.position;
        Controllor.ShowSkill(PlayerSkillType.Skill1);
        bool moved = false;
        // The position is sampled over 40 steps, since the shake may end before the last one. Then
        // 1 s lets the camera settle back on its start.
        for (int i = 0; i < 40; i++)
        {
            Host.Step();
            moved |= camera.position != origin;
        }
        Host.Run(1f);
        Assert.True(moved);
        Assert.Equal(origin, camera.position);
    }

    [Theory]
    [InlineData(FaceDirection.Right, 10f)]
    [InlineData(FaceDirection.Left, -10f)]
    public void KnockbackPushesTowardTheSideFacedAtShow(FaceDirection face, float x)
    {
        Scene.Start();
        PlayerController.Instance.curFaceDirection = face;
        ZombieObs zombie = Scene.Zombie(1, x);
        Controllor.ShowSkill(PlayerSkillType.Skill1);
        Host.Run(0.25f);
        // Flipping the facing after the cast checks that the push follows the side faced at show
        // time. The zombie must end more than 2 units further out on that same side.
        PlayerController.Instance.curFaceDirection = face == FaceDirection.Right ? FaceDirection.Left : FaceDirection.Right;
        Scene.StepUntil(() => zombie.hp < zombie.maxhp);
        Host.Run(0.3f);
        Assert.True(Math.Abs(zombie.transform.position.x) > Math.Abs(x) + 2);
        Assert.Equal(Math.Sign(x), Math.Sign(zombie.transform.position.x));
    }

    /// <summary>
    /// Each skill, cast from the player at 0 facing right, at one zombie in its reach and one beyond.
    /// </summary>
    [Theory]
    [InlineData(101, 0, 10, 30)]
    [InlineData(101, 1, 6, 16)]
    [InlineData(101, 2, 10, 25)]
    [InlineData(201, 0, 10, 30)]
    [InlineData(201, 1, 10, 25)]
    [InlineData(201, 2, 6, 16)]
    [InlineData(301, 0, 10, 30)]
    [InlineData(301, 1, 6, 20)]
    [InlineData(301, 2, 10, 30)]
    [InlineData(401, 0, 6, 20)]
    [InlineData(401, 1, 10, 25)]
    [InlineData(401, 2, 10, 30)]
    [InlineData(501, 0, 6, 20)]
    [InlineData(501, 1, 10, 30)]
    [InlineData(501, 2, 10, 30)]
    public void EachSkillHitsTheZombieInItsReachOnlyThenHides(int model, int skill, float near, float far)
    {
        Scene.Start(model);
        ZombieObs inReach = Scene.Zombie(1, near), beyond = Scene.Zombie(1, far);
        // Cast runs the skill until it ends, so only the near zombie has lost hp and the skill is
        // hidden again.
        ExampleScene.Cast((PlayerSkillType)skill);
        Assert.True(inReach.hp < inReach.maxhp);
        Assert.Equal(beyond.maxhp, beyond.hp);
        Assert.False(ExampleScene.Skill((PlayerSkillType)skill).activeSelf);
    }

    [Fact]
    public void GatlingRecyclesEveryBulletItFires()
    {
        Scene.Start(401);
        ExampleScene.Cast(PlayerSkillType.Skill1);
        Host.Run(0.3f);
        // 0.3 s after model 401's first skill, no bullet object of that name is found.
        Assert.Null(GameObject.Find("FX_zidan_jiatelin"));
    }

    [Fact]
    public void PauseHoldsATweeningSkillAndTheEnemies()
    {
        Scene.Start();
        ZombieObs walker = Scene.Zombie(1, -20, true);
        Controllor.ShowSkill(PlayerSkillType.Skill1);
        Host.Run(0.4f);
        Transform sweep = ExampleScene.Skill(PlayerSkillType.Skill1).transform;
        // Pausing 0.4 s into skill 1 freezes both its sweep and the walking zombie, whose animator
        // speed drops to 0. Both move again within 0.2 s of resuming.
        GameData.Instance.IsPause = true;
        Vector3 held = sweep.localPosition, zombieAt = walker.transform.position;
        Host.Run(1f);
        Assert.Equal(held, sweep.localPosition);
        Assert.Equal(zombieAt, walker.transform.position);
        Assert.Equal(0f, Scene.AnimatorOf(walker).speed);
        GameData.Instance.IsPause = false;
        Host.Run(0.2f);
        Assert.NotEqual(held, sweep.localPosition);
        Assert.NotEqual(zombieAt, walker.transform.position);
    }

    [Fact]
    public void PauseHoldsAZoneTimerAndItsHits()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 6);
        Controllor.ShowSkill(PlayerSkillType.Skill2);
        Host.Run(0.1f);
        // During 3 s of pause the zone deals no damage and stays shown. 2.5 s of play after
        // resuming, it has hit the zombie and hidden itself.
        GameData.Instance.IsPause = true;
        float hp = zombie.hp;
        Host.Run(3f);
        Assert.Equal(hp, zombie.hp);
        Assert.True(ExampleScene.Skill(PlayerSkillType.Skill2).activeSelf);
        GameData.Instance.IsPause = false;
        Host.Run(2.5f);
        Assert.True(zombie.hp < hp);
        Assert.False(ExampleScene.Skill(PlayerSkillType.Skill2).activeSelf);
    }
}
