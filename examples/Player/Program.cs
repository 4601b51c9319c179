// The host's part, as Unity's player and boot scene would do it: points the engine at the game's data,
// creates the GameRoot object and runs frames until the start script sets the Lua global `quit` or the
// frame limit; when the game loads the Restart scene, it boots the game again as that scene's object
// would. An optional argument is an address the script's `Fetch` requests once it has booted.
using System;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    const int FrameLimit = 300;
    const float FrameTime = 1 / 30f;

    static int Main(string[] args)
    {
        string root = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "Game.sln"))) root = Path.GetDirectoryName(root);
        Application.dataPath = root;
        Application.streamingAssetsPath = Path.Combine(root, "StreamingAssets");
        GameRoot.s_start_script = Path.Combine(root, "examples", "Player", "main.lua");
        new GameObject("GameRoot").AddComponent<GameRoot>();
        int scenes = 0;
        for (int frame = 0; frame < FrameLimit; frame++)
        {
            Engine.Step(FrameTime);
            for (; scenes < SceneManager.loadedSceneNames.Count; scenes++)
            {
                if (SceneManager.loadedSceneNames[scenes] == "Restart")
                {
                    Unity3dUtils.RestartGameCallFromRestartScense();
                }
            }
            if (frame == 0 && args.Length > 0)
            {
                GameRoot.s_lua_state.getFunction("Fetch").call(args[0]);
            }
            if (true.Equals(GameRoot.s_lua_state.doString("return quit")))
            {
                return 0;
            }
            Thread.Sleep((int)(FrameTime * 1000));
        }
        Console.WriteLine("frame limit reached");
        return 1;
    }
}
