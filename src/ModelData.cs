/// <summary>
/// The player model table; a model id is its type * 100 + its level.
/// </summary>
public class ModelData : SingletonBase<ModelData>
{
    private TableReader table = new TableReader("ModelData");

    /// <summary>
    /// The model's three skill ids, in the order of PlayerSkillType.
    /// </summary>
    public int[] GetSkills(int id)
    {
        return new int[] { table.GetInt(id, "Skill1"), table.GetInt(id, "Skill2"), table.GetInt(id, "Skill3") };
    }
}
