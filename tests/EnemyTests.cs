/*
 * Each test begins with Scene.Start, spawns zombies through the Scene helper and moves the engine
 * clock with Host.Run or Host.Step. It then checks what the zombie code does to its own hp,
 * animator, position and pool, and to the player, GameData, daily missions and drops. Ids used
 * here: 1 has 100 hp (70 after a 30-point hit), 2 is the skull with 60, and 4 is a boss.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class EnemyTests
{
    /// <summary>
    /// Move is set, so the skull walks from x 12 to the player and stops within 2 to 3.1. Each hit
    /// costs the player 8 hp. Trace: the first hit gives 92. After 1.4 s more it is still 92. After
    /// 0.2 s further it is 84, so the next attack lands between 1.4 and 1.6 s after the first.
    /// </summary>
    [Fact]
    public void SpawnedZombieTakesItsStatsWalksToThePlayerAndAttacksOnItsCooldown()
    {
        Scene.Start();
        ZombieObs skull = Scene.Zombie(2, 12, true);
        Assert.Equal(ZombieType.skull, skull.zombieType);
        Assert.Equal(60f, skull.hp);
        Assert.Contains(skull.transform, CreateSectionManager.Instance.zombieList);
        PlayerController player = PlayerController.Instance;
        Scene.StepUntil(() => player.hp < 100);
        Assert.InRange(skull.transform.position.x, 2f, 3.1f);
        Assert.Equal(92f, player.hp);
        Host.Run(1.4f);
        Assert.Equal(92f, player.hp);
        Host.Run(0.2f);
        Assert.Equal(84f, player.hp);
        Camera main = GameObject.Find("MainCamera").GetComponent<Camera>(), ui = GameObject.Find("UICamera").GetComponent<Camera>();
        // The bar's point sits 2 left of and 9 above the zombie. It goes to the screen through the
        // main camera, then back into the world through the UI camera, and the test expects that
        // point with z flattened to 0.
        Vector3 barAt = ui.ScreenToWorldPoint(main.WorldToScreenPoint(skull.transform.position + new Vector3(-2, 9)));
        Assert.True(skull.bloodProgress.gameObject.activeSelf);
        Assert.Equal(new Vector3(barAt.x, barAt.y, 0), skull.bloodProgress.transform.position);
    }

    /// <summary>
    /// Move is left false, so for 3 s the zombie keeps its spawn point x 2, stays on Idle and never
    /// hurts the player.
    /// </summary>
    [Fact]
    public void TutorialHoldKeepsTheZombieIdle()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 2);
        Host.Run(3f);
        Assert.Equal(new Vector3(2, 0, 0), zombie.transform.position);
        Assert.True(Scene.AnimatorOf(zombie).GetBool("Idle"));
        Assert.Equal(100f, PlayerController.Instance.hp);
    }

    [Fact]
    public void AttackMissesWhenThePlayerMovedAwayDuringTheWindUp()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 2, true);
        // The step loop stops once the wind-up has begun. Moving the player to -20 then makes the
        // hit miss, so hp stays 100 and the fail sound plays.
        Scene.StepUntil(() => Scene.AnimatorOf(zombie).GetBool("Attack"));
        PlayerController.Instance.transform.position = new Vector3(-20, 0, 0);
        Host.Run(0.5f);
        Assert.Equal(100f, PlayerController.Instance.hp);
        Assert.True(AudioManger.Instance.transform.FindChild("ZombieAttackFail").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void BeAttackDamagesFlinchesAndShowsTheNumberAndTheEffect()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 10);
        // A 30-point hit on 100 hp leaves 70, so the bar's x scale is 0.7. The number is white
        // here; the enraged skill test shows a red one.
        Assert.True(zombie.BeAttack(30, zombie.transform.position, false, false, BeAttackType.HardAttack));
        Assert.Equal(70f, zombie.hp);
        Assert.Equal(0.7f, zombie.bloodProgress.bar.localScale.x, 3);
        Assert.True(Scene.AnimatorOf(zombie).GetBool("BeAttack"));
        TextMesh number = GameObject.Find("HurtValue").GetComponent<TextMesh>();
        Assert.Equal("30", number.text);
        Assert.Equal(Color.white, number.color);
        Assert.NotNull(GameObject.Find("FX_shouji02_hg"));
    }

    [Fact]
    public void BeAttackIsRefusedDuringTheBirthAndWhileLaidDown()
    {
        Scene.Start();
        // CreateZombie is called directly, without Scene.Zombie's 0.3 s wait, so this first hit
        // lands during the birth and is refused.
        ZombieObs zombie = CreateSectionManager.Instance.CreateZombie(1, new Vector3(10, 0, 0));
        Assert.False(zombie.BeAttack(10, Vector3.zero));
        Host.Run(0.3f);
        // With its fourth argument true, the hit lays the zombie down. The next hit is refused
        // while it lies, so hp counts one 10-point hit (90). Within 0.5 s the zombie is also
        // thrown past x 13 from 10.
        Assert.True(zombie.BeAttack(10, Vector3.zero, false, true));
        Assert.True(zombie.isLaydown);
        Assert.False(zombie.BeAttack(10, Vector3.zero));
        Assert.Equal(90f, zombie.hp);
        Host.Run(0.5f);
        Assert.True(zombie.transform.position.x > 13);
    }

    [Fact]
    public void BossTakesDamageButNeverFlinchesOrLaunches()
    {
        Scene.Start();
        // The same lay-down hit on the boss takes 50 (450 left) but sets neither isLaydown nor the
        // BeAttack flag.
        ZombieObs boss = Scene.Zombie(4, 10);
        Assert.True(boss.BeAttack(50, Vector3.zero, false, true));
        Assert.Equal(450f, boss.hp);
        Assert.False(boss.isLaydown);
        Assert.False(Scene.AnimatorOf(boss).GetBool("BeAttack"));
    }

    [Fact]
    public void BombObstacleAndForceHurtOrMoveTheZombie()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 10);
        // The bomb takes 30 (100 to 70). The obstacle hurt moves the zombie from x 10 to about 0
        // within 0.4 s, and a force of 800 then carries it to about 8 in 0.5 s.
        zombie.BeFlyBombDamage();
        Assert.Equal(70f, zombie.hp);
        zombie.BeObstacleHurt();
        Host.Run(0.4f);
        Assert.Equal(0f, zombie.transform.position.x, 3);
        zombie.AddForce(new Vector3(800, 0, 0));
        Host.Run(0.5f);
        Assert.Equal(8f, zombie.transform.position.x, 1);
    }

    [Fact]
    public void DeadPaysOutOnceThenDissolvesAndReturnsToThePool()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 10);
        // The second Dead call must pay nothing, so each count below holds one kill's payout: 1
        // kill, 100 score, 5 mp, 10 coins.
        zombie.Dead();
        zombie.Dead();
        GameData data = GameData.Instance;
        Assert.Equal(new[] { 1, 0, 100, 5, 10 }, new[] { data.curKillCount, data.curKillBossCount, data.curScore, data.curMp, data.curCoin });
        Assert.Equal(1, HitControl.Instance.killCount);
        Assert.Equal(1, DailyMissionCheckManager.Instance.missionCount[DailyMissionType.KillZombie]);
        Assert.NotNull(GameObject.Find("Power"));
        Assert.NotNull(GameObject.Find("Coin"));
        // After 1.1 s the zombie has left zombieList. After 3 s more it is hidden, with its
        // dissolve amount at 1 or more. The next CreateZombie of id 1 reuses the same instance,
        // with the dissolve reset to 0.
        Host.Run(1.1f);
        Assert.DoesNotContain(zombie.transform, CreateSectionManager.Instance.zombieList);
        Host.Run(3f);
        Assert.False(zombie.gameObject.activeSelf);
        Assert.True(zombie.zombieMaterial.GetFloat("_SliceAmount") >= 1);
        Assert.Same(zombie, CreateSectionManager.Instance.CreateZombie(1, Vector3.zero));
        Assert.Equal(0f, zombie.zombieMaterial.GetFloat("_SliceAmount"));
        Assert.True(zombie.isActive);
    }

    [Fact]
    public void BossDeathCountsTheBossAndDropsByTheRateLists()
    {
        Scene.Start();
        // The boss pays 5 jewels and counts as a boss kill. It drops Fruit1 and Prop1 but not
        // Fruit2.
        Scene.Zombie(4, 10).Dead();
        Assert.Equal(1, GameData.Instance.curKillBossCount);
        Assert.Equal(5, GameData.Instance.curJewel);
        Assert.Equal(1, DailyMissionCheckManager.Instance.missionCount[DailyMissionType.KillBoss]);
        Assert.NotNull(GameObject.Find("Fruit1"));
        Assert.Null(GameObject.Find("Fruit2"));
        Assert.NotNull(GameObject.Find("Prop1"));
    }

    [Fact]
    public void NothingIsPaidAfterAWin()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 10);
        // After a win, Dead still deactivates the zombie but pays no kill, score or coin and drops
        // no coin.
        GameData.Instance.IsWin = true;
        zombie.Dead();
        Assert.False(zombie.isActive);
        Assert.Equal(0, GameData.Instance.curKillCount + GameData.Instance.curScore + GameData.Instance.curCoin);
        Assert.Null(GameObject.Find("Coin"));
    }

    [Fact]
    public void ForeverDoubleCoinDoublesTheCoins()
    {
        Scene.Start();
        // With the flag at 1, one id-1 kill gives 20 coins instead of 10.
        PlayerPrefs.SetInt("ForeverDoubleCoin", 1);
        Scene.Zombie(1, 10).Dead();
        Assert.Equal(20, GameData.Instance.curCoin);
    }

    [Fact]
    public void LowQualityDropsNoPower()
    {
        Scene.Start();
        QualitySetting.deviceQualityLevel = DeviceQualityLevel.Low;
        try
        {
            Scene.Zombie(1, 10).Dead();
            Assert.Null(GameObject.Find("Power"));
        }
        finally
        {
            QualitySetting.deviceQualityLevel = DeviceQualityLevel.High;
        }
    }

    [Fact]
    public void FreezeHoldsTheZombieAndItsCountdownWaitsWhilePaused()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 10, true);
        // Time is counted only while unpaused. Trace: 0.5 s of play and 1 s paused leave the 1 s
        // freeze running. 0.6 s more makes 1.1 s, and the zombie thaws with animator speed back at
        // 1.
        zombie.BeFrozen(1);
        Vector3 at = zombie.transform.position;
        Assert.Equal(0f, Scene.AnimatorOf(zombie).speed);
        Host.Run(0.5f);
        GameData.Instance.IsPause = true;
        Host.Run(1f);
        GameData.Instance.IsPause = false;
        Assert.True(zombie.isFrozen);
        Assert.Equal(at, zombie.transform.position);
        Host.Run(0.6f);
        Assert.False(zombie.isFrozen);
        Assert.Equal(1f, Scene.AnimatorOf(zombie).speed);
    }

    [Fact]
    public void BulletTimeIdleWalkAndLayerStates()
    {
        Scene.Start();
        ZombieObs zombie = Scene.Zombie(1, 10);
        Animator animator = Scene.AnimatorOf(zombie);
        GameData.Instance.bulletTime = 0.5f;
        zombie.BeBulletTime();
        Assert.Equal(0.5f, animator.speed);
        Transform effect = zombie.transform.FindChild("FX_jiansu01");
        Assert.True(effect.gameObject.activeSelf);
        zombie.StopBulletTime();
        Assert.False(effect.gameObject.activeSelf);
        // Unpausing restores the bullet-time speed of 0.5, not 1.
        zombie.Pause(true);
        Assert.Equal(0f, animator.speed);
        zombie.Pause(false);
        Assert.Equal(0.5f, animator.speed);
        zombie.SetZombieWalk();
        Assert.True(zombie.isMoving && animator.GetBool("Walk"));
        zombie.SetZombieIdle();
        Assert.True(!zombie.isMoving && animator.GetBool("Idle"));
        // Only the animator's object changes layer; the zombie's root stays on 0.
        zombie.SetZombieLayer(5);
        Assert.Equal(5, zombie.zombieAnimtor.gameObject.layer);
        Assert.Equal(0, zombie.gameObject.layer);
    }
}
