/*
 * Gives Lua read and write access to the static camera field of CSWorldCamera, a component that
 * gets no Lua constructor.
 */
using System;
using SLua;
public class Lua_CSWorldCamera : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_camera(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,CSWorldCamera.camera);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_camera(IntPtr l) {
		try {
			UnityEngine.Camera v;
			// The value at index 2 must be a Camera for the assignment to go through.
			checkType(l,2,out v);
			CSWorldCamera.camera=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"CSWorldCamera");
		addMember(l,"camera",get_camera,set_camera,false);
		// null means Lua cannot construct CSWorldCamera, and MonoBehaviour is given as its parent
		// type for inherited members.
		createTypeMetatable(l,null, typeof(CSWorldCamera),typeof(UnityEngine.MonoBehaviour));
	}
}
