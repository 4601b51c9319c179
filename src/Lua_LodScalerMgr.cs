/*
 * Binds LodScalerMgr for Lua: the instance query isGreatManySqureInScreen, four instance fields
 * that Lua can read and write, and the static instance field. Lua reaches an object through the
 * static instance and then uses the instance members on it, because the type has no Lua
 * constructor. Each instance accessor gets self from index 1 and the new value from index 2.
 */
using System;
using SLua;
public class Lua_LodScalerMgr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int isGreatManySqureInScreen(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			// The method's result is pushed as one value after true.
			var ret=self.isGreatManySqureInScreen();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_unit_scale_curve(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			pushValue(l,true);
			// pushValue hands the AnimationCurve object to Lua.
			pushValue(l,self.m_unit_scale_curve);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_unit_scale_curve(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			UnityEngine.AnimationCurve v;
			checkType(l,2,out v);
			// The field now points to the curve given at index 2.
			self.m_unit_scale_curve=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_unitScale(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.unitScale);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_unitScale(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			System.Single v;
			// The scale must be a number.
			checkType(l,2,out v);
			self.unitScale=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_square_in_screen_number(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			pushValue(l,true);
			// m_square_in_screen_number and m_max_square_in_screen_number are both Int32, so a
			// fractional Lua number fails the check.
			pushValue(l,self.m_square_in_screen_number);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_square_in_screen_number(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.m_square_in_screen_number=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_max_square_in_screen_number(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_max_square_in_screen_number);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_max_square_in_screen_number(IntPtr l) {
		try {
			LodScalerMgr self=(LodScalerMgr)checkSelf(l);
			System.Int32 v;
			checkType(l,2,out v);
			self.m_max_square_in_screen_number=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_instance(IntPtr l) {
		try {
			pushValue(l,true);
			// instance is a static field, so this accessor reads no self.
			pushValue(l,LodScalerMgr.instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_instance(IntPtr l) {
		try {
			LodScalerMgr v;
			// Index 2 must be a LodScalerMgr; the assignment replaces the static reference that
			// every later call through instance uses.
			checkType(l,2,out v);
			LodScalerMgr.instance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"LodScalerMgr");
		addMember(l,isGreatManySqureInScreen);
		addMember(l,"m_unit_scale_curve",get_m_unit_scale_curve,set_m_unit_scale_curve,true);
		addMember(l,"unitScale",get_unitScale,set_unitScale,true);
		addMember(l,"m_square_in_screen_number",get_m_square_in_screen_number,set_m_square_in_screen_number,true);
		addMember(l,"m_max_square_in_screen_number",get_m_max_square_in_screen_number,set_m_max_square_in_screen_number,true);
		// instance is the only static member here; the four fields before it are registered per
		// instance with true.
		addMember(l,"instance",get_instance,set_instance,false);
		// null means no Lua constructor, and MonoBehaviour is given as the parent type.
		createTypeMetatable(l,null, typeof(LodScalerMgr),typeof(UnityEngine.MonoBehaviour));
	}
}
