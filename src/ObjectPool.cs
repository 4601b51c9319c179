using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The idle instances of one asset.
/// </summary>
public class ObjectPool
{
    private ObjectPoolMgr m_mgr;
    private Stack<GameObject> m_idle = new Stack<GameObject>();
    public float m_last_use_time;

    public ObjectPool(ObjectPoolMgr mgr)
    {
        m_mgr = mgr;
        m_last_use_time = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Reuses an idle instance or instantiates the loaded asset, activates it and sends it OnSpawn.
    /// </summary>
    public Object Spawn(string name)
    {
        m_last_use_time = Time.realtimeSinceStartup;
        GameObject go = null;
        while (go == null && m_idle.Count > 0)
        {
            go = m_idle.Pop();
        }
        if (go == null)
        {
            Object asset = ResourceMgr.GetInstance().Load(name);
            if (asset == null)
            {
                return null;
            }
            go = (GameObject)Object.Instantiate(asset);
        }
        go.transform.SetParent(null, false);
        go.SetActive(true);
        go.SendMessage("OnSpawn", SendMessageOptions.DontRequireReceiver);
        return go;
    }

    /// <summary>
    /// Deactivates the instance and parks it under the pool handler.
    /// </summary>
    public void DeSpawn(GameObject go, string name)
    {
        m_last_use_time = Time.realtimeSinceStartup;
        if (go == null || m_idle.Contains(go))
        {
            return;
        }
        go.SetActive(false);
        if (m_mgr.m_handler != null)
        {
            go.transform.SetParent(m_mgr.m_handler.transform, false);
        }
        m_idle.Push(go);
    }

    public void Clear()
    {
        foreach (GameObject go in m_idle)
        {
            if (go != null)
            {
                Object.Destroy(go);
            }
        }
        m_idle.Clear();
    }
}
