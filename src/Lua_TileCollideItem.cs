/*
 * Exposes the m_size and m_pos fields of a TileCollideItem component to Lua as read-write instance
 * fields. No methods are bound and no constructor is registered. Each accessor gets the component
 * with checkSelf, pushes true before any value and sends exceptions to error().
 */
using System;
using SLua;
public class Lua_TileCollideItem : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_size(IntPtr l) {
		try {
			TileCollideItem self=(TileCollideItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_size);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_size(IntPtr l) {
		try {
			TileCollideItem self=(TileCollideItem)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			// Vector2 is a value type, so the whole field is replaced by the vector read from
			// argument 2; set_m_pos works the same way.
			self.m_size=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_pos(IntPtr l) {
		try {
			TileCollideItem self=(TileCollideItem)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_pos);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_pos(IntPtr l) {
		try {
			TileCollideItem self=(TileCollideItem)checkSelf(l);
			UnityEngine.Vector2 v;
			checkType(l,2,out v);
			self.m_pos=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"TileCollideItem");
		addMember(l,"m_size",get_m_size,set_m_size,true);
		addMember(l,"m_pos",get_m_pos,set_m_pos,true);
		createTypeMetatable(l,null, typeof(TileCollideItem),typeof(UnityEngine.MonoBehaviour));
	}
}
