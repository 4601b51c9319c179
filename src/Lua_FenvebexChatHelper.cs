/*
 * Binds FenvebexChatHelper for Lua as a constructible type with a static GetInstance and many
 * instance methods. Instance wrappers get the helper from checkSelf at index 1 and read their
 * arguments from index 2 onward in declaration order. All of them forward the call once every
 * argument passes its type check. Only GetVersionCode and GetInstance return a value to Lua; the
 * rest push just true. A failed check or an exception inside the helper is reported to Lua through
 * error.
 */
using System;
using SLua;
public class Lua_FenvebexChatHelper : LuaObject {
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int constructor(IntPtr l) {
		try {
			FenvebexChatHelper o;
			// This creates a new helper object; a Lua caller that wants the one GetInstance
			// returns must use that instead.
			o=new FenvebexChatHelper();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetCallback(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			FenvebexChatHelper.LLCCallback a1;
			// LuaDelegation.checkDelegate turns the Lua function at index 2 into an LLCCallback
			// delegate before it is stored through SetCallback.
			LuaDelegation.checkDelegate(l,2,out a1);
			self.SetCallback(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Init(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.String a1;
			// The four strings sit at indices 2 to 5, in the order Init takes them.
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.String a4;
			checkType(l,5,out a4);
			self.Init(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetUserInfo(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.Int64 a1;
			// The first argument is read as Int64 and the next two as strings.
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			self.SetUserInfo(a1,a2,a3);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int StartFenvebexChatUI(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.UInt32 a1;
			// The first argument must fit System.UInt32, so a negative number or a fraction fails
			// the check.
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			self.StartFenvebexChatUI(a1,a2);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int CloseFenvebexChatUI(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			self.CloseFenvebexChatUI();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ExecuteAction(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.UInt32 a1;
			// The arguments are a UInt32, two strings and an Int32 at indices 2 to 5.
			checkType(l,2,out a1);
			System.String a2;
			checkType(l,3,out a2);
			System.String a3;
			checkType(l,4,out a3);
			System.Int32 a4;
			checkType(l,5,out a4);
			self.ExecuteAction(a1,a2,a3,a4);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetVersionCode(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			// This is the only instance method here whose result goes back to Lua.
			var ret=self.GetVersionCode();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Stop(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			// Stop and Resume take no arguments beyond self.
			self.Stop();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int Resume(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			self.Resume();
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetIsShowTranslation(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.Boolean a1;
			// Index 2 must hold a boolean.
			checkType(l,2,out a1);
			self.SetIsShowTranslation(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetIMViewVersion(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.SetIMViewVersion(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetChatMessageList(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.Int64 a1;
			// The seven numbers at indices 2 to 8 are typed Int64, Int64, Int32, Int64, Int32,
			// Int32, Int32 in that order. Nothing is returned to Lua, so any results must reach
			// Lua some other way.
			checkType(l,2,out a1);
			System.Int64 a2;
			checkType(l,3,out a2);
			System.Int32 a3;
			checkType(l,4,out a3);
			System.Int64 a4;
			checkType(l,5,out a4);
			System.Int32 a5;
			checkType(l,6,out a5);
			System.Int32 a6;
			checkType(l,7,out a6);
			System.Int32 a7;
			checkType(l,8,out a7);
			self.GetChatMessageList(a1,a2,a3,a4,a5,a6,a7);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int ExecuteShareMessage(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// The single string argument is passed through to ExecuteShareMessage unchanged.
			self.ExecuteShareMessage(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int AddChatSelectCommand(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			// AddChatSelectCommand and SetLanguage each take one string from index 2.
			self.AddChatSelectCommand(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int SetLanguage(IntPtr l) {
		try {
			FenvebexChatHelper self=(FenvebexChatHelper)checkSelf(l);
			System.String a1;
			checkType(l,2,out a1);
			self.SetLanguage(a1);
			pushValue(l,true);
			return 1;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static public int GetInstance_s(IntPtr l) {
		try {
			// Static accessor; it reads no arguments and pushes the instance ExtHttp-style,
			// without going through the constructor.
			var ret=FenvebexChatHelper.GetInstance();
			pushValue(l,true);
			pushValue(l,ret);
			return 2;
		}
		catch(Exception e) {
			return error(l,e);
		}
	}

	static public void reg(IntPtr l) {
		getTypeTable(l,"FenvebexChatHelper");
		// Names without the _s suffix are instance methods called on a helper object.
		addMember(l,SetCallback);
		addMember(l,Init);
		addMember(l,SetUserInfo);
		addMember(l,StartFenvebexChatUI);
		addMember(l,CloseFenvebexChatUI);
		addMember(l,ExecuteAction);
		addMember(l,GetVersionCode);
		addMember(l,Stop);
		addMember(l,Resume);
		addMember(l,SetIsShowTranslation);
		addMember(l,SetIMViewVersion);
		addMember(l,GetChatMessageList);
		addMember(l,ExecuteShareMessage);
		addMember(l,AddChatSelectCommand);
		addMember(l,SetLanguage);
		addMember(l,GetInstance_s);
		// The constructor is registered, so Lua can also create a helper object directly.
		createTypeMetatable(l,constructor, typeof(FenvebexChatHelper));
	}
}
