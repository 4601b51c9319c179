/*
 * Exposes the static UICommon helpers to Lua. Because they are static, each reads its arguments
 * from position 1 on, pushes true before any result and reports exceptions through error(). No
 * constructor is registered, since UICommon is a static class.
 */
using System;
using SLua;
public class Lua_UICommon : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetRootCanvas_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			checkType(l,1,out a1);
			// ret is null when a1 has no Canvas on itself or above it, and it is still pushed
			// after the true flag.
			var ret=UICommon.GetRootCanvas(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetScale_s(IntPtr l) {
		try {
			UnityEngine.GameObject a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			UICommon.SetScale(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetAnchoredPosition_s(IntPtr l) {
		try {
			UnityEngine.RectTransform a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			UICommon.SetAnchoredPosition(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"UICommon");
		addMember(l,GetRootCanvas_s);
		addMember(l,SetScale_s);
		addMember(l,SetAnchoredPosition_s);
		createTypeMetatable(l,null, typeof(UICommon));
	}
}
