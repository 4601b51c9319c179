/// <summary>
/// Exposes TroopLineMgr to Lua. Unlike the component bindings, it registers a constructor, and it
/// also offers a static GetInstance accessor. Two path-setting functions take a line, an array of
/// Vector2 points, a parent GameObject and a name, and push back the TroopLine returned by the
/// manager. DestroyTroopLine and SetTroopLineColor act on a line passed from Lua and return only
/// the success flag. Every function catches exceptions and reports them through error.
/// </summary>
public class Lua_TroopLineMgr : SLua.LuaObject {
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int constructor(System.IntPtr l) {
        try {
            // The constructor pushes true and the new object and returns 2. reg passes this
            // function to createTypeMetatable as the type's constructor.
            TroopLineMgr instance = new TroopLineMgr();
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, (object)instance);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int Reset(System.IntPtr l) {
        try {
            TroopLineMgr self = (TroopLineMgr)SLua.LuaObject.checkSelf(l);
            self.Reset();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SetTroopLinePath(System.IntPtr l) {
        try {
            TroopLineMgr self = (TroopLineMgr)SLua.LuaObject.checkSelf(l);
            TroopLine line;
            SLua.LuaObject.checkType<TroopLine>(l, 2, out line);
            UnityEngine.Vector2[] path;
            // checkArray converts the Lua value at slot 3 into a Vector2 array holding the path
            // points.
            SLua.LuaObject.checkArray<UnityEngine.Vector2>(l, 3, out path);
            UnityEngine.GameObject parent;
            SLua.LuaObject.checkType<UnityEngine.GameObject>(l, 4, out parent);
            string name;
            SLua.LuaObject.checkType(l, 5, out name);
            TroopLine ret = self.SetTroopLinePath(line, path, parent, name);
            SLua.LuaObject.pushValue(l, true);
            // The cast picks the UnityEngine.Object overload of pushValue for the returned line.
            SLua.LuaObject.pushValue(l, (UnityEngine.Object)ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SetTroopLinePathNoFade(System.IntPtr l) {
        try {
            TroopLineMgr self = (TroopLineMgr)SLua.LuaObject.checkSelf(l);
            TroopLine line;
            SLua.LuaObject.checkType<TroopLine>(l, 2, out line);
            UnityEngine.Vector2[] path;
            SLua.LuaObject.checkArray<UnityEngine.Vector2>(l, 3, out path);
            UnityEngine.GameObject parent;
            SLua.LuaObject.checkType<UnityEngine.GameObject>(l, 4, out parent);
            string name;
            SLua.LuaObject.checkType(l, 5, out name);
            // The arguments are read exactly as in SetTroopLinePath above. The two functions
            // differ only in which manager method they call.
            TroopLine ret = self.SetTroopLinePathNoFade(line, path, parent, name);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, (UnityEngine.Object)ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int DestroyTroopLine(System.IntPtr l) {
        try {
            TroopLineMgr self = (TroopLineMgr)SLua.LuaObject.checkSelf(l);
            TroopLine line;
            SLua.LuaObject.checkType<TroopLine>(l, 2, out line);
            self.DestroyTroopLine(line);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SetTroopLineColor(System.IntPtr l) {
        TroopLineMgr self;
        TroopLine line;
        UnityEngine.Color color = default(UnityEngine.Color);
        try {
            self = (TroopLineMgr)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.checkType<TroopLine>(l, 2, out line);
            // The color comes from slot 3 into a defaulted Color through the ref overload, in the
            // same way vectors are read elsewhere.
            SLua.LuaObject.checkType(l, 3, ref color);
            self.SetTroopLineColor(line, color);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int GetInstance_s(System.IntPtr l) {
        try {
            // No self is read from the stack because this calls the static GetInstance, so the
            // returned manager is pushed as the second value after the flag.
            TroopLineMgr ret = TroopLineMgr.GetInstance();
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, (object)ret);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    public static void reg(System.IntPtr l) {
        SLua.LuaObject.getTypeTable(l, "TroopLineMgr");
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TroopLineMgr.Reset));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TroopLineMgr.SetTroopLinePath));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TroopLineMgr.SetTroopLinePathNoFade));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TroopLineMgr.DestroyTroopLine));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TroopLineMgr.SetTroopLineColor));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TroopLineMgr.GetInstance_s));
        // This call passes a constructor and no parent type, unlike the MonoBehaviour-based
        // bindings.
        SLua.LuaObject.createTypeMetatable(l, new SLua.LuaCSFunction(Lua_TroopLineMgr.constructor), typeof(TroopLineMgr));
    }
}
