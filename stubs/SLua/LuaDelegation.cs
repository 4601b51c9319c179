// Replacement for SLua (over the KeraLua package, real Lua 5.4): Lua functions as C# delegates.
// The same Lua function gives the same LuaDelegate, and the same delegate per delegate type, so that
// RemoveListener and -= find what was added.
using System;
using System.Linq;
using System.Linq.Expressions;
using KeraLua;

namespace SLua
{
    public static class LuaDelegation
    {
        internal static LuaDelegate getDelegate(LuaState state, Lua L, int p)
        {
            p = L.AbsIndex(p);
            L.RawGetInteger(LuaRegistry.Index, state.delegateMapRef);
            L.PushCopy(p);
            L.RawGet(-2);
            LuaDelegate ld;
            if (L.Type(-1) == LuaType.Number && state.delegates.TryGetValue((int)L.ToInteger(-1), out ld))
            {
                L.Pop(2);
                return ld;
            }
            L.Pop(1);
            ld = new LuaDelegate(state, p);
            state.delegates[ld.valueref] = ld;
            L.PushCopy(p);
            L.PushInteger(ld.valueref);
            L.RawSet(-3);
            L.Pop(1);
            return ld;
        }

        // 0: a plain function (assign), 1: {"+=", f} (add), 2: {"-=", f} (remove); nil gives a null delegate
        public static int checkDelegate<T>(IntPtr l, int p, out T ua) where T : Delegate
        {
            Lua L = Lua.FromIntPtr(l);
            LuaState state = LuaState.get(l);
            p = L.AbsIndex(p);
            ua = null;
            switch (L.Type(p))
            {
                case LuaType.Nil:
                case LuaType.None:
                    return 0;
                case LuaType.Function:
                    ua = (T)getDelegate(state, L, p).get(typeof(T));
                    return 0;
                case LuaType.Table:
                    L.RawGetInteger(p, 1);
                    string op = LuaObject.toString(L, -1);
                    L.RawGetInteger(p, 2);
                    int code = op == "+=" ? 1 : op == "-=" ? 2 : 0;
                    if (code == 0 || L.Type(-1) != LuaType.Function)
                    {
                        L.Pop(2);
                        break;
                    }
                    ua = (T)getDelegate(state, L, -1).get(typeof(T));
                    L.Pop(2);
                    return code;
            }
            throw new LuaException(string.Format("function or {{\"+=\"/\"-=\", function}} expected at argument {0}", p));
        }

        internal static Delegate get(this LuaDelegate ld, Type t)
        {
            Delegate d;
            if (ld.byType.TryGetValue(t, out d)) return d;
            var invoke = t.GetMethod("Invoke");
            var ps = invoke.GetParameters().Select(x => Expression.Parameter(x.ParameterType, x.Name)).ToArray();
            Expression call = Expression.Call(typeof(LuaDelegation).GetMethod("invoke", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static),
                Expression.Constant(ld), Expression.Constant(invoke.ReturnType),
                Expression.NewArrayInit(typeof(object), ps.Select(x => Expression.Convert(x, typeof(object)))));
            if (invoke.ReturnType != typeof(void)) call = Expression.Convert(call, invoke.ReturnType);
            d = Expression.Lambda(t, call, ps).Compile();
            ld.byType[t] = d;
            return d;
        }

        // calls the function on the main thread; its first result converted to ret (default when nil)
        static object invoke(LuaDelegate ld, Type ret, object[] args)
        {
            LuaState state = ld.state;
            IntPtr l = state.L;
            int top = LuaObject.pushTry(l);
            foreach (object a in args) LuaObject.pushObject(state, l, a);
            object r = null;
            try
            {
                if (ld.pcall(args.Length, top) && ret != typeof(void) && state.lua.Type(top + 1) > LuaType.Nil)
                    r = LuaObject.toObject(state, l, top + 1, ret);
            }
            finally { state.lua.SetTop(top - 1); }
            return r == null && ret.IsValueType && ret != typeof(void) ? Activator.CreateInstance(ret) : r;
        }
    }
}
