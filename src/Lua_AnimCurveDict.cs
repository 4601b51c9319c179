/*
 * Binds AnimCurveDict to Lua. Each function takes the component from stack slot 1, reads any
 * argument from slot 2, pushes true followed by any result, and returns how many values it pushed.
 * reg installs GetCurve and the m_curves property, then builds the metatable.
 */
using System;
using SLua;
public class Lua_AnimCurveDict : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetCurve(IntPtr l) {
		try {
			AnimCurveDict self=(AnimCurveDict)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			var ret=self.GetCurve(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_curves(IntPtr l) {
		try {
			AnimCurveDict self=(AnimCurveDict)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_curves);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_curves(IntPtr l) {
		try {
			AnimCurveDict self=(AnimCurveDict)checkSelf(l);
			System.Collections.Generic.Dictionary<System.String,UnityEngine.AnimationCurve> v;
			checkType(l,2,out v);
			self.m_curves=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"AnimCurveDict");
		addMember(l,GetCurve);
		addMember(l,"m_curves",get_m_curves,set_m_curves,true);
		// A null constructor means Lua cannot create one; UnityEngine.MonoBehaviour is given as
		// the base type.
		createTypeMetatable(l,null, typeof(AnimCurveDict),typeof(UnityEngine.MonoBehaviour));
	}
}
