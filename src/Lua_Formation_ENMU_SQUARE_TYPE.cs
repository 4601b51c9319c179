/*
 * Gives Lua scripts four square types as named integers 0 to 3.
 */
using System;
using SLua;
public class Lua_Formation_ENMU_SQUARE_TYPE : LuaObject {

	public Lua_Formation_ENMU_SQUARE_TYPE()
	{
	}

	public static void reg(IntPtr l)
	{
		getEnumTable(l,"Formation.ENMU_SQUARE_TYPE");
		addMember(l,0,"COMMON");
		addMember(l,1,"BARBARIAN");
		addMember(l,2,"RALLY");
		addMember(l,3,"SHAMAN_GUARDIAN");
		// Pops the filled enum table off the Lua stack.
		LuaDLL.lua_pop(l, 1);
	}
}
