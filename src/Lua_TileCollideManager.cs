/// <summary>
/// Exposes a TileCollideManager component to Lua scripts. Each static function takes the instance
/// from stack slot 1 and its arguments from slots 2 and up, then forwards them to the matching
/// method or field. It reports back through the Lua stack, pushing true as a success flag ahead of
/// any result. Any exception is caught and turned into a Lua error by error, so it does not
/// propagate out of the callback. reg builds the type table, adds every function and the two field
/// properties, and then creates the metatable with MonoBehaviour as the parent type and no
/// constructor.
/// </summary>
public class Lua_TileCollideManager : SLua.LuaObject {
    /// <summary>
    /// The attribute marks the method as a callback that native Lua code invokes through a function
    /// pointer, which ahead-of-time compiled platforms need in order to build it.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int ShiftPos(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            float shift;
            // The shift amount is read from slot 2. A value that does not convert throws, and the
            // catch below reports that as a Lua error instead of calling ShiftPos.
            SLua.LuaObject.checkType(l, 2, out shift);
            self.ShiftPos(shift);
            // ShiftPos returns nothing, so the only value handed back is the success flag, and the
            // count returned is 1.
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            // error pushes the exception to Lua as an error, and its return value is passed
            // through as this callback's result count.
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SetSize(System.IntPtr l) {
        TileCollideManager self;
        // size is given a default value because the ref overload of checkType needs a definitely
        // assigned variable, which it then fills from slot 2.
        UnityEngine.Vector2 size = default(UnityEngine.Vector2);
        try {
            self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.checkType(l, 2, ref size);
            self.SetSize(size);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int SetScale(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            float scale;
            SLua.LuaObject.checkType(l, 2, out scale);
            bool force;
            // Both scale and force are taken positionally, scale from slot 2 and force from slot
            // 3, so Lua must pass them in that order.
            SLua.LuaObject.checkType(l, 3, out force);
            self.SetScale(scale, force);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int OnDrawGizmos(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            // OnDrawGizmos is registered like any other method, so a Lua call runs it directly on
            // the instance.
            self.OnDrawGizmos();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int OnDrawGizmosSelected(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            self.OnDrawGizmosSelected();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int ResetScale(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            self.ResetScale();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int Add(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            TileCollideItem item;
            // The generic checkType converts slot 2 to a TileCollideItem before Add receives it.
            // Remove below reads its item the same way.
            SLua.LuaObject.checkType<TileCollideItem>(l, 2, out item);
            self.Add(item);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int Remove(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            TileCollideItem item;
            SLua.LuaObject.checkType<TileCollideItem>(l, 2, out item);
            self.Remove(item);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int RemoveAll(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            self.RemoveAll();
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_center(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            // Getters push the success flag first and the field value second, which is why they
            // return 2 while the setters return 1.
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_center);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_center(System.IntPtr l) {
        TileCollideManager self;
        UnityEngine.Vector2 center = default(UnityEngine.Vector2);
        try {
            self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.checkType(l, 2, ref center);
            // The field is assigned directly, so nothing in the component runs as a result of this
            // write.
            self.m_center = center;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int get_m_size(System.IntPtr l) {
        try {
            TileCollideManager self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_size);
            return 2;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_m_size(System.IntPtr l) {
        TileCollideManager self;
        UnityEngine.Vector2 size = default(UnityEngine.Vector2);
        try {
            self = (TileCollideManager)SLua.LuaObject.checkSelf(l);
            SLua.LuaObject.checkType(l, 2, ref size);
            // This writes m_size straight to the field rather than going through SetSize, so
            // whatever SetSize does beyond storing the value does not happen here.
            self.m_size = size;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    public static void reg(System.IntPtr l) {
        // The table is opened under the name "TileCollideManager", and that is the name Lua
        // scripts use to reach these members.
        SLua.LuaObject.getTypeTable(l, "TileCollideManager");
        // No name is passed with these plain method registrations, so each member's name comes
        // from the delegate itself.
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.ShiftPos));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.SetSize));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.SetScale));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.OnDrawGizmos));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.OnDrawGizmosSelected));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.ResetScale));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.Add));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.Remove));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_TileCollideManager.RemoveAll));
        // The name is followed by a getter and a setter, and the final true registers m_center as
        // an instance property.
        SLua.LuaObject.addMember(l, "m_center", new SLua.LuaCSFunction(Lua_TileCollideManager.get_m_center), new SLua.LuaCSFunction(Lua_TileCollideManager.set_m_center), true);
        SLua.LuaObject.addMember(l, "m_size", new SLua.LuaCSFunction(Lua_TileCollideManager.get_m_size), new SLua.LuaCSFunction(Lua_TileCollideManager.set_m_size), true);
        // With a null constructor Lua cannot create a TileCollideManager itself. Passing
        // MonoBehaviour as the parent type links this table to the MonoBehaviour binding.
        SLua.LuaObject.createTypeMetatable(l, null, typeof(TileCollideManager), typeof(UnityEngine.MonoBehaviour));
    }
}
