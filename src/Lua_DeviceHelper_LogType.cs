/*
 * Publishes DeviceHelper.LogType to Lua as names mapped to 0, 1 and 2.
 */
using System;
using SLua;
public class Lua_DeviceHelper_LogType : LuaObject {
	static public void reg(IntPtr l) {
		getEnumTable(l,"DeviceHelper.LogType");
		addMember(l,0,"Log");
		addMember(l,1,"Warning");
		addMember(l,2,"Error");
		// Pops the enum table that getEnumTable left on the stack.
		LuaDLL.lua_pop(l, 1);
	}
}
