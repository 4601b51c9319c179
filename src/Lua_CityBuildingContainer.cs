/*
 * Exposes one static CityBuildingContainer call to Lua that takes a container and a float and
 * returns its result.
 */
using System;
using SLua;
public class Lua_CityBuildingContainer : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetChangeBuildingNumS_s(IntPtr l) {
		try {
			CityBuildingContainer a1;
			checkType(l,1,out a1);
			System.Single a2;
			checkType(l,2,out a2);
			// The result is pushed after true, so Lua gets a single value and the return of 2
			// counts the flag.
			var ret=CityBuildingContainer.GetChangeBuildingNumS(a1,a2);
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"CityBuildingContainer");
		addMember(l,GetChangeBuildingNumS_s);
		createTypeMetatable(l,null, typeof(CityBuildingContainer),typeof(UnityEngine.MonoBehaviour));
	}
}
