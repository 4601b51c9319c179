/*
 * Exposes CSEnvSoundMgr to Lua with a constructor and the static IsActive flag as a property Lua
 * can read and write. Each wrapper pushes true as a status value before its results, so the count
 * it returns includes that value. Any exception is handed to error, which reports it to Lua.
 */
using System;
using SLua;
public class Lua_CSEnvSoundMgr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CSEnvSoundMgr o;
			o=new CSEnvSoundMgr();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsActive(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSEnvSoundMgr.IsActive);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsActive(IntPtr l) {
		try {
			System.Boolean v;
			// The new value is read from stack index 2, after the target the assignment was made
			// on.
			checkType(l,2,out v);
			CSEnvSoundMgr.IsActive=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"CSEnvSoundMgr");
		// false registers IsActive as static, so it sits on the type table and not on instances.
		addMember(l,"IsActive",get_IsActive,set_IsActive,false);
		createTypeMetatable(l,constructor, typeof(CSEnvSoundMgr));
	}
}
