using UnityEngine;

/// <summary>
/// Last node of object pool system.
/// </summary>
public class ObjectPoolHandler : MonoBehaviour
{
	void Start()
	{
		// Registers this object as the pool handler. Destroying it empties every pool.
		ObjectPoolMgr.GetInstance().m_handler = transform.gameObject;
	}

	void OnDestroy()
	{
		ObjectPoolMgr.GetInstance().ClearAllPool();
	}
}
