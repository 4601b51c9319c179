/*
 * Exposes HTTPResponse to Lua through SLua using the same pattern: reg fills the HTTPResponse type
 * table with two methods and five read-write fields, then passes constructor to
 * createTypeMetatable. Each getter pushes the success flag true and then the field value, and
 * returns 2. Each setter reads slot 2, assigns it to the field and returns 1. Method wrappers use
 * the same flag-then-result order, and any exception becomes a Lua error through error.
 */
using System;
using SLua;
[UnityEngine.Scripting.Preserve]
public class Lua_HTTPResponse : LuaObject {
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int constructor(IntPtr l) {
	try {
		// The overload is chosen by stack size. A call with no arguments leaves only the slot-1
		// value, so argc is 1 and the parameterless constructor runs. Passing one byte array gives
		// argc 2. Any other count, such as 3, falls through to the "New object failed." error.
		int argc = LuaDLL.lua_gettop(l);
		HTTPResponse o;
		if(argc==1){
			o=new HTTPResponse();
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		else if(argc==2){
			byte[] a1;
			// Slot 2 must convert to a byte array, which checkArray writes into a1.
			checkArray(l,2,out a1);
			o=new HTTPResponse(a1);
			pushValue(l,true);
			pushValue(l,o);
			return 2;
		}
		return error(l,"New object failed.");
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int GetResponseText(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		// Returns 2 values: the success flag followed by the text from GetResponseText.
		var ret=self.GetResponseText();
		pushValue(l,true);
		pushValue(l,ret);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int SaveResponseToFile(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		string a1;
		checkType(l,2,out a1);
		// Only the flag is pushed, so Lua receives no value back from saving.
		self.SaveResponseToFile(a1);
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int get_restartcount(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		pushValue(l,true);
		pushValue(l,self.restartcount);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int set_restartcount(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		int v;
		checkType(l,2,out v);
		self.restartcount=v;
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int get_StatusCode(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		pushValue(l,true);
		pushValue(l,self.StatusCode);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int set_StatusCode(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		int v;
		checkType(l,2,out v);
		self.StatusCode=v;
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int get_Error(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		pushValue(l,true);
		pushValue(l,self.Error);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int set_Error(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		string v;
		checkType(l,2,out v);
		self.Error=v;
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int get_Received(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		pushValue(l,true);
		pushValue(l,self.Received);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int set_Received(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		long v;
		// Received is a long, so it is read as a 64-bit value rather than the int used for
		// restartcount and StatusCode.
		checkType(l,2,out v);
		self.Received=v;
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int get_FileName(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		pushValue(l,true);
		pushValue(l,self.FileName);
		return 2;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
[SLua.MonoPInvokeCallback(typeof(LuaCSFunction))]
static public int set_FileName(IntPtr l) {
	try {
		HTTPResponse self=(HTTPResponse)checkSelf(l);
		string v;
		checkType(l,2,out v);
		self.FileName=v;
		pushValue(l,true);
		return 1;
	}
	catch(Exception e) {
		return error(l,e);
	}
}
    public static void reg(IntPtr l) {
		getTypeTable(l,"HTTPResponse");
		addMember(l,GetResponseText);
		addMember(l,SaveResponseToFile);
		// All five fields are registered with both a getter and a setter. The instance flag is
		// true for each because every accessor reads self through checkSelf.
		addMember(l,"restartcount",get_restartcount,set_restartcount,true);
		addMember(l,"StatusCode",get_StatusCode,set_StatusCode,true);
		addMember(l,"Error",get_Error,set_Error,true);
		addMember(l,"Received",get_Received,set_Received,true);
		addMember(l,"FileName",get_FileName,set_FileName,true);
		createTypeMetatable(l,constructor, typeof(HTTPResponse));
    }
}
