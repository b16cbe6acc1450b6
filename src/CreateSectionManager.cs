using System.Collections.Generic;
using PathologicalGames;
using UnityEngine;

/// <summary>
/// Keeps the enemies in the scene: spawns them from the "ItemPool" and passes pauses on to them.
/// </summary>
public class CreateSectionManager : MonoBehaviour
{
    public static CreateSectionManager Instance;

    public List<Transform> zombieList = new List<Transform>();

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        GameData.Instance.IsPauseChangeEvent -= PauseEvent;
        GameData.Instance.IsPauseChangeEvent += PauseEvent;
    }

    /// <summary>
    /// Spawns the enemy of that ZombieItemData id at the place, by its MonType, and lists it.
    /// </summary>
    public ZombieObs CreateZombie(int id, Vector3 pos)
    {
        Transform trans = PoolManager.Pools["ItemPool"].Spawn(ZombieItemData.Instance.GetMonType(id));
        trans.position = pos;
        ZombieObs zombie = trans.GetComponent<ZombieObs>();
        zombie.Init();
        zombie.SetData(id);
        zombieList.Add(trans);
        return zombie;
    }

    public void RemoveZombieFromList(Transform zombie)
    {
        zombieList.Remove(zombie);
    }

    private void PauseEvent(bool isPause)
    {
        for (int i = 0; i < zombieList.Count; i++)
        {
            zombieList[i].GetComponent<ZombieObs>().Pause(isPause);
        }
    }
}
