/*
 * Exposes AddListener, RemoveListener and Invoke on UnityEvent<string,int> to Lua. Each callback
 * checks the event and its arguments, acts, pushes true and returns one result, and any exception
 * is routed through error. reg builds the type table with UnityEventBase as its parent. The
 * checkType overload turns a Lua function into a cached UnityAction<string,int> that calls back
 * into Lua.
 */
using System;
using UnityEngine;

namespace SLua
{
    public class LuaUnityEvent_string_int : LuaObject
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int AddListener(IntPtr l)
        {
            try
            {
                UnityEngine.Events.UnityEvent<string,int> self = checkSelf<UnityEngine.Events.UnityEvent<string,int>>(l);
                UnityEngine.Events.UnityAction<string,int> a1;
                checkType(l, 2, out a1);
                self.AddListener(a1);
                pushValue(l, true);
                return 1;
            }
            catch (Exception e)
            {
                return error(l, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int RemoveListener(IntPtr l)
        {
            try
            {
                UnityEngine.Events.UnityEvent<string,int> self = checkSelf<UnityEngine.Events.UnityEvent<string,int>>(l);
                UnityEngine.Events.UnityAction<string,int> a1;
                checkType(l, 2, out a1);
                // Finds the listener only if a1 is the same delegate object that AddListener
                // registered, which depends on the cache in checkType.
                self.RemoveListener(a1);
                pushValue(l, true);
                return 1;
            }
            catch (Exception e)
            {
                return error(l, e);
            }
        }

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int Invoke(IntPtr l)
        {
            try
            {
                UnityEngine.Events.UnityEvent<string,int> self = checkSelf<UnityEngine.Events.UnityEvent<string,int>>(l);
                string a1;
                checkType(l, 2, out a1);
                int a2;
                // Slot 2 is read as the string and slot 3 as the int, in the order
                // UnityEvent<string,int>.Invoke takes them.
                checkType(l, 3, out a2);
                self.Invoke(a1,a2);
                pushValue(l, true);
                return 1;
            }
            catch (Exception e)
            {
                return error(l, e);
            }
        }
        static public void reg(IntPtr l)
        {
            getTypeTable(l, "SLua.LuaUnityEvent_string_int");
            addMember(l, AddListener);
            addMember(l, RemoveListener);
            addMember(l, Invoke);
            createTypeMetatable(l, null, typeof(LuaUnityEvent_string_int), typeof(UnityEngine.Events.UnityEventBase));
        }
        static bool checkType(IntPtr l, int p, out UnityEngine.Events.UnityAction<string,int> ua)
        {
            LuaDelegate ld;
            LuaDLL.luaL_checktype(l, p, LuaTypes.LUA_TFUNCTION);
            checkType(l, p, out ld);

            // Reuses the delegate built on an earlier call. When the same LuaDelegate comes back,
            // AddListener and RemoveListener therefore receive one identical UnityAction.
            if (ld.d != null)
            {
                ua = (UnityEngine.Events.UnityAction<string,int>)ld.d;
                return true;
            }

            LuaState state = LuaState.get(l);
            IntPtr l2 = state.L;
            ua = (string a1,int a2)=>
            {
                int top = pushTry(l2);
                pushValue(l2, a1);
                pushValue(l2, a2);
                ld.pcall(2, top);
                // Restores the stack to its height before pushTry, so each firing of the event
                // leaves the Lua stack as it found it.
                LuaDLL.lua_settop(l2, top-1);
            };
            ld.d = ua;
            return true;
        }
    }
}
