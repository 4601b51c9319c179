/*
 * Exposes ExtHttp to Lua through its static GetInstance and the instance field m_restartcount.
 * There is no Lua constructor, so Lua reaches an instance through GetInstance and then reads or
 * writes the counter on it.
 */
using System;
using SLua;
public class Lua_ExtHttp : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetInstance_s(IntPtr l) {
		try {
			// The instance returned by ExtHttp.GetInstance is pushed as the single result.
			var ret=ExtHttp.GetInstance();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_restartcount(IntPtr l) {
		try {
			ExtHttp self=(ExtHttp)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_restartcount);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_restartcount(IntPtr l) {
		try {
			ExtHttp self=(ExtHttp)checkSelf(l);
			System.Int32 v;
			// The count must be an integer at index 2; index 1 holds the ExtHttp object.
			checkType(l,2,out v);
			self.m_restartcount=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"ExtHttp");
		addMember(l,GetInstance_s);
		// true registers m_restartcount per instance, so it is used on the object GetInstance
		// returns.
		addMember(l,"m_restartcount",get_m_restartcount,set_m_restartcount,true);
		createTypeMetatable(l,null, typeof(ExtHttp),typeof(UnityEngine.MonoBehaviour));
	}
}
