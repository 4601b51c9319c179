/*
 * Gives Lua scripts three formation camps as named integers 0 to 2.
 */
using System;
using SLua;
public class Lua_Formation_ENUM_FORMATION_CAMP : LuaObject {

	public Lua_Formation_ENUM_FORMATION_CAMP()
	{
	}

	public static void reg(IntPtr l)
	{
		getEnumTable(l,"Formation.ENUM_FORMATION_CAMP");
		addMember(l,0,"Mine");
		addMember(l,1,"Ally");
		addMember(l,2,"Enemy");
		// Pops the table to leave the Lua stack balanced.
		LuaDLL.lua_pop(l, 1);
	}
}
