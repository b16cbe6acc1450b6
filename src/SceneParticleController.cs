/*
 * A scene-wide singleton that spawns particle effects by name from the pool named "ParticlePool"
 * and returns them to it. Init must run before PlayParticle, which positions, optionally parents
 * and plays the effect.
 */
using PathologicalGames;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneParticleController : MonoBehaviour {

    public static SceneParticleController Instance;
    SpawnPool particlePool;
    Transform particleTrans;

    void Awake()
    {
        Instance = this;
    }

    public void Init()
    {
        particlePool = PoolManager.Pools["ParticlePool"];
    }

    public Transform PlayParticle(string name, Vector3 pos, float recycleTime, Transform parent = null)
    {
        particleTrans = particlePool.Spawn(name);
        if (particleTrans == null)
        {
            return null;
        }

        if (parent != null)
        {
            particleTrans.SetParent(parent);
        }

        particleTrans.position = pos;
        particleTrans.localScale = Vector3.one;
        particleTrans.GetComponent<ParticleSystem>().Play();
        // A negative time skips the timed return and leaves it to the caller through
        // Recycle(Transform).
        if (recycleTime >= 0)
        {
            StartCoroutine(Recycle(particleTrans, recycleTime));
        }

        return particleTrans;
    }

    IEnumerator Recycle(Transform trans, float time)
    {
        yield return new WaitForSeconds(time);
        Recycle(trans);
    }

    public void Recycle(Transform trans)
    {
        // Parenting back to this controller undoes any parent set in PlayParticle before the
        // instance goes back to the pool.
        trans.SetParent(transform);
        particlePool.Despawn(trans);
    }
}
