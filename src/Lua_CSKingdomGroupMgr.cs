/*
 * Exposes CSKingdomGroupMgr's static setup and coordinate-conversion calls to Lua, plus a plain
 * constructor. Static wrappers read their arguments from stack index 1 up, because there is no
 * self. Methods with out parameters send those values back to Lua as extra results after the
 * leading true. Any argument of the wrong type throws inside checkType, and the catch turns it
 * into a Lua error.
 */
using SLua;
using System;
public class Lua_CSKingdomGroupMgr : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			CSKingdomGroupMgr o;
			o=new CSKingdomGroupMgr();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InitKindomKeyMap_s(IntPtr l) {
		try {
			SLua.LuaTable a1;
			// The only argument is a Lua table, taken whole and passed on unchanged.
			checkType(l,1,out a1);
			CSKingdomGroupMgr.InitKindomKeyMap(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetSize_s(IntPtr l) {
		try {
			System.Double a1;
			// All six arguments must be numbers at indices 1 to 6; the first one that fails the
			// check stops the call before SetSize runs.
			checkType(l,1,out a1);
			System.Double a2;
			checkType(l,2,out a2);
			System.Double a3;
			checkType(l,3,out a3);
			System.Double a4;
			checkType(l,4,out a4);
			System.Double a5;
			checkType(l,5,out a5);
			System.Double a6;
			checkType(l,6,out a6);
			CSKingdomGroupMgr.SetSize(a1,a2,a3,a4,a5,a6);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init_s(IntPtr l) {
		try {
			SLua.LuaTable a1;
			checkType(l,1,out a1);
			SLua.LuaTable a2;
			checkType(l,2,out a2);
			CSKingdomGroupMgr.Init(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ServerToLocalPos_s(IntPtr l) {
		try {
			System.Double a1;
			checkType(l,1,out a1);
			System.Double a2;
			checkType(l,2,out a2);
			// The third argument must be an integer, unlike the two doubles before it.
			System.Int32 a3;
			checkType(l,3,out a3);
			System.Double a4;
			System.Double a5;
			// a4 and a5 are filled only through the out parameters, so Lua gets two numbers back,
			// and the return of 3 counts the leading true as well.
			CSKingdomGroupMgr.ServerToLocalPos(a1,a2,a3,out a4,out a5);
			pushValue(l,true);
			pushValue(l,a4);
			pushValue(l,a5);
			return 3;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LocalToServerPos_s(IntPtr l) {
		try {
			System.Double a1;
			checkType(l,1,out a1);
			System.Double a2;
			checkType(l,2,out a2);
			System.Double a3;
			System.Double a4;
			System.Int32 a5;
			// This works the other way from ServerToLocalPos: two doubles go in and three values
			// come out, two doubles and an Int32, so four values are pushed with the flag.
			CSKingdomGroupMgr.LocalToServerPos(a1,a2,out a3,out a4,out a5);
			pushValue(l,true);
			pushValue(l,a3);
			pushValue(l,a4);
			pushValue(l,a5);
			return 4;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"CSKingdomGroupMgr");
		// The _s suffix marks each of these as a static function on the type table.
		addMember(l,InitKindomKeyMap_s);
		addMember(l,SetSize_s);
		addMember(l,Init_s);
		addMember(l,ServerToLocalPos_s);
		addMember(l,LocalToServerPos_s);
		createTypeMetatable(l,constructor, typeof(CSKingdomGroupMgr));
	}
}
