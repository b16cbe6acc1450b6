/// <summary>
/// The state of the run now being played.
/// </summary>
public class GameData : MonoSingletonBase<GameData>
{
    public delegate void PauseChangeHandle(bool isPause);
    public event PauseChangeHandle IsPauseChangeEvent;

    public bool isPause;

    /// <summary>
    /// The same value as isPause; setting it tells the listeners.
    /// </summary>
    public bool IsPause
    {
        get { return isPause; }
        set
        {
            isPause = value;
            if (IsPauseChangeEvent != null)
            {
                IsPauseChangeEvent(value);
            }
        }
    }

    public bool IsSkillActive;
    public bool isViolentState;//暴走状态
    public bool IsWin;
    /// <summary>
    /// Time scale of the enemies; 1 when there is no slow motion.
    /// </summary>
    public float bulletTime = 1f;

    public int curKillCount;
    public int curKillBossCount;
    public int curScore;
    public int curMp;
    public int curCoin;
    public int curJewel;
}
