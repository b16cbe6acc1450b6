using System.Collections.Generic;

public class DailyMissionCheckManager : MonoSingletonBase<DailyMissionCheckManager>
{
    public Dictionary<DailyMissionType, int> missionCount = new Dictionary<DailyMissionType, int>();

    /// <summary>
    /// Counts one more toward the daily missions of that type.
    /// </summary>
    public void Check(DailyMissionType type)
    {
        int count;
        missionCount.TryGetValue(type, out count);
        missionCount[type] = count + 1;
    }
}
