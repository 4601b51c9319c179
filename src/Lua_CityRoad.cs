/*
 * Exposes the static CityRoad.SetSpriteCodeS to Lua, taking a road component and an integer code.
 */
using System;
using SLua;
public class Lua_CityRoad : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetSpriteCodeS_s(IntPtr l) {
		try {
			CityRoad a1;
			checkType(l,1,out a1);
			System.Int32 a2;
			// The code must be an integer; a non-integer fails the check and becomes a Lua error.
			checkType(l,2,out a2);
			CityRoad.SetSpriteCodeS(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"CityRoad");
		addMember(l,SetSpriteCodeS_s);
		createTypeMetatable(l,null, typeof(CityRoad),typeof(UnityEngine.MonoBehaviour));
	}
}
