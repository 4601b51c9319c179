// Replacement for SLua (over the KeraLua package, real Lua 5.4): the state that owns a Lua VM, the
// binder runner, and the references to Lua tables and functions that C# code keeps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using KeraLua;

namespace SLua
{
    public class LuaState : IDisposable
    {
        static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();
        // the state made last; Common.GetLuaFunction and the host reach Lua through it
        public static LuaState main;

        internal Lua lua;
        internal int sRef, tryRef, cacheRef, defaultMetaRef, arrayMetaRef;
        internal readonly List<object> objects = new List<object> { null };
        internal readonly Stack<int> freeSlots = new Stack<int>();
        internal readonly Dictionary<object, int> slotOf = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        internal readonly Dictionary<string, Type> typeOfName = new Dictionary<string, Type>();
        internal readonly Dictionary<Type, string> nameOfType = new Dictionary<Type, string>();
        internal readonly Dictionary<string, Type> declaredParent = new Dictionary<string, Type>();
        internal readonly Dictionary<Type, int> metaRefOfType = new Dictionary<Type, int>();
        internal readonly Dictionary<int, LuaDelegate> delegates = new Dictionary<int, LuaDelegate>();
        internal int delegateMapRef;
        // references of collected LuaVars, released on the main thread by the next LuaVar made
        internal readonly System.Collections.Concurrent.ConcurrentQueue<int> unrefs = new System.Collections.Concurrent.ConcurrentQueue<int>();
        // C functions handed to Lua must stay alive as long as the state
        readonly List<KeraLua.LuaFunction> pinnedNative = new List<KeraLua.LuaFunction>();

        public IntPtr L { get { return lua.Handle; } }

        const string Boot = @"
local S, gc, tostr, eq, findparent, write, alen, aget = ...
S.records = {}
S.typenames = setmetatable({}, {__mode = 'k'})
S.cache = setmetatable({}, {__mode = 'v'})
S.delegates = {}
S.default = {__gc = gc, __tostring = tostr, __eq = eq, __sluaobj = true}
local error, rawset, tostring = error, rawset, tostring
local function check(ok, ...)
  if ok then return ... end
  error((...), 2)
end
function S.wrap(f) return function(...) return check(f(...)) end end
-- a C# array: its length and its items by C# index
S.array = {__gc = gc, __tostring = tostr, __eq = eq, __sluaobj = true, __len = S.wrap(alen), __index = S.wrap(aget)}
function S.traceback(msg) return debug.traceback(tostring(msg), 2) end
local function parent(R)
  if R.parent == nil then
    local pn = findparent(R.name)
    R.parent = pn and S.records[pn] or false
  end
  return R.parent
end
local function find(R, k)
  repeat
    local m = R.methods[k]
    if m ~= nil then return m end
    local g = R.get[k]
    if g then return nil, g end
    R = parent(R)
  until not R
end
local function findset(R, k)
  repeat
    local s = R.set[k]
    if s then return s end
    R = parent(R)
  until not R
end
function S.newtype(name, T, R, ctor)
  R.name, R.T = name, T
  S.records[name] = R
  S.typenames[T] = name
  R.meta = {__gc = gc, __tostring = tostr, __eq = eq, __sluaobj = true, __name = name,
    __index = function(u, k)
      local m, g = find(R, k)
      if g then return g(u) end
      return m
    end,
    __newindex = function(u, k, v)
      local s = findset(R, k)
      if not s then error('cannot set ' .. tostring(k) .. ' on ' .. name, 2) end
      s(u, v)
    end}
  setmetatable(T, {
    __call = function(t, ...)
      if not ctor then error(name .. ' has no constructor', 2) end
      return ctor(t, ...)
    end,
    __index = function(t, k)
      local g = R.sget[k]
      if g then return g(t) end
      local p = parent(R)
      if p then return p.T[k] end
    end,
    __newindex = function(t, k, v)
      local s = R.sset[k]
      if s then s(t, v) else rawset(t, k, v) end
    end})
end
print = function(...)
  local t = table.pack(...)
  for i = 1, t.n do t[i] = tostring(t[i]) end
  write(table.concat(t, '\t'))
end
";

        public LuaState()
        {
            lua = new Lua();
            lua.OpenLibs();
            states[L] = this;
            main = this;
            if (lua.LoadString(Boot, "slua") != LuaStatus.OK)
                throw new LuaException(lua.ToString(-1, false));
            lua.NewTable();
            lua.PushCopy(-1);
            sRef = lua.Ref(LuaRegistry.Index);
            foreach (LuaCSFunction f in new LuaCSFunction[] { LuaObject.gcObject, LuaObject.tostringObject, LuaObject.eqObject, findParent, write, LuaObject.arrayLength, LuaObject.arrayItem })
                pushFunction(f);
            if (lua.PCall(8, 0, 0) != LuaStatus.OK)
                throw new LuaException(lua.ToString(-1, false));
            tryRef = refField("traceback");
            cacheRef = refField("cache");
            defaultMetaRef = refField("default");
            arrayMetaRef = refField("array");
            delegateMapRef = refField("delegates");
        }

        int refField(string name)
        {
            pushS();
            LuaObject.rawGetField(lua, -1, name);
            int r = lua.Ref(LuaRegistry.Index);
            lua.Pop(1);
            return r;
        }

        internal void pushS() { lua.RawGetInteger(LuaRegistry.Index, sRef); }

        internal void pushFunction(LuaCSFunction f)
        {
            KeraLua.LuaFunction native = new KeraLua.LuaFunction(f);
            pinnedNative.Add(native);
            lua.PushCFunction(native);
        }

        // pushes the Lua closure that turns the wrapper's (true, ...) / (false, message) into values or an error
        internal void pushWrapped(LuaCSFunction f)
        {
            pushS();
            LuaObject.rawGetField(lua, -1, "wrap");
            lua.Remove(-2);
            pushFunction(f);
            lua.PCall(1, 1, 0);
        }

        static int write(IntPtr l)
        {
            // Print output goes to standard output in this stub, unlike SLua, which sends it to
            // Unity's log.
            Console.Out.WriteLine(Lua.FromIntPtr(l).ToString(1, false));
            return 0;
        }

        // the registered name of the nearest registered ancestor of a registered type, or false
        static int findParent(IntPtr l)
        {
            Lua lua = Lua.FromIntPtr(l);
            LuaState state = get(l);
            string name = lua.ToString(1, false);
            Type t;
            string found = null;
            if (name != null && state.typeOfName.TryGetValue(name, out t))
            {
                Type p;
                state.declaredParent.TryGetValue(name, out p);
                for (Type c = p ?? t.BaseType; c != null && found == null; c = c.BaseType)
                    state.nameOfType.TryGetValue(c, out found);
            }
            if (found != null) lua.PushString(found); else lua.PushBoolean(false);
            return 1;
        }

        public static LuaState get(IntPtr l)
        {
            LuaState s;
            if (states.TryGetValue(l, out s)) return s;
            return states[Lua.FromIntPtr(l).MainThread.Handle];
        }

        // runs every binder ([LuaBinder(n)] classes with a static GetBindList) in ascending n
        public void bindAll()
        {
            UnityEngine.Engine.LoadAssemblies();
            var binders = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } })
                .Select(t => new { t, attr = t.GetCustomAttribute<LuaBinderAttribute>() })
                .Where(x => x.attr != null).OrderBy(x => x.attr.order);
            foreach (var b in binders)
            {
                var list = (Action<IntPtr>[])b.t.GetMethod("GetBindList").Invoke(null, null);
                foreach (var reg in list) reg(L);
            }
        }

        public object doString(string chunk, string chunkName = "chunk")
        {
            if (lua.LoadString(chunk, chunkName) != LuaStatus.OK)
                throw new LuaException(popMessage());
            return run();
        }

        public object doFile(string path)
        {
            if (lua.LoadFile(path) != LuaStatus.OK)
                throw new LuaException(popMessage());
            return run();
        }

        object run()
        {
            int top = lua.GetTop() - 1;
            lua.RawGetInteger(LuaRegistry.Index, tryRef);
            lua.Insert(top + 1);
            if (lua.PCall(0, 1, top + 1) != LuaStatus.OK)
            {
                string msg = popMessage();
                lua.SetTop(top);
                throw new LuaException(msg);
            }
            object ret = LuaObject.toObject(this, L, -1, typeof(object));
            lua.SetTop(top);
            return ret;
        }

        string popMessage()
        {
            string msg = lua.ToString(-1, false) ?? "error object is not a string";
            lua.Pop(1);
            return msg;
        }

        // a global function by dotted path ("A.B.f"), read without metamethods; null when absent
        public LuaFunction getFunction(string path)
        {
            int top = lua.GetTop();
            lua.PushGlobalTable();
            foreach (string part in path.Split('.'))
            {
                if (lua.Type(-1) != LuaType.Table) { lua.SetTop(top); return null; }
                LuaObject.rawGetField(lua, -1, part);
                lua.Remove(-2);
            }
            LuaFunction f = lua.Type(-1) == LuaType.Function ? new LuaFunction(this, -1) : null;
            lua.SetTop(top);
            return f;
        }

        public void Dispose()
        {
            if (lua == null) return;
            states.Remove(L);
            if (main == this) main = null;
            lua.Close();
            lua = null;
        }
    }

    public class LuaVar : IDisposable
    {
        internal LuaState state;
        internal int valueref;

        internal LuaVar(LuaState state, int p)
        {
            this.state = state;
            int old;
            while (state.unrefs.TryDequeue(out old)) state.lua.Unref(LuaRegistry.Index, old);
            state.lua.PushCopy(p);
            valueref = state.lua.Ref(LuaRegistry.Index);
        }

        internal void push(Lua lua) { lua.RawGetInteger(LuaRegistry.Index, valueref); }

        ~LuaVar()
        {
            if (valueref != 0) state.unrefs.Enqueue(valueref);
        }

        public void Dispose()
        {
            if (state.lua != null && valueref != 0) state.lua.Unref(LuaRegistry.Index, valueref);
            valueref = 0;
            GC.SuppressFinalize(this);
        }
    }

    public class LuaTable : LuaVar, IEnumerable<LuaTable.TablePair>
    {
        public struct TablePair
        {
            public object key;
            public object value;
        }

        internal LuaTable(LuaState state, int p) : base(state, p) { }

        public int length()
        {
            push(state.lua);
            int n = state.lua.RawLen(-1);
            state.lua.Pop(1);
            return n;
        }

        public object this[string key]
        {
            get { return get(() => state.lua.PushString(key)); }
            set { set(() => state.lua.PushString(key), value); }
        }

        public object this[int index]
        {
            get { return get(() => state.lua.PushInteger(index)); }
            set { set(() => state.lua.PushInteger(index), value); }
        }

        object get(Action pushKey)
        {
            Lua lua = state.lua;
            push(lua);
            pushKey();
            lua.RawGet(-2);
            object v = LuaObject.toObject(state, state.L, -1, typeof(object));
            lua.Pop(2);
            return v;
        }

        void set(Action pushKey, object value)
        {
            push(state.lua);
            pushKey();
            LuaObject.pushObject(state, state.L, value);
            state.lua.RawSet(-3);
            state.lua.Pop(1);
        }

        public IEnumerator<TablePair> GetEnumerator()
        {
            Lua lua = state.lua;
            var pairs = new List<TablePair>();
            push(lua);
            lua.PushNil();
            while (lua.Next(-2))
            {
                pairs.Add(new TablePair { key = LuaObject.toObject(state, state.L, -2, typeof(object)), value = LuaObject.toObject(state, state.L, -1, typeof(object)) });
                lua.Pop(1);
            }
            lua.Pop(1);
            return pairs.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class LuaFunction : LuaVar
    {
        internal LuaFunction(LuaState state, int p) : base(state, p) { }

        // calls the function on the main thread under the error handler; the first result, or null
        // (an error is logged)
        public object call(params object[] args)
        {
            IntPtr l = state.L;
            int top = LuaObject.pushTry(l);
            foreach (object a in args ?? new object[] { null }) LuaObject.pushObject(state, l, a);
            object ret = null;
            if (pcall(args == null ? 1 : args.Length, top))
                ret = LuaObject.toObject(state, l, top + 1, typeof(object));
            state.lua.SetTop(top - 1);
            return ret;
        }

        // the arguments are on the stack above the error handler at errfunc; puts the function
        // below them and calls it, leaving its results (or nothing, after logging the error)
        public bool pcall(int nargs, int errfunc)
        {
            Lua lua = state.lua;
            push(lua);
            lua.Insert(-nargs - 1);
            if (lua.PCall(nargs, -1, errfunc) == LuaStatus.OK) return true;
            UnityEngine.Debug.LogError(lua.ToString(-1, false));
            lua.Pop(1);
            return false;
        }
    }

    public class LuaDelegate : LuaFunction
    {
        public Delegate d;
        internal readonly Dictionary<Type, Delegate> byType = new Dictionary<Type, Delegate>();

        internal LuaDelegate(LuaState state, int p) : base(state, p) { }
    }
}
