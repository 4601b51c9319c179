/*
 * Exposes DeviceHelper to Lua as a type that can be constructed, with a static Log that takes a
 * log level and a message.
 */
using System;
using SLua;
public class Lua_DeviceHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			DeviceHelper o;
			o=new DeviceHelper();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Log_s(IntPtr l) {
		try {
			DeviceHelper.LogType a1;
			// checkEnum reads index 1 as a DeviceHelper.LogType value, which
			// Lua_DeviceHelper_LogType maps to 0, 1 and 2.
			checkEnum(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			DeviceHelper.Log(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"DeviceHelper");
		addMember(l,Log_s);
		// Unlike Common, DeviceHelper gets the constructor wrapper, so Lua can create instances.
		createTypeMetatable(l,constructor, typeof(DeviceHelper));
	}
}
