using UnityEngine;

/// <summary>
/// Marks a pooled object; poolName is the asset name of its pool.
/// </summary>
public class ObjectPoolItem : MonoBehaviour
{
    public string poolName;

    /// <summary>
    /// Gives the object back to its pool.
    /// </summary>
    public virtual void Disable()
    {
        ObjectPoolMgr.GetInstance().GetPool(poolName).DeSpawn(gameObject, poolName);
    }
}
