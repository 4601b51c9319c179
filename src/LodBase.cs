using UnityEngine;

/// <summary>
/// A map object that follows the camera's level of detail. LodCamera calls UpdateLod on every active
/// one when the LOD distance changes; subclasses call base.UpdateLod() to record the level they saw.
/// </summary>
public class LodBase : MonoBehaviour
{
    private int m_last_lod_level = -1;

    public virtual void UpdateLod()
    {
        m_last_lod_level = CurrentLodLevel();
    }

    /// <summary>
    /// True when the LOD level changed since this object's last UpdateLod.
    /// </summary>
    protected bool IsLodChanged()
    {
        return CurrentLodLevel() != m_last_lod_level;
    }

    private static int CurrentLodLevel()
    {
        return LodCamera.instance != null ? LodCamera.instance.GetCurrentLodLevel() : 0;
    }
}
