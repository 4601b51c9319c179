/*
 * Exposes SpriteDualHelper to Lua: its two static helpers, the instance field m_mask_sprite, the
 * static material cache s_mat_catch and the read-only MASK_TEXTURE constant. The static wrappers
 * take the component as argument 1, and the instance accessors get it with checkSelf. Every
 * wrapper pushes true before any result and sends exceptions through error().
 */
using System;
using SLua;
public class Lua_SpriteDualHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int UpdateDualTex_S_s(IntPtr l) {
		try {
			SpriteDualHelper a1;
			checkType(l,1,out a1);
			// Assigning m_mask_sprite from Lua does not by itself change the material; calling
			// this builds or reuses the cached material for the current mask.
			SpriteDualHelper.UpdateDualTex_S(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetColor_S_s(IntPtr l) {
		try {
			SpriteDualHelper a1;
			checkType(l,1,out a1);
			System.String a2;
			checkType(l,2,out a2);
			UnityEngine.Color a3;
			checkType(l,3,out a3);
			// The arguments are the component, a shader color property name and the color, read
			// from Lua positions 1 to 3.
			SpriteDualHelper.SetColor_S(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_m_mask_sprite(IntPtr l) {
		try {
			SpriteDualHelper self=(SpriteDualHelper)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.m_mask_sprite);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_m_mask_sprite(IntPtr l) {
		try {
			SpriteDualHelper self=(SpriteDualHelper)checkSelf(l);
			UnityEngine.Sprite v;
			checkType(l,2,out v);
			self.m_mask_sprite=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_s_mat_catch(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,SpriteDualHelper.s_mat_catch);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_s_mat_catch(IntPtr l) {
		try {
			System.Collections.Generic.Dictionary<System.String,UnityEngine.Material> v;
			checkType(l,2,out v);
			// Replacing the dictionary drops every cached material from lookup, so renderers set
			// up afterwards build fresh materials.
			SpriteDualHelper.s_mat_catch=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_MASK_TEXTURE(IntPtr l) {
		try {
			pushValue(l,true);
			pushValue(l,SpriteDualHelper.MASK_TEXTURE);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"SpriteDualHelper");
		addMember(l,UpdateDualTex_S_s);
		addMember(l,SetColor_S_s);
		addMember(l,"m_mask_sprite",get_m_mask_sprite,set_m_mask_sprite,true);
		addMember(l,"s_mat_catch",get_s_mat_catch,set_s_mat_catch,false);
		// The setter is null because MASK_TEXTURE is a const, so Lua can read it but cannot write
		// it.
		addMember(l,"MASK_TEXTURE",get_MASK_TEXTURE,null,false);
		createTypeMetatable(l,null, typeof(SpriteDualHelper),typeof(UnityEngine.MonoBehaviour));
	}
}
