using UnityEngine;

/// <summary>
/// The player's saved choices, read from PlayerPrefs.
/// </summary>
public class PlayerData : SingletonBase<PlayerData>
{
    public enum ItemType
    {
        Coin,
        Jewel
    }

    public int GetSelectedModel()
    {
        return PlayerPrefs.GetInt("SelectedModel", 101);
    }

    public int[] GetSkillStateByModel(int modelId)
    {
        return ModelData.Instance.GetSkills(modelId);
    }

    public int GetCurrentChallengeLevel()
    {
        return PlayerPrefs.GetInt("CurrentChallengeLevel", 1);
    }

    /// <summary>
    /// 1 once bought: every skill cooldown is halved.
    /// </summary>
    public int GetForeverEnergyIncrease()
    {
        return PlayerPrefs.GetInt("ForeverEnergyIncrease", 0);
    }

    /// <summary>
    /// 1 once bought: enemies give twice the coins.
    /// </summary>
    public int GetForeverDoubleCoin()
    {
        return PlayerPrefs.GetInt("ForeverDoubleCoin", 0);
    }
}
