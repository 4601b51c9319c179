/*
 * Exposes the static ImageTextMiddleHelper.AlignMidS to Lua, which acts on a component passed as
 * its only argument.
 */
using System;
using SLua;
public class Lua_ImageTextMiddleHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AlignMidS_s(IntPtr l) {
		try {
			ImageTextMiddleHelper a1;
			// The component must come first; a missing or wrong value fails the check.
			checkType(l,1,out a1);
			ImageTextMiddleHelper.AlignMidS(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"ImageTextMiddleHelper");
		addMember(l,AlignMidS_s);
		createTypeMetatable(l,null, typeof(ImageTextMiddleHelper),typeof(UnityEngine.MonoBehaviour));
	}
}
