using System;
using System.Collections.Generic;
using SLua;
using UnityEngine;

[CustomLuaClass]
public static class Common
{
    /// <summary>
    /// Field and record separators of the data files (the bundle dictionary): one "key=value" record a line.
    /// </summary>
    public static char[] DATA_DELIMITER_LEVEL_0 = { '=' };
    public static char[] DATA_DELIMITER_LEVEL_1 = { '\n', '\r' };

    private static Dictionary<string, LuaFunction> s_lua_functions = new Dictionary<string, LuaFunction>();
    private static LuaState s_lua_state;

    public static void Log(string str)
    {
        Debug.Log(str);
    }

    public static void LogWarning(string str)
    {
        Debug.LogWarning(str);
    }

    public static void LogError(string str)
    {
        Debug.LogError(str);
    }

    public static long currentTimeMillis()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// The world camera's height above the ground plane; 0 without a world camera.
    /// </summary>
    public static float GetLodDistance()
    {
        Camera camera = CSWorldCamera.camera;
        return camera != null ? camera.transform.position.y : 0;
    }

    public static Vector3 CalcRayEnterPos(Ray ray, float enter)
    {
        return ray.GetPoint(enter);
    }

    /// <summary>
    /// A global function of the running Lua state by dotted path ("A.B.f"); null when absent.
    /// </summary>
    public static LuaFunction GetLuaFunction(string path)
    {
        if (s_lua_state != LuaState.main)
        {
            Clear();
            s_lua_state = LuaState.main;
        }
        LuaFunction func;
        if (!s_lua_functions.TryGetValue(path, out func) && LuaState.main != null)
        {
            func = LuaState.main.getFunction(path);
            if (func != null)
            {
                s_lua_functions[path] = func;
            }
        }
        return func;
    }

    public static void Clear()
    {
        s_lua_functions.Clear();
    }
}
