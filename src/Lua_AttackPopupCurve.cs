/*
 * Binds the AttackPopupCurve component to Lua: two methods that each take one number, and
 * read-write access to two animation curves and a GameObject. Each function takes the component
 * from slot 1, reads its argument from slot 2, then pushes true and any result. The count it
 * returns tells SLua how many values were pushed. Exceptions become Lua errors through error(l,e).
 */
using System;
using SLua;
public class Lua_AttackPopupCurve : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetScale(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			System.Single a1;
			// A Lua number is read as System.Single for the float parameter.
			checkType(l,2,out a1);
			self.SetScale(a1);
			pushValue(l,true);
			// Only the success flag goes back, since SetScale returns nothing.
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetOffset(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			System.Single a1;
			checkType(l,2,out a1);
			self.SetOffset(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CloverScaleCurve(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CloverScaleCurve);
			// Two values go back: the flag, then the curve itself.
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CloverScaleCurve(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			UnityEngine.AnimationCurve v;
			checkType(l,2,out v);
			self.CloverScaleCurve=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_CloverOffsetCurve(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.CloverOffsetCurve);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_CloverOffsetCurve(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			UnityEngine.AnimationCurve v;
			checkType(l,2,out v);
			self.CloverOffsetCurve=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int get_content(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			pushValue(l,true);
			pushValue(l,self.content);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int set_content(IntPtr l) {
		try {
			AttackPopupCurve self=(AttackPopupCurve)checkSelf(l);
			UnityEngine.GameObject v;
			checkType(l,2,out v);
			self.content=v;
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	/// <summary>
	/// Order matters: getTypeTable comes first, then the methods, then the properties with getter,
	/// setter and true for instance members, and createTypeMetatable comes last.
	/// </summary>
	static public void reg(IntPtr l) {
		getTypeTable(l,"AttackPopupCurve");
		addMember(l,SetScale);
		addMember(l,SetOffset);
		addMember(l,"CloverScaleCurve",get_CloverScaleCurve,set_CloverScaleCurve,true);
		addMember(l,"CloverOffsetCurve",get_CloverOffsetCurve,set_CloverOffsetCurve,true);
		addMember(l,"content",get_content,set_content,true);
		// No constructor is registered, and MonoBehaviour is named as the base type.
		createTypeMetatable(l,null, typeof(AttackPopupCurve),typeof(UnityEngine.MonoBehaviour));
	}
}
