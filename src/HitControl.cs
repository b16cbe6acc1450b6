/*
 * Counts kills: killCount starts at zero and rises by one on each AddKillCount call.
 */
using UnityEngine;

public class HitControl : MonoBehaviour
{
    public static HitControl Instance;

    public int killCount;

    void Awake()
    {
        Instance = this;
    }

    public void AddKillCount()
    {
        killCount++;
    }
}
