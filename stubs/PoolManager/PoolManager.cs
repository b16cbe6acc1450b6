// Stand-in for the PoolManager library (PathologicalGames): pools found by name that spawn and
// despawn instances, only what the game's scripts call. It is not the library; see README.md.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    /// <summary>
    /// Registers itself under its object's name.
    /// </summary>
    public class SpawnPool : MonoBehaviour
    {
        /// <summary>
        /// What the pool's prefabs would hold: makes a new instance for a prefab name, or null.
        /// </summary>
        public Func<string, Transform> prefabs;
        readonly List<Transform> despawned = new List<Transform>();
        readonly Dictionary<Transform, string> prefabOf = new Dictionary<Transform, string>();

        void Awake()
        {
            PoolManager.Pools[gameObject.name] = this;
        }

        /// <summary>
        /// An instance of the prefab, active: a despawned one if there is one, else a new one; null
        /// when the pool has no such prefab.
        /// </summary>
        public Transform Spawn(string prefabName)
        {
            Transform instance = despawned.Find(d => prefabOf[d] == prefabName);
            if (instance != null)
            {
                despawned.Remove(instance);
            }
            else
            {
                instance = prefabs == null ? null : prefabs(prefabName);
                if (instance == null) return null;
                prefabOf[instance] = prefabName;
            }
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void Despawn(Transform instance)
        {
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }
    }
}
