using System.Collections;
using UnityEngine;

/// <summary>
/// Darkens its sprite while the lights are off.
/// </summary>
public class NightMask : NightObject
{
    public Color m_dark_color = new Color(0.5f, 0.5f, 0.5f);

    protected override IEnumerator DoSetLightOn(bool on, float delay)
    {
        yield return new WaitForSeconds(delay);
        SpriteRenderer renderer = GetComponent<SpriteRenderer>();
        if (renderer != null)
        {
            renderer.color = on ? Color.white : m_dark_color;
        }
    }
}
