/*
 * Exposes Unity3dUtils to Lua: a no-argument constructor and four static methods, each reading its
 * arguments from position 1 on. Every wrapper pushes true before any result and turns an exception
 * into an error() return. None of the four methods pushes a return value.
 */
using System;
using SLua;
public class Lua_Unity3dUtils : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			Unity3dUtils o;
			o=new Unity3dUtils();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int debuglog_for7475_s(IntPtr l) {
		try {
			System.Boolean a1;
			checkType(l,1,out a1);
			Unity3dUtils.debuglog_for7475(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RestartGame_s(IntPtr l) {
		try {
			// RestartGame and RestartGameCallFromRestartScense read no Lua arguments, so anything
			// Lua passes is ignored.
			Unity3dUtils.RestartGame();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int RestartGameCallFromRestartScense_s(IntPtr l) {
		try {
			Unity3dUtils.RestartGameCallFromRestartScense();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int PlatformDebugExceptionLog_s(IntPtr l) {
		try {
			System.Exception a1;
			// The argument must already be a System.Exception object held by Lua, because
			// checkType is asked for exactly that type.
			checkType(l,1,out a1);
			Unity3dUtils.PlatformDebugExceptionLog(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"Unity3dUtils");
		addMember(l,debuglog_for7475_s);
		addMember(l,RestartGame_s);
		addMember(l,RestartGameCallFromRestartScense_s);
		addMember(l,PlatformDebugExceptionLog_s);
		createTypeMetatable(l,constructor, typeof(Unity3dUtils));
	}
}
