/*
 * Exposes HTTPRequest to Lua through SLua: reg builds the HTTPRequest type table, attaches each
 * wrapper as a member, and passes constructor as the creation function. Each wrapper reads its
 * arguments from the Lua stack, calls the matching HTTPRequest member, and pushes true as a
 * success flag before any result. The return value is how many values were pushed. Any exception
 * is turned into a Lua error through error.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_HTTPRequest : LuaObject {
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int constructor(IntPtr l) {
	try {
		HTTPRequest o;
		string a1;
		checkType(l,2,out a1);
		string a2;
		checkType(l,3,out a2);
		int a3;
		checkType(l,4,out a3);
		System.Action<HTTPResponse> a4;
		LuaDelegation.checkDelegate(l,5,out a4);
		System.Action<HTTPResponse> a5;
		LuaDelegation.checkDelegate(l,6,out a5);
		o=new HTTPRequest(a1,a2,a3,a4,a5);
		pushValue(l,true);
		pushValue(l,o);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int SetPostData(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		string a1;
		checkType(l,2,out a1);
		self.SetPostData(a1);
		pushValue(l,true);
		// Returns 1 because only the success flag is pushed; the other void wrappers below follow
		// the same pattern.
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int AddPostData(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		string a1;
		checkType(l,2,out a1);
		string a2;
		checkType(l,3,out a2);
		self.AddPostData(a1,a2);
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int SetProxy(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		string a1;
		checkType(l,2,out a1);
		int a2;
		checkType(l,3,out a2);
		self.SetProxy(a1,a2);
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int AddHeader(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		string a1;
		checkType(l,2,out a1);
		string a2;
		checkType(l,3,out a2);
		self.AddHeader(a1,a2);
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int SetSavePath(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		string a1;
		checkType(l,2,out a1);
		self.SetSavePath(a1);
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int SetFileName(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		string a1;
		checkType(l,2,out a1);
		self.SetFileName(a1);
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int Start(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		self.Start();
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int get_ERR_EXCEPTION(IntPtr l) {
	try {
		// This is a static value, so no self is checked and it can be read from the type table
		// itself.
		pushValue(l,true);
		pushValue(l,HTTPRequest.ERR_EXCEPTION);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int set_ContentType(IntPtr l) {
	try {
		HTTPRequest self=(HTTPRequest)checkSelf(l);
		string v;
		checkType(l,2,out v);
		self.ContentType=v;
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
    public static void reg(IntPtr l) {
		// Members are added to the table opened by getTypeTable, and createTypeMetatable is called
		// last with constructor and the HTTPRequest type.
		getTypeTable(l,"HTTPRequest");
		addMember(l,SetPostData);
		addMember(l,AddPostData);
		addMember(l,SetProxy);
		addMember(l,AddHeader);
		addMember(l,SetSavePath);
		addMember(l,SetFileName);
		addMember(l,Start);
		// ERR_EXCEPTION has only a getter, and its last flag is false, matching a getter that
		// reads no self. ContentType below is write-only with no getter, and it is flagged true
		// because its setter uses self.
		addMember(l,"ERR_EXCEPTION",get_ERR_EXCEPTION,null,false);
		addMember(l,"ContentType",null,set_ContentType,true);
		createTypeMetatable(l,constructor, typeof(HTTPRequest));
    }
}
