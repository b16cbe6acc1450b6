/// <summary>
/// The enemy table; drop lists are ids split by commas, with a rate at the same place in the rate
/// list.
/// </summary>
public class ZombieItemData : SingletonBase<ZombieItemData>
{
    /// <summary>
    /// The table is read the first time the singleton is used, and every getter throws for an id
    /// the table lacks.
    /// </summary>
    private TableReader table = new TableReader("ZombieItemData");

    /// <summary>
    /// CreateSectionManager spawns the enemy prefab from ItemPool by this string, so every MonType
    /// needs a matching prefab name.
    /// </summary>
    public string GetMonType(int id) { return table.GetString(id, "MonType"); }
    public float GetHP(int id) { return table.GetFloat(id, "HP"); }
    public float GetMoveSpeed(int id) { return table.GetFloat(id, "MoveSpeed"); }
    public float GetDamage(int id) { return table.GetFloat(id, "Damage"); }
    public float GetCoolTime(int id) { return table.GetFloat(id, "CoolTime"); }
    public float GetAttackRange(int id) { return table.GetFloat(id, "AttackRange"); }
    /// <summary>
    /// The drop lists come back as raw strings. DropFruit splits the ids and rates and pairs them
    /// by position. For example, "1,2" with rates "0.5,1" spawns Fruit2 every time, and Fruit1 only
    /// when Random.value is at most 0.5.
    /// </summary>
    public string GetDropFruitArr(int id) { return table.GetString(id, "DropFruit"); }
    public string GetDropFruitRateArr(int id) { return table.GetString(id, "DropFruitRate"); }
    public string GetDropPropArr(int id) { return table.GetString(id, "DropProp"); }
    public string GetDropPropRateArr(int id) { return table.GetString(id, "DropPropRate"); }
    public float GetFlyBombDamagePercent(int id) { return table.GetFloat(id, "FlyBombDamagePercent"); }
    public float GetAttackFlyDistance(int id) { return table.GetFloat(id, "AttackFlyDistance"); }
    public float GetAttackFlyLayDownTime(int id) { return table.GetFloat(id, "AttackFlyLayDownTime"); }
    public int GetAddCoin(int id) { return table.GetInt(id, "AddCoin"); }
    public int GetAddJewel(int id) { return table.GetInt(id, "AddJewel"); }
    public int GetAddMP(int id) { return table.GetInt(id, "AddMP"); }
    public int GetAddScore(int id) { return table.GetInt(id, "AddScore"); }
    /// <summary>
    /// Rates are parsed as invariant-culture floats, so a comma decimal separator in the table
    /// would fail to parse.
    /// </summary>
    public float GetAddCoinRate(int id) { return table.GetFloat(id, "AddCoinRate"); }
    public float GetAddJewelRate(int id) { return table.GetFloat(id, "AddJewelRate"); }
}
