using SLua;
using UnityEngine;

/// <summary>
/// Switches the lights (day and night) of every enabled NightObject.
/// </summary>
[CustomLuaClass]
public class LightingManager
{
    public static bool s_light_on = true;

    public static void SetLightOn(bool on, float delay)
    {
        s_light_on = on;
        foreach (NightObject night_object in Object.FindObjectsOfType<NightObject>())
        {
            night_object.SetLightOn(on, delay);
        }
    }
}
