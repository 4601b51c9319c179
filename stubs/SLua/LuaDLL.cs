// Replacement for SLua (over the KeraLua package, real Lua 5.4): attributes, the function delegate and
// the few raw Lua calls the wrappers make. A Lua error must never be raised from C# (it unwinds through
// .NET frames), so luaL_checktype throws a C# exception that the wrapper's catch turns into error(l, e).
using System;
using KeraLua;

namespace SLua
{
    public delegate int LuaCSFunction(IntPtr l);

    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type t) { }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class CustomLuaClassAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.All)]
    public class DoNotToLuaAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public class LuaBinderAttribute : Attribute
    {
        public int order;
        public LuaBinderAttribute(int order) { this.order = order; }
    }

    public enum LuaTypes
    {
        LUA_TNONE = -1, LUA_TNIL = 0, LUA_TBOOLEAN = 1, LUA_TLIGHTUSERDATA = 2, LUA_TNUMBER = 3,
        LUA_TSTRING = 4, LUA_TTABLE = 5, LUA_TFUNCTION = 6, LUA_TUSERDATA = 7, LUA_TTHREAD = 8,
    }

    public class LuaException : Exception
    {
        public LuaException(string message) : base(message) { }
    }

    public static class LuaDLL
    {
        internal static Lua L(IntPtr l) { return Lua.FromIntPtr(l); }
        public static int lua_gettop(IntPtr l) { return L(l).GetTop(); }
        public static void lua_settop(IntPtr l, int top) { L(l).SetTop(top); }
        public static void lua_pop(IntPtr l, int n) { L(l).Pop(n); }
        public static void lua_pushstring(IntPtr l, string s) { L(l).PushString(s); }
        public static LuaTypes lua_type(IntPtr l, int p) { return (LuaTypes)L(l).Type(p); }

        public static void luaL_checktype(IntPtr l, int p, LuaTypes t)
        {
            LuaTypes got = lua_type(l, p);
            if (got != t)
                throw new LuaException(string.Format("{0} expected at argument {1}, got {2}", t, p, got));
        }
    }
}
