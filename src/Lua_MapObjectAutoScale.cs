/*
 * Exposes a MapObjectAutoScale component to Lua: its InverseScale method and read-write access to
 * m_start_scale, m_end_scale and m_scale_time. Each wrapper takes the component from Lua argument
 * 1 with checkSelf, so a new value comes from argument 2. It pushes true before any result,
 * returns how many values it pushed, and sends an exception back through error(). reg() binds the
 * names to these functions and declares MonoBehaviour as the base type.
 */
using System;
using SLua;
public class Lua_MapObjectAutoScale : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int InverseScale(IntPtr l) {
		try {
			// InverseScale reads nothing beyond the component itself and returns only the success
			// flag.
			MapObjectAutoScale self=(MapObjectAutoScale)checkSelf(l);
			self.InverseScale();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_start_scale(IntPtr l) {
		try {
			MapObjectAutoScale self=(MapObjectAutoScale)checkSelf(l);
			pushValue(l,true);
			// Vector3 is a value type, so what is pushed is a copy of the field, not a reference
			// into the component.
			pushValue(l,self.m_start_scale);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_start_scale(IntPtr l) {
		try {
			MapObjectAutoScale self=(MapObjectAutoScale)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.m_start_scale=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_end_scale(IntPtr l) {
		try {
			MapObjectAutoScale self=(MapObjectAutoScale)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_end_scale);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_end_scale(IntPtr l) {
		try {
			MapObjectAutoScale self=(MapObjectAutoScale)checkSelf(l);
			UnityEngine.Vector3 v;
			checkType(l,2,out v);
			self.m_end_scale=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_scale_time(IntPtr l) {
		try {
			MapObjectAutoScale self=(MapObjectAutoScale)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_scale_time);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_scale_time(IntPtr l) {
		try {
			MapObjectAutoScale self=(MapObjectAutoScale)checkSelf(l);
			System.Single v;
			checkType(l,2,out v);
			// The assignment comes after checkType, so if reading argument 2 throws, m_scale_time
			// keeps its old value.
			self.m_scale_time=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"MapObjectAutoScale");
		addMember(l,InverseScale);
		// true marks these three as instance fields, read and written on a component.
		addMember(l,"m_start_scale",get_m_start_scale,set_m_start_scale,true);
		addMember(l,"m_end_scale",get_m_end_scale,set_m_end_scale,true);
		addMember(l,"m_scale_time",get_m_scale_time,set_m_scale_time,true);
		// No constructor is registered here, unlike MapCityManager and Unity3dUtils, which pass
		// one.
		createTypeMetatable(l,null, typeof(MapObjectAutoScale),typeof(UnityEngine.MonoBehaviour));
	}
}
