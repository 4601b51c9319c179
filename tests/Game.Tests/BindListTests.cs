/*
 * Checks the Lua bindings three ways. Every wrapper class in the SLua bind lists must resolve by
 * name after bindAll. Scripts must reach static fields, and members of registered ancestors. The
 * separate Player example must print its expected lines while talking to a local HTTP listener.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using SLua;
using Xunit;

namespace Game.Tests
{
    public class BindListTests : GameTest
    {
        [Fact]
        public void BootingRegistersEveryListedTypeUnderItsName()
        {
            lua = new LuaState();
            lua.bindAll();
            // Wrapper names come from scanning the source Bind*.cs files for Lua_<name>.reg calls.
            // Pinning the count to 179 means adding or dropping a wrapper fails here until the
            // number is changed.
            var wrappers = Directory.GetFiles(Path.Combine(Root, "src", "SLua"), "Bind*.cs")
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"Lua_(\w+)\.reg").Select(m => m.Groups[1].Value)).ToList();
            Assert.Equal(179, wrappers.Count);
            // a wrapper's name is its Lua path with the dots as underscores; names may hold underscores too
            Run(@"function resolve(name)
                      local parts, t, i = {}, _G, 1
                      for p in name:gmatch('[^_]+') do parts[#parts + 1] = p end
                      while i <= #parts do
                          local found
                          for j = #parts, i, -1 do
                              local v = type(t) == 'table' and rawget(t, table.concat(parts, '_', i, j))
                              if v then t, found = v, j break end
                          end
                          if not found then return false end
                          i = found + 1
                      end
                      return true
                  end");
            // resolve tries the longest underscore-joined key first. For UnityEngine_UI_Button it
            // looks up the whole name in _G, then UnityEngine_UI, then UnityEngine, and continues
            // with the next part inside whatever table it found.
            Set("names", string.Join(" ", wrappers));
            // An empty result means every name resolved; otherwise the assertion message shows the
            // missing ones.
            Assert.Equal("", Run(@"local missing = {}
                for name in names:gmatch('%S+') do if not resolve(name) then missing[#missing + 1] = name end end
                return table.concat(missing, ' ')"));
        }

        [Fact]
        public void AScriptReachesAClassByNameAndInheritsThroughTheParentTypes()
        {
            lua = new LuaState();
            lua.bindAll();
            Run("CSInputMgr.IsBgActived = true");
            Assert.True(CSInputMgr.IsBgActived);
            // LodCamera's parent LodBase is not registered: its lookups go on to the nearest registered ancestor
            Run("rawset(UnityEngine.Behaviour, 'kind', 'behaviour')");
            Assert.Equal("behaviour", Run("return LodCamera.kind"));
        }

        [Fact]
        public void ThePlayerExampleRunsToTheEnd()
        {
            var server = new HttpListener();
            string url = "http://127.0.0.1:" + new Random().Next(20000, 40000) + "/";
            server.Prefixes.Add(url);
            server.Start();
            // The listener answers a single request with the body pong, which the example reports
            // as its http line.
            server.BeginGetContext(r =>
            {
                var ctx = server.EndGetContext(r);
                ctx.Response.OutputStream.Write(Encoding.UTF8.GetBytes("pong"));
                ctx.Response.Close();
            }, null);
            var run = Process.Start(new ProcessStartInfo("dotnet", new[] { Path.Combine(AppContext.BaseDirectory, "Player.dll"), url }) { RedirectStandardOutput = true });
            // Standard output is read to the end before WaitForExit, so a full pipe buffer cannot
            // stall the child process.
            string output = run.StandardOutput.ReadToEnd();
            run.WaitForExit();
            server.Stop();
            Assert.Equal(0, run.ExitCode);
            // Each expected line may appear anywhere in the output, and the whole output becomes
            // the failure message.
            foreach (string line in new[] { "bgm\tbgm_a\thandlers\t1", "server position\t1800.0\t100.0\t2", "fog tiles\t15", "formation at\t10.0\t20.0\trows\t4", "notification queued", "http\t200\tpong", "bgm playing after", "boot after restarts\t2" })
                Assert.True(output.Contains(line), output);
        }
    }
}
