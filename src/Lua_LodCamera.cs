/*
 * Exposes LodCamera to Lua through SLua: two instance methods, one static method, an instance
 * field and a static field. Instance wrappers take the LodCamera from stack index 1 with
 * checkSelf, so their own arguments start at index 2, while static wrappers read from index 1.
 * Results go back as a true success flag plus the value, and any exception is handed to error.
 */
using SLua;
using System;
using UnityEngine;
public class Lua_LodCamera : LuaObject {
	static public void reg(IntPtr l) {
		getTypeTable(l,"LodCamera");
		addMember(l,GetMapPieceWidth);
		addMember(l,GetLodLevelByDxf);
		addMember(l,ReadLodArrayFromGameDataS_s);
		// The trailing flag marks m_blur_plane as an instance member and instance as a static one.
		// Each getter and setter pair backs reads and writes of that name in Lua.
		addMember(l,"m_blur_plane",get_m_blur_plane,set_m_blur_plane,true);
		addMember(l,"instance",get_instance,set_instance,false);
		// Passing null registers no constructor for Lua, and LodBase is given as the base type of
		// LodCamera.
		createTypeMetatable(l,null, typeof(LodCamera),typeof(LodBase));
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetMapPieceWidth(IntPtr l) {
		try {
			LodCamera self=(LodCamera)checkSelf(l);
			var ret=self.GetMapPieceWidth();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetLodLevelByDxf(IntPtr l) {
		try {
			LodCamera self=(LodCamera)checkSelf(l);
			System.Single a1;
			// Index 2 holds the argument because index 1 holds self, and the Lua number is read as
			// a float.
			checkType(l,2,out a1);
			var ret=self.GetLodLevelByDxf(a1);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ReadLodArrayFromGameDataS_s(IntPtr l) {
		try {
			LodCamera a1;
			// The static method takes the camera as an ordinary argument, so it is read from index
			// 1 rather than through checkSelf.
			checkType<LodCamera>(l,1,out a1);
			LodCamera.ReadLodArrayFromGameDataS(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_blur_plane(IntPtr l) {
		try {
			LodCamera self=(LodCamera)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_blur_plane);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_blur_plane(IntPtr l) {
		try {
			LodCamera self=(LodCamera)checkSelf(l);
			UnityEngine.GameObject v;
			// The new value sits at index 2, after self, and is read as a GameObject.
			checkType<UnityEngine.GameObject>(l,2,out v);
			self.m_blur_plane=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_instance(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,LodCamera.instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_instance(IntPtr l) {
		try {
			LodCamera v;
			// Static setters have no self, yet the value is still read from index 2, which leaves
			// index 1 unused by this wrapper.
			checkType<LodCamera>(l,2,out v);
			LodCamera.instance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}
}
