/*
 * Pooled item that, each time OnSpawn runs, waits m_despawn_delay seconds (2 by default) in a
 * coroutine, then calls Disable, logging any exception it throws.
 */
#region

using System.Collections;
using UnityEngine;

#endregion
public class ObjctPoolAutoDespawn : ObjectPoolItem
{
    public float m_despawn_delay = 2.0f;

    private void OnSpawn()
    {
        StartCoroutine(AutoDespawn());
    }

    IEnumerator AutoDespawn()
    {
        yield return new WaitForSeconds(m_despawn_delay);

        try
        {
            Disable();
        }
        catch (System.Exception e)
        {
            Unity3dUtils.PlatformDebugExceptionLog(e);
        }
    }

    public override void Disable()
    {
        base.Disable();
    }
}
