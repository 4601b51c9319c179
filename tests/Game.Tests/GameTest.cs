/*
 * Gives every test a freshly reset engine, data and StreamingAssets paths inside the repository,
 * and helpers to build Lua states and GameObjects. Lua creates a state with the chosen wrappers;
 * Set and Run then use that lua field. Dispose disposes the state and resets the engine again.
 */
using System;
using System.IO;
using SLua;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// A clean engine for each test, the game's StreamingAssets, and a Lua state with the wrappers a
    /// test registers.
    /// </summary>
    public class GameTest : IDisposable
    {
        public static readonly string Root = FindRoot();
        protected LuaState lua;

        static string FindRoot()
        {
            string dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.sln"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }

        public GameTest()
        {
            Engine.Reset();
            Application.dataPath = Path.Combine(Root, "tests", "Game.Tests", "Data");
            Application.streamingAssetsPath = Path.Combine(Root, "StreamingAssets");
        }

        protected LuaState Lua(params Action<IntPtr>[] wrappers)
        {
            lua = new LuaState();
            foreach (var reg in wrappers) reg(lua.L);
            return lua;
        }

        protected void Set(string name, object value)
        {
            ((LuaTable)lua.doString("return _G"))[name] = value;
        }

        protected object Run(string code) => lua.doString(code);

        /// <summary>
        /// Each call makes a new GameObject holding only T.
        /// </summary>
        protected static T Add<T>(string name = "go") where T : Component => new GameObject(name).AddComponent<T>();

        public virtual void Dispose()
        {
            lua?.Dispose();
            Engine.Reset();
        }
    }
}
