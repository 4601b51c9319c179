/// <summary>
/// Exposes the Formation component to Lua scripts through SLua. Each static callback reads its
/// arguments from fixed slots on the Lua stack and converts them with SLua's check helpers. It then
/// calls the matching Formation member and pushes the results back onto the stack. Every successful
/// path pushes true first as a status flag. As a result, a callback returns 1 for void targets and
/// setters, and 2 for getters and for the one value-returning call. Any exception raised while
/// converting arguments or making the call is caught and handed to SLua's error helper. The reg
/// method builds the Lua type table, registers every callback and field accessor, and finally
/// creates the metatable with LodBase as the base type.
/// </summary>
public class Lua_Formation : SLua.LuaObject {
    /// <summary>
    /// The binding class has no state of its own. Every callback is static and receives the Lua
    /// state pointer as its only parameter, so instances of this class take no part in the calls.
    /// </summary>
    public Lua_Formation() {
    }
    /// <summary>
    /// This is the only method binding that treats the object as a receiver. checkSelf takes the
    /// Formation userdata from slot 1, so Lua calls it as a method on the object (colon syntax).
    /// The state enum sits in slot 2 and the bool flag in slot 3.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int TransformAtkFormationImmediately(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            Formation.ENMU_SQUARE_STAT a1;
            // If this or any later check helper throws, control jumps straight to the catch. The
            // Formation call below is then skipped, so a bad argument never produces a partial
            // call.
            SLua.LuaObject.checkEnum<Formation.ENMU_SQUARE_STAT>(l, 2, out a1);
            bool a2;
            SLua.LuaObject.checkType(l, 3, out a2);
            self.TransformAtkFormationImmediately(a1, a2);
            // The status flag is the only value pushed, because TransformAtkFormationImmediately
            // returns nothing. The return count must match the number of pushes.
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            // The exception goes to SLua's error helper, whose result becomes the callback's
            // return count. This keeps the exception from propagating out of a function that
            // native Lua code invoked.
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Wrappers with the _s suffix read the Formation from slot 1 with checkType&lt;Formation&gt;
    /// instead of checkSelf. Lua passes the object as an ordinary first argument, and the real
    /// arguments start at slot 2.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int SetRadiusS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            float a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            // The formation from slot 1 is passed as an argument to the static
            // Formation.SetRadiusS, not used as a receiver. For example, a Lua call with (f, 2.5)
            // reaches SetRadiusS(f, 2.5f).
            Formation.SetRadiusS(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads four slots in a fixed order: formation, string, UnityEngine.Color and string. Slots 2
    /// and 4 both accept strings, so a Lua caller that swaps them still passes conversion. The
    /// argument order must therefore match Formation.InitFormationS exactly.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int InitFormationS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Color a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            string a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            Formation.InitFormationS(a1, a2, a3, a4);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Uses the one-string layout shared by several wrappers below: the formation in slot 1 and a
    /// string in slot 2. It returns only the status flag.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int SetHeroLevelUpEffectiveS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.SetHeroLevelUpEffectiveS(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// This is the only static wrapper that returns data from Formation. It pushes the status flag
    /// and then the Vector3 from GetShowPositionS, and the return count of 2 covers both.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int GetShowPositionS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            UnityEngine.Vector3 ret = Formation.GetShowPositionS(a1);
            // The flag is pushed before the value, which keeps the same result order as the field
            // getters further down.
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, ret);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Reads five slots: the formation, an ENMU_SQUARE_STAT value, two Vector2 values and a float.
    /// For example, Lua arguments (f, s, v1, v2, 0.5) arrive as SetStateS(f, s, v1, v2, 0.5f), each
    /// in the same position.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int SetStateS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            Formation.ENMU_SQUARE_STAT a2;
            SLua.LuaObject.checkEnum<Formation.ENMU_SQUARE_STAT>(l, 2, out a2);
            UnityEngine.Vector2 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            UnityEngine.Vector2 a4;
            SLua.LuaObject.checkType(l, 4, out a4);
            float a5;
            SLua.LuaObject.checkType(l, 5, out a5);
            Formation.SetStateS(a1, a2, a3, a4, a5);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Slot 2 is converted to ENUM_FORMATION_CAMP through checkEnum. SetBeAtkEffectCampS_s below
    /// has the identical layout and enum type and differs only in which Formation static it calls.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int SetCampS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            Formation.ENUM_FORMATION_CAMP a2;
            SLua.LuaObject.checkEnum<Formation.ENUM_FORMATION_CAMP>(l, 2, out a2);
            Formation.SetCampS(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int SetBeAtkEffectCampS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            Formation.ENUM_FORMATION_CAMP a2;
            SLua.LuaObject.checkEnum<Formation.ENUM_FORMATION_CAMP>(l, 2, out a2);
            Formation.SetBeAtkEffectCampS(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The string in slot 2 is forwarded unchanged to Formation.TriggerSkillS. This binding checks
    /// only that the value converts to a string.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int TriggerSkillS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.TriggerSkillS(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Same one-string shape as TriggerSkillS_s, with Formation.SetTargetMovableS as the target.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int SetTargetMovableS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.SetTargetMovableS(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// ReservedFunc1S_s through ReservedFunc6S_s share one shape. Each passes the string in slot 2
    /// to the Formation static with the same number, and they differ only in the target method.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int ReservedFunc1S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.ReservedFunc1S(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int ReservedFunc2S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.ReservedFunc2S(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int ReservedFunc3S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.ReservedFunc3S(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int ReservedFunc4S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.ReservedFunc4S(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int ReservedFunc5S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.ReservedFunc5S(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int ReservedFunc6S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.ReservedFunc6S(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Forwards the single string in slot 2 to Formation.SetFormationInfoS. Apart from the string
    /// type check, no checks on the value happen in this wrapper.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int SetFormationInfoS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            string a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            Formation.SetFormationInfoS(a1, a2);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The two Vector2 values in slots 2 and 3 are passed through unchanged and in that order.
    /// Swapping them on the Lua side would swap them in InitPositionS.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int InitPositionS_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            UnityEngine.Vector2 a2;
            SLua.LuaObject.checkType(l, 2, out a2);
            UnityEngine.Vector2 a3;
            SLua.LuaObject.checkType(l, 3, out a3);
            Formation.InitPositionS(a1, a2, a3);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Needs only the formation in slot 1, so any additional Lua arguments are not read.
    /// FadeOut_S_s below has the same shape.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int FadeIn_S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            Formation.FadeIn_S(a1);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int FadeOut_S_s(System.IntPtr l) {
        try {
            Formation a1;
            SLua.LuaObject.checkType<Formation>(l, 1, out a1);
            Formation.FadeOut_S(a1);
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Field getters use checkSelf, so Lua reads the field as a property on the object itself. They
    /// push the flag and then the current value, returning 2.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int get_m_square_pos_offset(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.m_square_pos_offset);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int set_m_square_pos_offset(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            float v;
            SLua.LuaObject.checkType(l, 2, out v);
            self.m_square_pos_offset = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// The enum is cast to int before pushEnum, so Lua receives the numeric value of
    /// ENMU_SQUARE_STAT.
    /// </summary>
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int get_m_formation_state(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushEnum(l, (int)self.m_formation_state);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int set_m_formation_state(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            Formation.ENMU_SQUARE_STAT v;
            // This reverses the getter: checkEnum converts the number in slot 2 back into
            // ENMU_SQUARE_STAT before it is assigned.
            SLua.LuaObject.checkEnum<Formation.ENMU_SQUARE_STAT>(l, 2, out v);
            self.m_formation_state = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int get_m_curBeHitEffect(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            SLua.LuaObject.pushValue(l, true);
            // Pushes the current string value after the flag. The return count of 2 covers both
            // values.
            SLua.LuaObject.pushValue(l, self.m_curBeHitEffect);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int set_m_curBeHitEffect(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            string v;
            SLua.LuaObject.checkType(l, 2, out v);
            // The string from slot 2 is stored as given. This binding does not check its content.
            self.m_curBeHitEffect = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int get_max_row_number(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            SLua.LuaObject.pushValue(l, true);
            SLua.LuaObject.pushValue(l, self.max_row_number);
            return 2;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    [SLua.MonoPInvokeCallbackAttribute(typeof (SLua.LuaCSFunction))]
    public static int set_max_row_number(System.IntPtr l) {
        try {
            Formation self = (Formation)(SLua.LuaObject.checkSelf(l));
            int v;
            SLua.LuaObject.checkType(l, 2, out v);
            // The int from slot 2 is assigned without any bound in this binding, so a zero or
            // negative value from Lua is passed on as given.
            self.max_row_number = v;
            SLua.LuaObject.pushValue(l, true);
            return 1;
        }
        catch (System.Exception e) {
            return SLua.LuaObject.error(l, e);
        }
    }
    /// <summary>
    /// Registers the bindings on the Lua state. getTypeTable must run first so that every addMember
    /// call adds to the Formation table, and createTypeMetatable must run last, after all members
    /// exist.
    /// </summary>
    public static void reg(System.IntPtr l) {
        SLua.LuaObject.getTypeTable(l, "Formation");
        // Every method callback defined above is registered here. A new wrapper cannot be reached
        // from Lua until it is added to this list.
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.TransformAtkFormationImmediately));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.SetRadiusS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.InitFormationS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.SetHeroLevelUpEffectiveS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.GetShowPositionS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.SetStateS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.SetCampS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.SetBeAtkEffectCampS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.TriggerSkillS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.SetTargetMovableS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.ReservedFunc1S_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.ReservedFunc2S_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.ReservedFunc3S_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.ReservedFunc4S_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.ReservedFunc5S_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.ReservedFunc6S_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.SetFormationInfoS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.InitPositionS_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.FadeIn_S_s));
        SLua.LuaObject.addMember(l, new SLua.LuaCSFunction(Lua_Formation.FadeOut_S_s));
        // Each field accessor pairs a getter and a setter under the given Lua name. The final true
        // marks these as instance members, which matches the checkSelf calls inside those
        // accessors.
        SLua.LuaObject.addMember(l, "m_square_pos_offset", new SLua.LuaCSFunction(Lua_Formation.get_m_square_pos_offset), new SLua.LuaCSFunction(Lua_Formation.set_m_square_pos_offset), true);
        SLua.LuaObject.addMember(l, "m_formation_state", new SLua.LuaCSFunction(Lua_Formation.get_m_formation_state), new SLua.LuaCSFunction(Lua_Formation.set_m_formation_state), true);
        SLua.LuaObject.addMember(l, "m_curBeHitEffect", new SLua.LuaCSFunction(Lua_Formation.get_m_curBeHitEffect), new SLua.LuaCSFunction(Lua_Formation.set_m_curBeHitEffect), true);
        SLua.LuaObject.addMember(l, "max_row_number", new SLua.LuaCSFunction(Lua_Formation.get_max_row_number), new SLua.LuaCSFunction(Lua_Formation.set_max_row_number), true);
        // Binds the finished table to typeof(Formation), with typeof(LodBase) given as the parent
        // type, so Formation objects in Lua are tied to LodBase's bindings as their base.
        SLua.LuaObject.createTypeMetatable(l, null, typeof(Formation), typeof(LodBase));
    }
}
