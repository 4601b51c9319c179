/*
 * Gives Lua scripts six square states as named integers 0 to 5.
 */
using System;
using SLua;
public class Lua_Formation_ENMU_SQUARE_STAT : LuaObject {

	public Lua_Formation_ENMU_SQUARE_STAT()
	{
	}

	public static void reg(IntPtr l)
	{
		getEnumTable(l,"Formation.ENMU_SQUARE_STAT");
		addMember(l,0,"IDLE");
		addMember(l,1,"MOVE");
		addMember(l,2,"FIGHT");
		addMember(l,3,"DEAD");
		addMember(l,4,"SET_AROUND");
		addMember(l,5,"NUMBER");
		// Pops the table that getEnumTable pushed, keeping the Lua stack balanced.
		LuaDLL.lua_pop(l, 1);
	}
}
