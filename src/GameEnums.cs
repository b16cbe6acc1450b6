/// <summary>
/// The index into the player's skills.
/// </summary>
public enum PlayerSkillType
{
    Skill1 = 0,
    Skill2 = 1,
    Skill3 = 2
}

public enum FaceDirection
{
    Left,
    Right
}

public enum BeAttackType
{
    LightAttack,
    HardAttack,
    SkillAttack
}

/// <summary>
/// The names are those of the enemy table's MonType column.
/// </summary>
public enum ZombieType
{
    zombie,
    skull,
    spider,
    zombieBoss
}

public enum DailyMissionType
{
    KillZombie,
    KillBoss
}
