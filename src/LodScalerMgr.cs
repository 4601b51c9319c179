using SLua;
using UnityEngine;

/// <summary>
/// Sits on the world camera: the unit scale for the current LOD distance, and whether the screen is
/// crowded with formations.
/// </summary>
[CustomLuaClass]
public class LodScalerMgr : MonoBehaviour
{
    public static LodScalerMgr instance;

    /// <summary>
    /// Unit scale by LOD distance; without a curve units keep scale 1.
    /// </summary>
    public AnimationCurve m_unit_scale_curve;
    public float unitScale = 1.0f;

    /// <summary>
    /// Formations on screen, counted by the formations themselves, and the count past which the
    /// screen is crowded (effects are then skipped).
    /// </summary>
    public int m_square_in_screen_number = 0;
    public int m_max_square_in_screen_number = 30;

    void Awake()
    {
        instance = this;
    }

    [DoNotToLua]
    public void UpdateScale(float dxf)
    {
        if (m_unit_scale_curve != null)
        {
            unitScale = m_unit_scale_curve.Evaluate(dxf);
        }
    }

    public bool isGreatManySqureInScreen()
    {
        return m_square_in_screen_number > m_max_square_in_screen_number;
    }
}
