/// <summary>
/// The skill table; a skill id is its type * 100 + its level.
/// </summary>
public class SkillData : SingletonBase<SkillData>
{
    /// <summary>
    /// The table is read the first time the singleton is used. Each getter below looks up the id's
    /// row and parses one named column, so a missing id or column throws.
    /// </summary>
    private TableReader table = new TableReader("SkillData");

    public string GetPrefabName(int id) { return table.GetString(id, "PrefabName"); }
    public float GetCDTime(int id) { return table.GetFloat(id, "CDTime"); }
    public float GetDamage(int id) { return table.GetFloat(id, "Damage"); }
    public float GetInterval(int id) { return table.GetFloat(id, "Interval"); }
    public float GetLastTime(int id) { return table.GetFloat(id, "LastTime"); }
    /// <summary>
    /// A flag is true only when its cell parses to exactly 1; 0, 2 or any other integer gives
    /// false.
    /// </summary>
    public bool GetCanAttackZombieFly(int id) { return table.GetInt(id, "CanAttackZombieFly") == 1; }
    public bool GetCanAttackZombieBack(int id) { return table.GetInt(id, "CanAttackZombieBack") == 1; }
    /// <summary>
    /// Float cells are parsed in the invariant culture, so they need a dot as the decimal
    /// separator.
    /// </summary>
    public float GetAttackZombieBackForce(int id) { return table.GetFloat(id, "AttackZombieBackForce"); }
    public float GetDelayTime(int id) { return table.GetFloat(id, "DelayTime"); }
    public float GetShakeTime(int id) { return table.GetFloat(id, "ShakeTime"); }
    public float GetShakeDelayTime(int id) { return table.GetFloat(id, "ShakeDelayTime"); }
    public int GetMaxLevel(int id) { return table.GetInt(id, "MaxLevel"); }
}
