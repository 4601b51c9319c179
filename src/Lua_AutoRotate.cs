/*
 * Exposes AutoRotate's m_rotateSpeed vector to Lua as a read-write instance property; no
 * constructor is registered and MonoBehaviour is the base type.
 */
using System;
using SLua;
public class Lua_AutoRotate : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_rotateSpeed(IntPtr l) {
		try {
			AutoRotate self=(AutoRotate)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_rotateSpeed);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_rotateSpeed(IntPtr l) {
		try {
			AutoRotate self=(AutoRotate)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			// Vector3 is a struct, so the component keeps a copy; changing the Lua-side vector
			// afterwards does not affect it.
			self.m_rotateSpeed=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"AutoRotate");
		addMember(l,"m_rotateSpeed",get_m_rotateSpeed,set_m_rotateSpeed,true);
		createTypeMetatable(l,null, typeof(AutoRotate),typeof(UnityEngine.MonoBehaviour));
	}
}
