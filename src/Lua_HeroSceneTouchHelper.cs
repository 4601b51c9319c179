/*
 * Binds HeroSceneTouchHelper for Lua: GetWorldPosition on an instance and read and write access to
 * its m_heroSceneCamera field. There is no Lua constructor, so Lua works with an existing
 * component, passed as self at index 1.
 */
using System;
using SLua;
public class Lua_HeroSceneTouchHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetWorldPosition(IntPtr l) {
		try {
			HeroSceneTouchHelper self=(HeroSceneTouchHelper)checkSelf(l);
			System.Single a1;
			// Two floats come from indices 2 and 3, after self.
			checkType(l,2,out a1);
			System.Single a2;
			checkType(l,3,out a2);
			// GetWorldPosition's result is pushed as the single value Lua gets back.
			var ret=self.GetWorldPosition(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_heroSceneCamera(IntPtr l) {
		try {
			HeroSceneTouchHelper self=(HeroSceneTouchHelper)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_heroSceneCamera);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_heroSceneCamera(IntPtr l) {
		try {
			HeroSceneTouchHelper self=(HeroSceneTouchHelper)checkSelf(l);
			UnityEngine.Camera v;
			// The new camera at index 2 replaces the field's reference.
			checkType(l,2,out v);
			self.m_heroSceneCamera=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"HeroSceneTouchHelper");
		addMember(l,GetWorldPosition);
		// true makes m_heroSceneCamera a per-instance property.
		addMember(l,"m_heroSceneCamera",get_m_heroSceneCamera,set_m_heroSceneCamera,true);
		// null means no Lua constructor, and MonoBehaviour is set as the parent type.
		createTypeMetatable(l,null, typeof(HeroSceneTouchHelper),typeof(UnityEngine.MonoBehaviour));
	}
}
