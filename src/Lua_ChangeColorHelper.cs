/*
 * Binds ChangeColorHelper for Lua: a static SetColor that takes the component as an argument, and
 * the instance field m_change_color_sprite. Instance accessors get the component from checkSelf at
 * index 1, and the setter takes the new Transform from index 2.
 */
using System;
using SLua;
public class Lua_ChangeColorHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetColor_s(IntPtr l) {
		try {
			ChangeColorHelper a1;
			// The component comes in as an ordinary argument at index 1, not as self, because
			// SetColor is static.
			checkType(l,1,out a1);
			UnityEngine.Color a2;
			checkType(l,2,out a2);
			ChangeColorHelper.SetColor(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_change_color_sprite(IntPtr l) {
		try {
			// checkSelf reads the object at index 1, and the cast throws if it is not a
			// ChangeColorHelper.
			ChangeColorHelper self=(ChangeColorHelper)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_change_color_sprite);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_change_color_sprite(IntPtr l) {
		try {
			ChangeColorHelper self=(ChangeColorHelper)checkSelf(l);
			UnityEngine.Transform v;
			checkType(l,2,out v);
			self.m_change_color_sprite=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"ChangeColorHelper");
		addMember(l,SetColor_s);
		// true makes this an instance property, reached through a component object rather than the
		// type table.
		addMember(l,"m_change_color_sprite",get_m_change_color_sprite,set_m_change_color_sprite,true);
		createTypeMetatable(l,null, typeof(ChangeColorHelper),typeof(UnityEngine.MonoBehaviour));
	}
}
