/*
 * Exposes RssAnimation to Lua: an instance Play method and the static instance field. Play reads
 * the component from argument 1 and its three parameters from arguments 2 to 4, in the order
 * RssAniGroup, GameObject, int. Each wrapper pushes true before any result and reports exceptions
 * through error().
 */
using System;
using SLua;
public class Lua_RssAnimation : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Play(IntPtr l) {
		try {
			RssAnimation self=(RssAnimation)checkSelf(l);
			RssAnimation.RssAniGroup a1;
			checkType(l,2,out a1);
			UnityEngine.GameObject a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			self.Play(a1,a2,a3);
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
			pushValue(l,RssAnimation.instance);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_instance(IntPtr l) {
		try {
			RssAnimation v;
			checkType(l,2,out v);
			// The setter replaces the shared static reference, so later get_instance calls and C#
			// code reading RssAnimation.instance see the new object.
			RssAnimation.instance=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"RssAnimation");
		addMember(l,Play);
		addMember(l,"instance",get_instance,set_instance,false);
		createTypeMetatable(l,null, typeof(RssAnimation),typeof(UnityEngine.MonoBehaviour));
	}
}
