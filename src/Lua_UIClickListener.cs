/// <summary>
/// Exposes a UIClickListener component to Lua. Three methods forward a PointerEventData from slot 2
/// to the matching pointer handler on the instance. Three write-only properties let Lua attach
/// handlers to the onPointerDown, onPointerUp and onPointerClick delegates. Each setter reads a Lua
/// function together with an operation code and then assigns, adds or removes that callback. reg
/// registers no getters and no constructor, and it creates the metatable with MonoBehaviour as the
/// parent type.
/// </summary>
public class Lua_UIClickListener : SLua.LuaObject {
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int OnPointerDown(System.IntPtr l) {
        try {
            UIClickListener self = (UIClickListener)SLua.LuaObject.checkSelf(l);
            UnityEngine.EventSystems.PointerEventData eventData;
            // The event data is taken from slot 2 and converted to PointerEventData. A wrong type
            // throws, and that is reported as a Lua error.
            SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
            self.OnPointerDown(eventData);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int OnPointerUp(System.IntPtr l) {
        try {
            UIClickListener self = (UIClickListener)SLua.LuaObject.checkSelf(l);
            UnityEngine.EventSystems.PointerEventData eventData;
            SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
            self.OnPointerUp(eventData);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int OnPointerClick(System.IntPtr l) {
        try {
            UIClickListener self = (UIClickListener)SLua.LuaObject.checkSelf(l);
            UnityEngine.EventSystems.PointerEventData eventData;
            SLua.LuaObject.checkType<UnityEngine.EventSystems.PointerEventData>(l, 2, out eventData);
            self.OnPointerClick(eventData);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_onPointerDown(System.IntPtr l) {
        try {
            UIClickListener self = (UIClickListener)SLua.LuaObject.checkSelf(l);
            UIClickListener.EventTriggerCB1 callback;
            // checkDelegate turns the Lua value at slot 2 into an EventTriggerCB1 and returns an
            // operation code. Code 0 replaces the delegate, 1 adds to it and 2 removes from it.
            // Any other code leaves the delegate unchanged but still reports success.
            int op = SLua.LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0) {
                // Plain assignment discards every handler attached so far, including any added
                // from C#.
                self.onPointerDown = callback;
            } else if (op == 1) {
                self.onPointerDown += callback;
            } else if (op == 2) {
                // Removing a callback that was never added leaves the delegate as it was.
                self.onPointerDown -= callback;
            }
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_onPointerUp(System.IntPtr l) {
        try {
            UIClickListener self = (UIClickListener)SLua.LuaObject.checkSelf(l);
            UIClickListener.EventTriggerCB1 callback;
            int op = SLua.LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0) {
                self.onPointerUp = callback;
            } else if (op == 1) {
                self.onPointerUp += callback;
            } else if (op == 2) {
                self.onPointerUp -= callback;
            }
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof(SLua.LuaCSFunction))]
    public static int set_onPointerClick(System.IntPtr l) {
        try {
            UIClickListener self = (UIClickListener)SLua.LuaObject.checkSelf(l);
            UIClickListener.EventTriggerCB1 callback;
            int op = SLua.LuaDelegation.checkDelegate(l, 2, out callback);
            if (op == 0) {
                self.onPointerClick = callback;
            } else if (op == 1) {
                self.onPointerClick += callback;
            } else if (op == 2) {
                self.onPointerClick -= callback;
            }
            SLua.LuaObject.pushValue(l, true);
            return 1;
        } catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    public static void reg(System.IntPtr l) {
        SLua.LuaObject.getTypeTable(l, "UIClickListener");
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_UIClickListener.OnPointerDown));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_UIClickListener.OnPointerUp));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_UIClickListener.OnPointerClick));
        // Passing null as the getter makes the property write-only from Lua, so scripts can set or
        // combine onPointerDown but cannot read it back.
        SLua.LuaObject.addMember(l, "onPointerDown", null, new SLua.LuaCSFunction(Lua_UIClickListener.set_onPointerDown), true);
        SLua.LuaObject.addMember(l, "onPointerUp", null, new SLua.LuaCSFunction(Lua_UIClickListener.set_onPointerUp), true);
        SLua.LuaObject.addMember(l, "onPointerClick", null, new SLua.LuaCSFunction(Lua_UIClickListener.set_onPointerClick), true);
        // As with the other component bindings, there is no constructor, and MonoBehaviour is
        // passed as the parent type.
        SLua.LuaObject.createTypeMetatable(l, null, typeof(UIClickListener), typeof(UnityEngine.MonoBehaviour));
    }
}
