/*
 * Exposes CSInputMgr to Lua with a constructor and the static IsBgActived flag as a property Lua
 * can read and write. Each wrapper pushes true before its results and counts that value in its
 * return. Exceptions go through error to Lua.
 */
using System;
using SLua;
public class Lua_CSInputMgr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CSInputMgr o;
			o=new CSInputMgr();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_IsBgActived(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSInputMgr.IsBgActived);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_IsBgActived(IntPtr l) {
		try {
			System.Boolean v;
			// Index 2 holds the assigned value; a non-boolean there throws, and the catch reports
			// it.
			checkType(l,2,out v);
			CSInputMgr.IsBgActived=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"CSInputMgr");
		// false makes IsBgActived a static member of the type table.
		addMember(l,"IsBgActived",get_IsBgActived,set_IsBgActived,false);
		createTypeMetatable(l,constructor, typeof(CSInputMgr));
	}
}
