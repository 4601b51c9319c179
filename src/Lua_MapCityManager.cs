/*
 * Exposes MapCityManager to Lua: a no-argument constructor and read-write access to its static
 * m_city_dict dictionary. Each wrapper pushes true ahead of any result, returns how many values it
 * pushed, and turns a thrown exception into an error() return.
 */
using System;
using SLua;
public class Lua_MapCityManager : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			MapCityManager o;
			o=new MapCityManager();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_city_dict(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,MapCityManager.m_city_dict);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_city_dict(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.Int32,UnityEngine.GameObject> v;
			checkType(l,2,out v);
			// This replaces the whole static dictionary reference with the one Lua passes, so
			// every later reader of MapCityManager.m_city_dict sees it.
			MapCityManager.m_city_dict=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"MapCityManager");
		// The last argument is false for this static field, while the instance fields in the other
		// wrappers pass true.
		addMember(l,"m_city_dict",get_m_city_dict,set_m_city_dict,false);
		createTypeMetatable(l,constructor, typeof(MapCityManager));
	}
}
