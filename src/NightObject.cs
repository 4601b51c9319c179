using System.Collections;
using UnityEngine;

/// <summary>
/// An object that changes when LightingManager switches the lights (day and night).
/// </summary>
public class NightObject : MonoBehaviour
{
    public void SetLightOn(bool on, float delay)
    {
        StartCoroutine(DoSetLightOn(on, delay));
    }

    protected virtual IEnumerator DoSetLightOn(bool on, float delay)
    {
        yield break;
    }
}
