using System.Collections.Generic;
using SLua;
using UnityEngine;

/// <summary>
/// Named curves. The engine serializes the names and curves as two lists; Awake joins them.
/// </summary>
[CustomLuaClass]
public class AnimCurveDict : MonoBehaviour
{
    [DoNotToLua]
    public string[] m_keys;
    [DoNotToLua]
    public AnimationCurve[] m_values;

    public Dictionary<string, AnimationCurve> m_curves = new Dictionary<string, AnimationCurve>();

    void Awake()
    {
        for (int i = 0; m_keys != null && i < m_keys.Length && i < m_values.Length; i++)
        {
            m_curves[m_keys[i]] = m_values[i];
        }
    }

    public AnimationCurve GetCurve(string key)
    {
        AnimationCurve curve;
        return key != null && m_curves.TryGetValue(key, out curve) ? curve : null;
    }
}
