/*
 * Lets Lua write to the Unity console at a chosen level: Error and Warning get their own Debug
 * calls, and every other LogType value falls back to Debug.Log.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class DeviceHelper
{
    public enum LogType
    {
        Log,
        Warning,
        Error,
    }

    public static void Log(LogType type, string str)
    {
        if (type == LogType.Error)
        {
            Debug.LogError(str);
        }
        else if (type == LogType.Warning)
        {
            Debug.LogWarning(str);
        }
        else
        {
            Debug.Log(str);
        }
    }
}
