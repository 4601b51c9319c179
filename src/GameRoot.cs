using System;
using System.IO;
using SLua;
using UnityEngine;

/// <summary>
/// The start: Unity's boot scene holds this object. It creates the managers the game expects, boots
/// Lua (the binders, then the start script) and ticks Lua and the per-frame C# services each frame.
/// </summary>
public class GameRoot : MonoBehaviour
{
    /// <summary>
    /// The start script the host sets; a relative path is read under streamingAssetsPath.
    /// </summary>
    public static string s_start_script = "main.lua";

    /// <summary>
    /// Lua functions the game's scripts define: called every frame with the frame time, and with
    /// each JSON message of the publisher SDK.
    /// </summary>
    public const string LUA_UPDATE = "Update";
    public const string LUA_SDK_MESSAGE = "OnSDKMessage";

    public static LuaState s_lua_state;
    private static bool s_skip_lua_update = false;
    private static bool s_restart = false;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        CreateChild("ResourceMgr", typeof(ResourceMgr));
        CreateChild("ObjectPool", typeof(ObjectPoolHandler));
        CreateChild("ExtHttp", typeof(ExtHttp));
        CreateChild("RssAnimation", typeof(RssAnimation));
        GameObject world_camera = CreateChild("WorldCamera", typeof(Camera), typeof(CSWorldCamera), typeof(LodScalerMgr), typeof(LodCamera));
        world_camera.transform.position = new Vector3(0, 20, -12);
        world_camera.transform.eulerAngles = new Vector3(60, 0, 0);
    }

    GameObject CreateChild(string name, params Type[] components)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(transform, false);
        foreach (Type t in components)
        {
            go.AddComponent(t);
        }
        return go;
    }

    void Start()
    {
        StartLua();
    }

    static void StartLua()
    {
        if (s_lua_state != null)
        {
            s_lua_state.Dispose();
        }
        s_lua_state = new LuaState();
        s_lua_state.bindAll();
        s_skip_lua_update = false;
        string path = Path.Combine(Application.streamingAssetsPath, s_start_script);
        try
        {
            s_lua_state.doFile(path);
        }
        catch (Exception e)
        {
            Debug.LogError("GameRoot: start script " + path + " failed: " + e.Message);
        }
    }

    void Update()
    {
        if (s_restart)
        {
            s_restart = false;
            StartLua();
        }
        if (!s_skip_lua_update)
        {
            LuaFunction update = Common.GetLuaFunction(LUA_UPDATE);
            if (update != null)
            {
                update.call(Time.deltaTime);
            }
        }
        CSAudioMgr.Update(s_lua_state);
        FenvebexChatHelper.GetInstance().Update();
        LLHSDKUtils.Update();
    }

    /// <summary>
    /// A data file the game ships, from streamingAssetsPath; null when it is missing.
    /// </summary>
    public static byte[] GetFileContent(string name)
    {
        string path = Path.Combine(Application.streamingAssetsPath, name);
        return File.Exists(path) ? File.ReadAllBytes(path) : null;
    }

    public static void GameApp_SendMessageToLua(string js)
    {
        LuaFunction handler = Common.GetLuaFunction(LUA_SDK_MESSAGE);
        if (handler != null)
        {
            handler.call(js);
        }
    }

    /// <summary>
    /// Stops the Lua update while the game restarts.
    /// </summary>
    public static void CallSkipLuaUpdate()
    {
        s_skip_lua_update = true;
    }

    /// <summary>
    /// Boots a fresh Lua state and runs the start script again, at the next frame (the call may come
    /// from the running state).
    /// </summary>
    public static void CallRestartGame()
    {
        s_restart = true;
    }

    public static void PlatformDebugLog(string str)
    {
        Debug.Log(str);
    }
}
