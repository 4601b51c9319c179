using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools of reusable instances, one pool per asset name.
/// </summary>
public class ObjectPoolMgr
{
    private static ObjectPoolMgr m_instance = new ObjectPoolMgr();

    /// <summary>
    /// Parks the idle instances; ObjectPoolHandler registers itself here.
    /// </summary>
    public GameObject m_handler;

    /// <summary>
    /// Idle instances of a pool unused this long (real seconds) are destroyed by TryCleanPool.
    /// </summary>
    public float m_pool_idle_time = 60.0f;

    private Dictionary<string, ObjectPool> m_pools = new Dictionary<string, ObjectPool>();

    public static ObjectPoolMgr GetInstance()
    {
        return m_instance;
    }

    public ObjectPool GetPool(string name)
    {
        ObjectPool pool;
        if (!m_pools.TryGetValue(name, out pool))
        {
            pool = new ObjectPool(this);
            m_pools.Add(name, pool);
        }
        return pool;
    }

    public void TryCleanPool()
    {
        foreach (ObjectPool pool in m_pools.Values)
        {
            if (Time.realtimeSinceStartup - pool.m_last_use_time >= m_pool_idle_time)
            {
                pool.Clear();
            }
        }
    }

    public void ClearAllPool()
    {
        foreach (ObjectPool pool in m_pools.Values)
        {
            pool.Clear();
        }
        m_pools.Clear();
    }
}
