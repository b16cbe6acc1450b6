using PathologicalGames;
using UnityEngine;

/// <summary>
/// A pooled item of a section; ZombieObs is one.
/// </summary>
public class ItemBase : MonoBehaviour
{
    public int id;
    public bool isActive;
    /// <summary>
    /// The pool the item came from and goes back to.
    /// </summary>
    public SpawnPool pool;

    public virtual void Init()
    {
        pool = PoolManager.Pools["ItemPool"];
    }

    public virtual void SetData(int id)
    {
        this.id = id;
    }

    public virtual void Reset()
    {
    }

    public virtual void GetItem()
    {
    }
}
