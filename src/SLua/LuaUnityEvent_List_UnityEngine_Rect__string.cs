/*
 * Lets Lua scripts add, remove and fire listeners on a UnityEvent that takes a List<Rect> and a
 * string. Each callback checks the event object, reads its arguments from stack slots 2 and 3,
 * acts, then pushes true. The private checkType overload wraps a Lua function in a UnityAction and
 * caches it on the function's LuaDelegate.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SLua
{
    public class LuaUnityEvent_List_UnityEngine_Rect__string : LuaObject
    {
        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        static public int AddListener(IntPtr l)
        {
            try
            {
                UnityEngine.Events.UnityEvent<System.Collections.Generic.List<UnityEngine.Rect>,string> self = checkSelf<UnityEngine.Events.UnityEvent<System.Collections.Generic.List<UnityEngine.Rect>,string>>(l);
                UnityEngine.Events.UnityAction<System.Collections.Generic.List<UnityEngine.Rect>,string> a1;
                checkType(l, 2, out a1);
                self.AddListener(a1);
                // Pushing true and returning 1 gives the Lua caller exactly one result. Any
                // exception goes through error instead, and error's return value becomes the
                // result count.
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
                UnityEngine.Events.UnityEvent<System.Collections.Generic.List<UnityEngine.Rect>,string> self = checkSelf<UnityEngine.Events.UnityEvent<System.Collections.Generic.List<UnityEngine.Rect>,string>>(l);
                UnityEngine.Events.UnityAction<System.Collections.Generic.List<UnityEngine.Rect>,string> a1;
                checkType(l, 2, out a1);
                // Removal matches listeners by delegate. It only finds the earlier listener when
                // checkType hands back the cached ld.d rather than building a new closure.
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
                UnityEngine.Events.UnityEvent<System.Collections.Generic.List<UnityEngine.Rect>,string> self = checkSelf<UnityEngine.Events.UnityEvent<System.Collections.Generic.List<UnityEngine.Rect>,string>>(l);
                System.Collections.Generic.List<UnityEngine.Rect> a1;
                // The explicit type argument selects the generic checkType for the list, not this
                // class's delegate overload.
                checkType<System.Collections.Generic.List<UnityEngine.Rect>>(l, 2, out a1);
                string a2;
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
            getTypeTable(l, "SLua.LuaUnityEvent_List_UnityEngine_Rect__string");
            addMember(l, AddListener);
            addMember(l, RemoveListener);
            addMember(l, Invoke);
            // UnityEventBase is passed as the parent type of this type table.
            createTypeMetatable(l, null, typeof(LuaUnityEvent_List_UnityEngine_Rect__string), typeof(UnityEngine.Events.UnityEventBase));
        }
        static bool checkType(IntPtr l, int p, out UnityEngine.Events.UnityAction<System.Collections.Generic.List<UnityEngine.Rect>,string> ua)
        {
            LuaDelegate ld;
            // Raises a Lua error unless slot p holds a function, before any delegate lookup.
            LuaDLL.luaL_checktype(l, p, LuaTypes.LUA_TFUNCTION);
            checkType(l, p, out ld);

            if (ld.d != null)
            {
                ua = (UnityEngine.Events.UnityAction<System.Collections.Generic.List<UnityEngine.Rect>,string>)ld.d;
                return true;
            }

            LuaState state = LuaState.get(l);
            // The closure runs later, when Unity fires the event, so it captures the state's L
            // pointer rather than the l of this call.
            IntPtr l2 = state.L;
            ua = (System.Collections.Generic.List<UnityEngine.Rect> a1,string a2)=>
            {
                int top = pushTry(l2);
                pushValue(l2, a1);
                pushValue(l2, a2);
                ld.pcall(2, top);
                // Cuts the stack back to top-1. For example, with top = 6 the stack returns to 5
                // entries, which drops the slot at top, both arguments and whatever pcall left.
                LuaDLL.lua_settop(l2, top-1);
            };
            ld.d = ua;
            return true;
        }
    }
}
