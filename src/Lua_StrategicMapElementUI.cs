/*
 * Exposes StrategicMapElementUI to Lua: the instance method WorldToUIPos and three static helpers
 * that take the component as their first argument. Instance calls find the component with
 * checkSelf at argument 1 and read their own parameters from 2 on, while the static _s wrappers
 * read everything from 1 on. All of them push true before any result and report exceptions through
 * error().
 */
using System;
using SLua;
public class Lua_StrategicMapElementUI : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int WorldToUIPos(IntPtr l) {
		try {
			StrategicMapElementUI self=(StrategicMapElementUI)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			System.Single a3;
			checkType(l,4,out a3);
			System.Boolean a4;
			checkType(l,5,out a4);
			// Three floats and a flag go in as separate Lua values, and the result is pushed after
			// the success flag, so this wrapper returns 2.
			var ret=self.WorldToUIPos(a1,a2,a3,a4);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetUIActiveS_s(IntPtr l) {
		try {
			StrategicMapElementUI a1;
			checkType(l,1,out a1);
			System.Boolean a2;
			checkType(l,2,out a2);
			StrategicMapElementUI.SetUIActiveS(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetCurveS_s(IntPtr l) {
		try {
			StrategicMapElementUI a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			System.String a3;
			checkType(l,3,out a3);
			StrategicMapElementUI.SetCurveS(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetPositionS_s(IntPtr l) {
		try {
			StrategicMapElementUI a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			System.Single a3;
			checkType(l,3,out a3);
			System.Single a4;
			checkType(l,4,out a4);
			// SetPositionS takes three separate floats after the component rather than a vector.
			StrategicMapElementUI.SetPositionS(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"StrategicMapElementUI");
		addMember(l,WorldToUIPos);
		addMember(l,SetUIActiveS_s);
		addMember(l,SetCurveS_s);
		addMember(l,SetPositionS_s);
		createTypeMetatable(l,null, typeof(StrategicMapElementUI),typeof(UnityEngine.MonoBehaviour));
	}
}
