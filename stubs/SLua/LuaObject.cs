// Replacement for SLua (over the KeraLua package, real Lua 5.4): registration of wrapped types and the
// value conversions the wrappers rely on. Own code, written from the wrappers' calls and comments.
// Each registered C# function is wrapped in a Lua closure that drops the leading true, or raises a Lua
// error with the message after a false: no Lua error is ever raised from C#.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;
using UnityEngine;

namespace SLua
{
    // the ref forms of checkType (a class cannot overload on ref/out alone, so they sit in a base class)
    public class LuaObjectBase
    {
        public static bool checkType(IntPtr l, int p, ref Vector2 v)
        {
            v = (Vector2)LuaObject.toObject(LuaState.get(l), l, p, typeof(Vector2));
            return true;
        }

        public static bool checkType(IntPtr l, int p, ref Color c)
        {
            c = (Color)LuaObject.toObject(LuaState.get(l), l, p, typeof(Color));
            return true;
        }
    }

    public class LuaObject : LuaObjectBase
    {
        static Lua lua(IntPtr l) { return Lua.FromIntPtr(l); }

        internal static void rawGetField(Lua lua, int idx, string key)
        {
            idx = lua.AbsIndex(idx);
            pushString(lua, key);
            lua.RawGet(idx);
        }

        static void rawSetField(Lua lua, int idx, string key)
        {
            idx = lua.AbsIndex(idx);
            pushString(lua, key);
            lua.Insert(-2);
            lua.RawSet(idx);
        }

        internal static void pushString(Lua lua, string s)
        {
            if (s == null) lua.PushNil(); else lua.PushBuffer(Encoding.UTF8.GetBytes(s));
        }

        internal static string toString(Lua lua, int p)
        {
            byte[] b = lua.ToBuffer(p, false);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        // ---- registration ----

        // opens (raw) the nested global tables of a dotted name and leaves the last on the stack
        static void pushNested(Lua lua, string name)
        {
            lua.PushGlobalTable();
            foreach (string part in name.Split('.'))
            {
                rawGetField(lua, -1, part);
                if (lua.Type(-1) != LuaType.Table)
                {
                    lua.Pop(1);
                    lua.NewTable();
                    lua.PushCopy(-1);
                    rawSetField(lua, -3, part);
                }
                lua.Remove(-2);
            }
        }

        // pushes the type table and the record of its members (methods, get, set, sget, sset)
        public static void getTypeTable(IntPtr l, string name)
        {
            Lua L = lua(l);
            pushNested(L, name);
            L.NewTable();
            foreach (string k in new[] { "methods", "get", "set", "sget", "sset" })
            {
                L.NewTable();
                rawSetField(L, -2, k);
            }
            pushString(L, name);
            rawSetField(L, -2, "name");
        }

        public static void getEnumTable(IntPtr l, string name)
        {
            pushNested(lua(l), name);
        }

        public static void addMember(IntPtr l, int v, string name)
        {
            Lua L = lua(l);
            L.PushInteger(v);
            rawSetField(L, -2, name);
        }

        // a trailing _s marks a static member; it is dropped from the Lua name
        public static void addMember(IntPtr l, LuaCSFunction f)
        {
            string name = f.Method.Name;
            Lua L = lua(l);
            if (name.EndsWith("_s"))
            {
                LuaState.get(l).pushWrapped(f);
                rawSetField(L, -3, name.Substring(0, name.Length - 2));
                return;
            }
            rawGetField(L, -1, "methods");
            LuaState.get(l).pushWrapped(f);
            rawSetField(L, -2, name);
            L.Pop(1);
        }

        public static void addMember(IntPtr l, string name, LuaCSFunction get, LuaCSFunction set, bool instance)
        {
            Lua L = lua(l);
            LuaState state = LuaState.get(l);
            if (get != null)
            {
                rawGetField(L, -1, instance ? "get" : "sget");
                state.pushWrapped(get);
                rawSetField(L, -2, name);
                L.Pop(1);
            }
            if (set != null)
            {
                rawGetField(L, -1, instance ? "set" : "sset");
                state.pushWrapped(set);
                rawSetField(L, -2, name);
                L.Pop(1);
            }
        }

        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self)
        {
            createTypeMetatable(l, con, self, null);
        }

        // pops the type table and record that getTypeTable pushed
        public static void createTypeMetatable(IntPtr l, LuaCSFunction con, Type self, Type parent)
        {
            Lua L = lua(l);
            LuaState state = LuaState.get(l);
            rawGetField(L, -1, "name");
            string name = toString(L, -1);
            L.Pop(1);
            state.pushS();
            rawGetField(L, -1, "newtype");
            L.Remove(-2);
            pushString(L, name);
            L.PushCopy(-4);
            L.PushCopy(-4);
            if (con != null) state.pushWrapped(con); else L.PushNil();
            if (L.PCall(4, 0, 0) != LuaStatus.OK)
                throw new LuaException(toString(L, -1));
            L.Pop(2);
            state.typeOfName[name] = self;
            state.nameOfType[self] = name;
            if (parent != null) state.declaredParent[name] = parent;
            state.metaRefOfType.Clear();
        }

        // ---- values from Lua ----

        public static object checkSelf(IntPtr l)
        {
            if (LuaDLL.lua_type(l, 1) != LuaTypes.LUA_TUSERDATA)
                throw new LuaException("self expected (call the member with ':')");
            object o = toObject(LuaState.get(l), l, 1, typeof(object));
            if (o == null) throw new LuaException("self is null");
            return o;
        }

        public static T checkSelf<T>(IntPtr l)
        {
            return (T)checkSelf(l);
        }

        public static bool checkType<T>(IntPtr l, int p, out T v)
        {
            v = (T)toObject(LuaState.get(l), l, p, typeof(T));
            return true;
        }

        public static bool checkArray<T>(IntPtr l, int p, out T[] ta)
        {
            ta = (T[])toObject(LuaState.get(l), l, p, typeof(T[]));
            return true;
        }

        public static bool checkEnum<T>(IntPtr l, int p, out T o) where T : struct
        {
            o = (T)toObject(LuaState.get(l), l, p, typeof(T));
            return true;
        }

        static bool isIntegral(Type t)
        {
            return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(uint) || t == typeof(ulong)
                || t == typeof(ushort) || t == typeof(byte) || t == typeof(sbyte) || t == typeof(char);
        }

        static bool isStructTable(Type t)
        {
            return t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Color) || t == typeof(Rect);
        }

        static bool isList(Type t)
        {
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
        }

        static object userdata(LuaState state, Lua L, int p)
        {
            if (!L.GetMetaTable(p)) return null;
            rawGetField(L, -1, "__sluaobj");
            bool ours = L.ToBoolean(-1);
            L.Pop(2);
            if (!ours) return null;
            return state.objects[Marshal.ReadInt32(L.ToUserData(p))];
        }

        static float field(Lua L, int p, string k, float def)
        {
            rawGetField(L, p, k);
            float v = L.Type(-1) == LuaType.Number ? (float)L.ToNumber(-1) : def;
            L.Pop(1);
            return v;
        }

        static Exception mismatch(Lua L, int p, Type t)
        {
            return new LuaException(string.Format("{0} expected at argument {1}, got {2}", t.Name, p, L.TypeName(L.Type(p))));
        }

        // The engine's types are registered without members, so a script cannot call GetComponent: a
        // GameObject passed where a component is asked for stands for its component of that type.
        static object asComponent(object o, Type t)
        {
            GameObject go = o as GameObject;
            return go != null && typeof(Component).IsAssignableFrom(t) ? go.GetComponent(t) : o;
        }

        // converts the Lua value at p to t, or throws when it cannot
        internal static object toObject(LuaState state, IntPtr l, int p, Type t)
        {
            Lua L = lua(l);
            p = L.AbsIndex(p);
            Type nt = Nullable.GetUnderlyingType(t);
            if (nt != null) t = nt;
            switch (L.Type(p))
            {
                case LuaType.None:
                case LuaType.Nil:
                    if (t.IsValueType && nt == null) throw mismatch(L, p, t);
                    return null;
                case LuaType.Boolean:
                    if (t == typeof(object) || t == typeof(bool)) return L.ToBoolean(p);
                    break;
                case LuaType.Number:
                    double d = L.ToNumber(p);
                    if (t == typeof(object) || t == typeof(double)) return d;
                    if (t == typeof(float)) return (float)d;
                    if (t == typeof(decimal)) return (decimal)d;
                    if (t == typeof(string)) return d.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (isIntegral(t) || t.IsEnum)
                    {
                        if (Math.Floor(d) != d) throw new LuaException(string.Format("integer expected at argument {0}, got {1}", p, d));
                        return t.IsEnum ? Enum.ToObject(t, (long)d) : Convert.ChangeType((long)d, t);
                    }
                    break;
                case LuaType.String:
                    if (t == typeof(object) || t == typeof(string)) return toString(L, p);
                    if (t == typeof(byte[])) return L.ToBuffer(p, false);
                    break;
                case LuaType.Table:
                    return fromTable(state, l, L, p, t);
                case LuaType.Function:
                    if (t == typeof(object) || t == typeof(LuaFunction)) return new LuaFunction(state, p);
                    if (t == typeof(LuaDelegate)) return LuaDelegation.getDelegate(state, L, p);
                    if (typeof(Delegate).IsAssignableFrom(t)) return LuaDelegation.getDelegate(state, L, p).get(t);
                    break;
                case LuaType.UserData:
                    object o = asComponent(userdata(state, L, p), t);
                    if (o != null && (t == typeof(object) || t.IsInstanceOfType(o))) return o;
                    break;
            }
            throw mismatch(L, p, t);
        }

        static object fromTable(LuaState state, IntPtr l, Lua L, int p, Type t)
        {
            if (t == typeof(object) || t == typeof(LuaTable)) return new LuaTable(state, p);
            if (t == typeof(Vector2)) return new Vector2(field(L, p, "x", 0), field(L, p, "y", 0));
            if (t == typeof(Vector3)) return new Vector3(field(L, p, "x", 0), field(L, p, "y", 0), field(L, p, "z", 0));
            if (t == typeof(Vector4)) return new Vector4(field(L, p, "x", 0), field(L, p, "y", 0), field(L, p, "z", 0), field(L, p, "w", 0));
            if (t == typeof(Color)) return new Color(field(L, p, "r", 0), field(L, p, "g", 0), field(L, p, "b", 0), field(L, p, "a", 1));
            if (t == typeof(Rect)) return new Rect(field(L, p, "x", 0), field(L, p, "y", 0), field(L, p, "width", 0), field(L, p, "height", 0));
            if (t == typeof(Type))
            {
                state.pushS();
                rawGetField(L, -1, "typenames");
                L.PushCopy(p);
                L.RawGet(-2);
                string name = toString(L, -1);
                L.Pop(3);
                Type found;
                if (name != null && state.typeOfName.TryGetValue(name, out found)) return found;
            }
            if (t.IsArray || isList(t))
            {
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                int n = L.RawLen(p);
                IList list = t.IsArray ? (IList)Array.CreateInstance(et, n) : (IList)Activator.CreateInstance(t);
                for (int i = 1; i <= n; i++)
                {
                    L.RawGetInteger(p, i);
                    object e = toObject(state, l, -1, et);
                    L.Pop(1);
                    if (t.IsArray) list[i - 1] = e; else list.Add(e);
                }
                return list;
            }
            throw mismatch(L, p, t);
        }

        public static bool matchType(IntPtr l, int total, int from, params Type[] t)
        {
            if (total - from + 1 != t.Length) return false;
            for (int i = 0; i < t.Length; i++)
                if (!matchType(l, from + i, t[i])) return false;
            return true;
        }

        static bool matchType(IntPtr l, int p, Type t)
        {
            if (t == typeof(object)) return true;
            Lua L = lua(l);
            switch (L.Type(p))
            {
                case LuaType.None:
                case LuaType.Nil: return !t.IsValueType || Nullable.GetUnderlyingType(t) != null;
                case LuaType.Boolean: return t == typeof(bool);
                case LuaType.Number: return t.IsEnum || isIntegral(t) || t == typeof(float) || t == typeof(double) || t == typeof(decimal);
                case LuaType.String: return t == typeof(string) || t == typeof(byte[]);
                case LuaType.Function: return t == typeof(LuaFunction) || t == typeof(LuaDelegate) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.Table:
                    return t == typeof(LuaTable) || isStructTable(t) || t.IsArray || isList(t) || t == typeof(Type) || typeof(Delegate).IsAssignableFrom(t);
                case LuaType.UserData:
                    object o = asComponent(userdata(LuaState.get(l), L, p), t);
                    return o != null && t.IsInstanceOfType(o);
            }
            return false;
        }

        // ---- values to Lua ----

        public static void pushValue(IntPtr l, bool b) { lua(l).PushBoolean(b); }
        public static void pushValue(IntPtr l, int i) { lua(l).PushInteger(i); }
        public static void pushValue(IntPtr l, long i) { lua(l).PushInteger(i); }
        public static void pushValue(IntPtr l, float f) { lua(l).PushNumber(f); }
        public static void pushValue(IntPtr l, double d) { lua(l).PushNumber(d); }
        public static void pushValue(IntPtr l, string s) { pushString(lua(l), s); }
        public static void pushValue(IntPtr l, object o) { pushObject(LuaState.get(l), l, o); }
        // An engine object would otherwise go to the bool overload through its implicit bool.
        public static void pushValue(IntPtr l, UnityEngine.Object o) { pushObject(LuaState.get(l), l, o); }
        public static void pushEnum(IntPtr l, int e) { lua(l).PushInteger(e); }

        static void pushTable(Lua L, string[] keys, params float[] values)
        {
            L.CreateTable(0, keys.Length);
            for (int i = 0; i < keys.Length; i++)
            {
                L.PushNumber(values[i]);
                rawSetField(L, -2, keys[i]);
            }
        }

        static readonly string[] xy = { "x", "y" }, xyz = { "x", "y", "z" }, xyzw = { "x", "y", "z", "w" },
            rgba = { "r", "g", "b", "a" }, rect = { "x", "y", "width", "height" };

        internal static void pushObject(LuaState state, IntPtr l, object o)
        {
            Lua L = lua(l);
            switch (o)
            {
                case null: L.PushNil(); return;
                case bool b: L.PushBoolean(b); return;
                case string s: pushString(L, s); return;
                case double d: L.PushNumber(d); return;
                case float f: L.PushNumber(f); return;
                case decimal m: L.PushNumber((double)m); return;
                case Enum e: L.PushInteger(Convert.ToInt64(e)); return;
                case Vector2 v: pushTable(L, xy, v.x, v.y); return;
                case Vector3 v: pushTable(L, xyz, v.x, v.y, v.z); return;
                case Vector4 v: pushTable(L, xyzw, v.x, v.y, v.z, v.w); return;
                case Color c: pushTable(L, rgba, c.r, c.g, c.b, c.a); return;
                case Rect r: pushTable(L, rect, r.x, r.y, r.width, r.height); return;
                case LuaVar v: v.push(L); return;
                case UnityEngine.Object u when u == null: L.PushNil(); return;
            }
            if (isIntegral(o.GetType())) { L.PushInteger(Convert.ToInt64(o)); return; }
            string name;
            if (o is Type t && state.nameOfType.TryGetValue(t, out name))
            {
                state.pushS();
                rawGetField(L, -1, "records");
                rawGetField(L, -1, name);
                rawGetField(L, -1, "T");
                L.Replace(-4);
                L.Pop(2);
                return;
            }
            pushUserdata(state, L, o);
        }

        // the same object is the same userdata while Lua holds it
        static void pushUserdata(LuaState state, Lua L, object o)
        {
            int slot;
            if (state.slotOf.TryGetValue(o, out slot))
            {
                L.RawGetInteger(LuaRegistry.Index, state.cacheRef);
                L.RawGetInteger(-1, slot);
                L.Remove(-2);
                if (L.Type(-1) == LuaType.UserData) return;
                L.Pop(1);
            }
            if (state.freeSlots.Count > 0) { slot = state.freeSlots.Pop(); state.objects[slot] = o; }
            else { slot = state.objects.Count; state.objects.Add(o); }
            state.slotOf[o] = slot;
            Marshal.WriteInt32(L.NewUserData(4), slot);
            pushMeta(state, L, o.GetType());
            L.SetMetaTable(-2);
            L.RawGetInteger(LuaRegistry.Index, state.cacheRef);
            L.PushCopy(-2);
            L.RawSetInteger(-2, slot);
            L.Pop(1);
        }

        // SLua names the wrapper of a generic UnityEvent after its arguments: UnityEvent<string,int>
        // is SLua.LuaUnityEvent_string_int, UnityEvent<List<Rect>,string> ..._List_UnityEngine_Rect__string
        static string mangle(Type t)
        {
            if (t == typeof(string)) return "string";
            if (t == typeof(int)) return "int";
            if (t == typeof(float)) return "float";
            if (t == typeof(bool)) return "bool";
            if (t == typeof(double)) return "double";
            if (!t.IsGenericType) return t.FullName.Replace('.', '_');
            return t.Name.Substring(0, t.Name.IndexOf('`')) + "_" + string.Join("_", Array.ConvertAll(t.GetGenericArguments(), mangle)) + "_";
        }

        static string registeredName(LuaState state, Type type)
        {
            for (Type c = type; c != null; c = c.BaseType)
            {
                string name;
                if (state.nameOfType.TryGetValue(c, out name)) return name;
                if (c.IsGenericType && c.Name.StartsWith("UnityEvent`"))
                {
                    name = "SLua.LuaUnityEvent_" + string.Join("_", Array.ConvertAll(c.GetGenericArguments(), mangle));
                    if (state.typeOfName.ContainsKey(name)) return name;
                }
            }
            return null;
        }

        static void pushMeta(LuaState state, Lua L, Type type)
        {
            int r;
            if (!state.metaRefOfType.TryGetValue(type, out r))
            {
                string name = registeredName(state, type);
                if (name == null) r = type.IsArray ? state.arrayMetaRef : state.defaultMetaRef;
                else
                {
                    state.pushS();
                    rawGetField(L, -1, "records");
                    rawGetField(L, -1, name);
                    rawGetField(L, -1, "meta");
                    r = L.Ref(LuaRegistry.Index);
                    L.Pop(3);
                }
                state.metaRefOfType[type] = r;
            }
            L.RawGetInteger(LuaRegistry.Index, r);
        }

        internal static int gcObject(IntPtr l)
        {
            try
            {
                LuaState state = LuaState.get(l);
                int slot = Marshal.ReadInt32(lua(l).ToUserData(1));
                object o = state.objects[slot];
                state.objects[slot] = null;
                state.freeSlots.Push(slot);
                int cur;
                if (o != null && state.slotOf.TryGetValue(o, out cur) && cur == slot) state.slotOf.Remove(o);
            }
            catch (Exception) { }
            return 0;
        }

        internal static int arrayLength(IntPtr l)
        {
            try
            {
                Array a = (Array)userdata(LuaState.get(l), lua(l), 1);
                lua(l).PushBoolean(true);
                lua(l).PushInteger(a.Length);
                return 2;
            }
            catch (Exception e) { return error(l, e); }
        }

        internal static int arrayItem(IntPtr l)
        {
            try
            {
                Array a = (Array)userdata(LuaState.get(l), lua(l), 1);
                int i;
                checkType(l, 2, out i);
                lua(l).PushBoolean(true);
                pushObject(LuaState.get(l), l, a.GetValue(i));
                return 2;
            }
            catch (Exception e) { return error(l, e); }
        }

        internal static int tostringObject(IntPtr l)
        {
            object o = null;
            try { o = userdata(LuaState.get(l), lua(l), 1); } catch (Exception) { }
            pushString(lua(l), o == null ? "null" : o.ToString());
            return 1;
        }

        internal static int eqObject(IntPtr l)
        {
            bool eq = false;
            try
            {
                LuaState state = LuaState.get(l);
                eq = Equals(userdata(state, lua(l), 1), userdata(state, lua(l), 2));
            }
            catch (Exception) { }
            lua(l).PushBoolean(eq);
            return 1;
        }

        // ---- calls ----

        public static int error(IntPtr l, Exception e)
        {
            return error(l, e.Message);
        }

        public static int error(IntPtr l, string err)
        {
            Lua L = lua(l);
            L.PushBoolean(false);
            pushString(L, err);
            return 2;
        }

        // pushes the error handler and returns its index
        public static int pushTry(IntPtr l)
        {
            Lua L = lua(l);
            L.RawGetInteger(LuaRegistry.Index, LuaState.get(l).tryRef);
            return L.GetTop();
        }
    }
}
