/*
 * Boots GameRoot on a small start script from the tests' Data folder, then checks what the game's
 * own Lua state can reach and how Unity3dUtils restarts the game. Each test calls Boot first. Boot
 * clears the static pools and resource caches, steps one frame so GameRoot starts, and takes
 * GameRoot.s_lua_state as the lua field that Run and Set use. Dispose puts the start script back
 * and clears Common before the base class disposes that state, so no test inherits another's game
 * state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SLua;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The start (GameRoot running Data/boot.lua), what its Lua state reaches, and the restart flow of
    /// Unity3dUtils.
    /// </summary>
    public class GameRootTests : GameTest
    {
        /// <summary>
        /// Kept so the restart test can check that GameRoot outlives the scene loads.
        /// </summary>
        GameRoot root;

        void Boot()
        {
            // Pools are emptied first so objects pooled by earlier tests are not handed out again.
            ObjectPoolMgr.GetInstance().ClearAllPool();
            // The path is static and is set before GameRoot is added, so the test boot script is
            // the one that runs.
            GameRoot.s_start_script = Path.Combine(Root, "tests", "Game.Tests", "Data", "boot.lua");
            root = Add<GameRoot>("GameRoot");
            ResourceMgr.GetInstance().Reset(); // the caches are static: forget the bundles of earlier tests
            // One frame starts GameRoot; only then does s_lua_state hold the state.
            Engine.Step(0.1f);
            // From here Run and Set talk to the game's Lua, and the base Dispose disposes this
            // state.
            lua = GameRoot.s_lua_state;
        }

        public override void Dispose()
        {
            // Restores the static default so the path set by Boot does not carry into later tests.
            GameRoot.s_start_script = "main.lua";
            Common.Clear(); // its cached functions belong to the game's state, which goes with the test
            base.Dispose();
        }

        [Fact]
        public void BootCreatesTheManagersRunsTheStartScriptAndTicksLua()
        {
            Boot();
            // The managers are created as children of the root object.
            Assert.Same(root.transform, ResourceMgr.GetInstance().transform.parent);
            Assert.NotNull(CSWorldCamera.camera);
            Assert.Same(CSWorldCamera.camera.gameObject, LodCamera.instance.gameObject);
            Assert.Same(root.transform, ObjectPoolMgr.GetInstance().m_handler.transform.parent);
            Assert.NotNull(ExtHttp.GetInstance());
            // The start script's frames global reads 1 after the first step and grows by one with
            // each Lua tick; later assertions use it to tell whether Lua was updated.
            Assert.Equal(1.0, Run("return frames"));
            // The script reaches C# through a wrapper registered in the game's state.
            Lua_ResourceMgr.reg(lua.L);
            Engine.Step(0.1f);
            Assert.Equal(2.0, Run("return frames"));
            Assert.True(ResourceMgr.GetInstance().isBundleDictReady);
            // CallSkipLuaUpdate makes the next frame pass without a Lua tick, so frames stays at
            // 2. The SDK message sent in the same frame still reaches the script as sdk.
            GameRoot.CallSkipLuaUpdate();
            LLHSDKUtils.SendJsonMessageToLua("{\"code\":0}");
            Engine.Step(0.1f);
            Assert.Equal(2.0, Run("return frames"));
            Assert.Equal("{\"code\":0}", Run("return sdk"));
            Assert.NotNull(GameRoot.GetFileContent("LodLevels.txt"));
            // A missing file gives null rather than an exception.
            Assert.Null(GameRoot.GetFileContent("none.txt"));
        }

        [Fact]
        public void AScriptReachesTheComponentOfAnInstantiatedPrefabByTypeOrName()
        {
            Boot();
            // GetComponent accepts the wrapper's type table, and the field written from Lua is
            // read back in C#.
            Run("go = ResourceMgr.GetInstance():Instantiate('Formation') f = go:GetComponent(Formation) f.max_row_number = 7");
            Assert.Equal(7, ((Formation)Run("return f")).max_row_number);
            // Asking by name returns the same component, and a component the prefab lacks comes
            // back as nil.
            Assert.Equal(true, Run("return go:GetComponent('Formation') == f and go:GetComponent(TileCollideManager) == nil"));
        }

        [Fact]
        public void AnArrayReachesLuaWithItsLengthAndItsItemsByCSharpIndex()
        {
            Boot();
            Run("CSAudioMgr.LoadConfig() CSAudioMgr.PlayBgm('bgm_a') h = CSAudioMgr.GetHandlersByName('bgm_a')");
            // # gives the array's length, here 1.
            Assert.Equal(1.0, Run("return #h"));
            // Indexing follows C# and starts at 0, so h[1] is past the end and raises a
            // LuaException instead of giving nil.
            Assert.Same(CSAudioMgr.GetHandlerByName("bgm_a"), Run("return h[0]"));
            Assert.Throws<LuaException>(() => Run("return h[1]"));
        }

        [Fact]
        public void LuaListenersOnBothUnityEventTypesRunUntilRemoved()
        {
            Boot();
            var named = new UnityEvent<string, int>();
            var rects = new UnityEvent<List<Rect>, string>();
            Set("named", named);
            Set("rects", rects);
            // f1 records the string and the number, and f2 records only the string, so got shows
            // which event fired with what.
            Run(@"got = {} function f1(s, i) got[#got + 1] = s .. i end function f2(l, s) got[#got + 1] = s end
                  named:AddListener(f1) rects:AddListener(f2) named:Invoke('a', 1)");
            rects.Invoke(new List<Rect>(), "b");
            Run("named:RemoveListener(f1) rects:RemoveListener(f2) named:Invoke('c', 2)");
            rects.Invoke(new List<Rect>(), "d");
            // Only a1 and b were recorded: after RemoveListener neither c2 nor d reached Lua.
            Assert.Equal("a1 b", Run("return table.concat(got, ' ')"));
        }

        [Fact]
        public void RestartResetsTheGameThenBootsAFreshLuaState()
        {
            Boot();
            // The first state is kept to prove that the restart creates a new one.
            var first = lua;
            Lua_Unity3dUtils.reg(lua.L);
            // Entries in the static city dictionary, and the scenery object, should not survive
            // the restart.
            MapCityManager.m_city_dict[1] = new GameObject("city");
            var scenery = new GameObject("scenery");
            ResourceMgr.GetInstance().InitUnity3dPath();
            var pooled = (GameObject)ResourceMgr.GetInstance().Instantiate("Pooled");
            // Destroying a pooled object parks it in its pool; the restart should remove both the
            // object and its asset.
            ResourceMgr.GetInstance().Destroy(pooled);
            // The restart counter is a baseline, since each of the two restart stages adds one.
            int count = ExtHttp.GetInstance().m_restartcount;

            Run("Unity3dUtils.RestartGame()");
            Assert.False(ResourceMgr.GetInstance().isBundleDictReady);
            Assert.Empty(MapCityManager.m_city_dict);
            Assert.Equal(count + 1, ExtHttp.GetInstance().m_restartcount);
            // A chat callback that arrives while the game is restarting is expected to be dropped.
            FenvebexChatHelper.GetInstance().cbImpl(IntPtr.Zero, 1, "during");
            Engine.Step(0.1f);
            // No Lua update nor chat while restarting; the scenes load and take what is not kept.
            Assert.Equal(1.0, Run("return frames"));
            Assert.Null(Run("return chat"));
            Assert.Equal(new[] { "Restart", "default" }, SceneManager.loadedSceneNames);
            // Unity objects are checked with ==, so a destroyed object compares equal to null.
            Assert.True(pooled == null && scenery == null);
            Assert.False(root == null);

            // The second stage runs from the restart scene: it counts again, and it must forget
            // Pooled before the new boot.
            Unity3dUtils.RestartGameCallFromRestartScense();
            Assert.Equal(count + 2, ExtHttp.GetInstance().m_restartcount);
            Assert.False(ResourceMgr.GetInstance().HasAsset("Pooled"));
            Engine.Step(0.1f);
            // After one step GameRoot has booted a new state, which replaces the field.
            lua = GameRoot.s_lua_state;
            Assert.NotSame(first, lua);
            Assert.Equal(1.0, Run("return frames"));
            Assert.Null(Run("return chat"));
            // Chat arriving after the new boot does reach Lua.
            FenvebexChatHelper.GetInstance().cbImpl(IntPtr.Zero, 1, "after");
            Engine.Step(0.1f);
            Assert.Equal("after", Run("return chat"));

            // The catches of the game rely on this only logging.
            string last = null;
            Action<string, string> keep = (level, message) => last = message;
            Debug.logged += keep;
            // The exception's message must reach the log.
            Unity3dUtils.PlatformDebugExceptionLog(new InvalidOperationException("lost"));
            Debug.logged -= keep;
            Assert.Contains("lost", last);
        }
    }
}
