using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.IO;
using SLua;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BindListTests : GameTest
    {
        [Fact]
        public void BootingRegistersEveryListedType()
        {
            lua = new LuaState();
            lua.bindAll();
            var names = Directory.GetFiles(Path.Combine(Root, "src", "SLua"), "Bind*.cs")
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"Lua_(\w+)\.reg").Select(m => m.Groups[1].Value)).ToList();
            Assert.Equal(179, names.Count);
            foreach (string wrapper in names)
            {
                Type reg = Type.GetType("Lua_" + wrapper + ", Game") ?? Type.GetType("Lua_" + wrapper + ", Stubs");
                Assert.NotNull(reg);
            }
        }
    }
}
