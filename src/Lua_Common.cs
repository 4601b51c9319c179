/*
 * Exposes the static Common helpers to Lua: three log levels, a millisecond clock, a LOD distance,
 * ray entry position, Lua function lookup, Clear, and two delimiter arrays that can be read and
 * written. Every entry is static, so arguments start at index 1 and the type table gets no
 * constructor. Functions with a result push true and then the value and return 2. Calls without
 * one push only true.
 */
using System;
using SLua;
public class Lua_Common : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Log_s(IntPtr l) {
		try {
			System.String a1;
			// Each log wrapper reads one string at index 1 and passes it unchanged to the matching
			// Common method.
			checkType(l,1,out a1);
			Common.Log(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LogWarning_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			Common.LogWarning(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int LogError_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			Common.LogError(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int currentTimeMillis_s(IntPtr l) {
		try {
			// No arguments are read; whatever currentTimeMillis returns is pushed as the single
			// result.
			var ret=Common.currentTimeMillis();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLodDistance_s(IntPtr l) {
		try {
			var ret=Common.GetLodDistance();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CalcRayEnterPos_s(IntPtr l) {
		try {
			UnityEngine.Ray a1;
			// The Ray argument at index 1 is converted from its Lua form by checkType, and the
			// float comes from index 2.
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			var ret=Common.CalcRayEnterPos(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLuaFunction_s(IntPtr l) {
		try {
			System.String a1;
			checkType(l,1,out a1);
			// The name at index 1 is passed to Common.GetLuaFunction, and its result is pushed
			// back to Lua as is.
			var ret=Common.GetLuaFunction(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Clear_s(IntPtr l) {
		try {
			Common.Clear();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DATA_DELIMITER_LEVEL_0(IntPtr l) {
		try {
			pushValue(l,true);
			// Pushes the char array the static field holds right now, converted by pushValue for
			// Lua.
			pushValue(l,Common.DATA_DELIMITER_LEVEL_0);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_DATA_DELIMITER_LEVEL_0(IntPtr l) {
		try {
			System.Char[] v;
			// checkArray builds a char array from the Lua value at index 2, and the assignment
			// swaps in that whole array instead of changing the old one.
			checkArray(l,2,out v);
			Common.DATA_DELIMITER_LEVEL_0=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_DATA_DELIMITER_LEVEL_1(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,Common.DATA_DELIMITER_LEVEL_1);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_DATA_DELIMITER_LEVEL_1(IntPtr l) {
		try {
			System.Char[] v;
			checkArray(l,2,out v);
			Common.DATA_DELIMITER_LEVEL_1=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"Common");
		addMember(l,Log_s);
		addMember(l,LogWarning_s);
		addMember(l,LogError_s);
		addMember(l,currentTimeMillis_s);
		addMember(l,GetLodDistance_s);
		addMember(l,CalcRayEnterPos_s);
		addMember(l,GetLuaFunction_s);
		addMember(l,Clear_s);
		// Both delimiter arrays are static properties, so any reader in Lua or C# sees a change
		// made here.
		addMember(l,"DATA_DELIMITER_LEVEL_0",get_DATA_DELIMITER_LEVEL_0,set_DATA_DELIMITER_LEVEL_0,false);
		addMember(l,"DATA_DELIMITER_LEVEL_1",get_DATA_DELIMITER_LEVEL_1,set_DATA_DELIMITER_LEVEL_1,false);
		// null means Common gets no Lua constructor and no parent type.
		createTypeMetatable(l,null, typeof(Common));
	}
}
