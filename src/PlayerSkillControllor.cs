/*
 * Spawns and owns the selected model's skill objects, one per entry of the model's skill state,
 * and fires them on request while telling listeners which cooldown to show. Init must run before
 * ShowSkill or HideSkill, which index playerSkillArr by the PlayerSkillType value. Each skill is
 * spawned from the PlayerSkillPool pool, parented under this object, hidden, and given its id
 * through Init. ShowSkill starts the delayed show and raises the matching event with the possibly
 * reduced cooldown.
 */
using PathologicalGames;
using UnityEngine;

public class PlayerSkillControllor : MonoBehaviour
{
    public static PlayerSkillControllor Instance;

    public delegate void ShowSkillHandle(float curNum);
    public event ShowSkillHandle Skill1ShowEvent;
    public event ShowSkillHandle Skill2ShowEvent;
    public event ShowSkillHandle Skill3ShowEvent;

    public Transform[] playerSkillTran;

    public PlayerSkillBase[] playerSkillArr;//技能类集合

    private SpawnPool playerSkillPool;

    int selectedModelId;

    int[] thisModelSkillState;

    bool isTryRole;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 技能控制器初始化
    /// </summary>
    public void Init()
    {
        // Clearing the events drops subscribers from a previous Init before the skills are
        // rebuilt.
        Skill1ShowEvent = null;
        Skill2ShowEvent = null;
        Skill3ShowEvent = null;
        selectedModelId = PlayerData.Instance.GetSelectedModel();
        thisModelSkillState = PlayerData.Instance.GetSkillStateByModel(selectedModelId);
        // In challenge level 3, with a model of type 5 at level 10, the skills are initialised at
        // their maximum level instead of the saved one.
        if (PlayerData.Instance.GetCurrentChallengeLevel() == 3 && IDTool.GetModelType(selectedModelId) == 5 && IDTool.GetModelLevel(selectedModelId) == 10)
        {
            isTryRole = true;
        }
        else
        {
            isTryRole = false;
        }
        
        playerSkillPool = PoolManager.Pools["PlayerSkillPool"];

        int count = thisModelSkillState.Length;
        playerSkillTran = new Transform[count];
        playerSkillArr = new PlayerSkillBase[count];

        for (int i = 0; i < count; i++)
        {
            playerSkillTran[i] = playerSkillPool.Spawn(SkillData.Instance.GetPrefabName(thisModelSkillState[i]));
            playerSkillTran[i].parent = transform;
            playerSkillTran[i].localPosition = new Vector3(0f, 3f, 0f);// 设置技能的位置
            playerSkillTran[i].gameObject.SetActive(false);
            playerSkillArr[i] = playerSkillTran[i].GetComponent<PlayerSkillBase>();

            if (isTryRole)
            {
                // The id passed is type * 100 + max level; for example, a skill of type 4 with max
                // level 10 gets id 410.
                playerSkillArr[i].Init(IDTool.GetModelType(thisModelSkillState[i]) * 100 + SkillData.Instance.GetMaxLevel(thisModelSkillState[i]));
            }
            else
            {
                playerSkillArr[i].Init(thisModelSkillState[i]);
            }
        }
    }

    /// <summary>
    /// 显示技能
    /// </summary>
    public void ShowSkill(PlayerSkillType skillType)
    {
        int type = (int)skillType;
        playerSkillArr[type].DelayShow();
        float cdTime = playerSkillArr[type].CDTime;
        // Each condition halves the cooldown, so both together leave a quarter: 20 s becomes 5 s.
        // The reduced value only goes to the event, and the skill's CDTime stays unchanged.
        if (SingletonBase<PlayerData>.Instance.GetForeverEnergyIncrease() == 1)
        {
            cdTime *= 0.5f;
        }
        if (GameData.Instance.isViolentState)
        {
            cdTime *= 0.5f;
        }

        switch (skillType)
        {
            case PlayerSkillType.Skill1:
                if (Skill1ShowEvent != null)
                {
                    Skill1ShowEvent(cdTime);
                }
                break;

            case PlayerSkillType.Skill2:
                if (Skill2ShowEvent != null)
                {
                    Skill2ShowEvent(cdTime);
                }
                break;

            case PlayerSkillType.Skill3:
                if (Skill3ShowEvent != null)
                {
                    Skill3ShowEvent(cdTime);
                }
                break;
        }
    }

    /// <summary>
    /// 隐藏技能
    /// </summary>
    public void HideSkill(PlayerSkillType skillType)
    {
        int type = (int)skillType;
        playerSkillArr[type].Hide();
    }
}
