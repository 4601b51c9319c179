/*
 * Exposes LightingManager to Lua as a constructible type with a static SetLightOn call and the
 * static s_light_on flag. The flag's setter only assigns the field, so setting s_light_on from Lua
 * does not go through SetLightOn.
 */
using System;
using SLua;
public class Lua_LightingManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			LightingManager o;
			o=new LightingManager();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLightOn_s(IntPtr l) {
		try {
			System.Boolean a1;
			// SetLightOn takes a boolean at index 1 and a float at index 2, with no self because
			// it is static.
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			LightingManager.SetLightOn(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_s_light_on(IntPtr l) {
		try {
			pushValue(l,true);
			// Pushes the field's current value.
			pushValue(l,LightingManager.s_light_on);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_s_light_on(IntPtr l) {
		try {
			System.Boolean v;
			checkType(l,2,out v);
			// A plain field write; nothing from SetLightOn runs here.
			LightingManager.s_light_on=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"LightingManager");
		addMember(l,SetLightOn_s);
		// false marks s_light_on as static.
		addMember(l,"s_light_on",get_s_light_on,set_s_light_on,false);
		createTypeMetatable(l,constructor, typeof(LightingManager));
	}
}
