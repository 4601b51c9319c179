/*
 * Exposes the static members of LLHSDKUtils, plus a constructor, to Lua scripts through SLua. Each
 * wrapper reads its arguments from the Lua stack starting at index 1, calls the matching static
 * method, then pushes true as a success flag followed by any string result. It returns how many
 * values it pushed so Lua knows how many results to take. Any exception is caught and handed to
 * error instead of escaping into the native Lua caller. reg fills the LLHSDKUtils table with every
 * wrapper and then builds its metatable, so scripts can reach these members only after reg has run
 * on the Lua state.
 */
using SLua;
using System;

public class Lua_LLHSDKUtils : LuaObject
{
	/// <summary>
	/// Marks the method as a LuaCSFunction callback that native Lua code can invoke directly.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			LLHSDKUtils o = new LLHSDKUtils();
			// The success flag goes first and the object second, so the return count of 2 covers
			// both.
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			// error builds the failure result Lua receives, so the exception does not cross back
			// into native code.
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetQUARORIOAppID_s(IntPtr l)
	{
		try
		{
			string arg0;
			// Static wrappers have no self on the stack, so the first Lua argument sits at index
			// 1.
			checkType(l, 1, out arg0);
			LLHSDKUtils.SetQUARORIOAppID(arg0);
			pushValue(l, true);
			// Returning 1 hands Lua only the success flag, because the wrapped call returns
			// nothing.
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetQUARORIOGameID_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			LLHSDKUtils.SetQUARORIOGameID(arg0);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetQUARORIOAdjustToken_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			LLHSDKUtils.SetQUARORIOAdjustToken(arg0);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetVersionName_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			LLHSDKUtils.SetVersionName(arg0);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SetVersionCode_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			LLHSDKUtils.SetVersionCode(arg0);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ClearSkuItems_s(IntPtr l)
	{
		try
		{
			// This call takes no arguments, so nothing is read from the stack before it.
			LLHSDKUtils.ClearSkuItems();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Init_s(IntPtr l)
	{
		try
		{
			LLHSDKUtils.Init();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int getAppID_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.getAppID();
			pushValue(l, true);
			// Getters push the success flag and then the string, and return 2 so Lua receives
			// both, for example ok, id = LLHSDKUtils.getAppID().
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int getGameID_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.getGameID();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int getAdjustToken_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.getAdjustToken();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetPackageName_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetPackageName();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetIdfa_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetIdfa();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetAndroidId_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetAndroidId();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetOSType_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetOSType();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetOSVersion_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetOSVersion();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetAppVersion_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetAppVersion();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetDeviceModel_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetDeviceModel();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int GetChannelId_s(IntPtr l)
	{
		try
		{
			System.String v=LLHSDKUtils.GetChannelId();
			pushValue(l, true);
			pushValue(l,v);
			return 2;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int QueryCurrentUser_s(IntPtr l)
	{
		try
		{
			LLHSDKUtils.QueryCurrentUser();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Login_s(IntPtr l)
	{
		try
		{
			LLHSDKUtils.Login();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int SwitchOrBind_s(IntPtr l)
	{
		try
		{
			LLHSDKUtils.SwitchOrBind();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Switch_s(IntPtr l)
	{
		try
		{
			LLHSDKUtils.Switch();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Pay_s(IntPtr l)
	{
		try
		{
			string arg0;
			// Arguments are read in call order from indexes 1 to 3, so Lua must pass two strings
			// and then a number.
			checkType(l, 1, out arg0);
			string arg1;
			checkType(l, 2, out arg1);
			int arg2;
			// The third argument is read as an int from a Lua number.
			checkType(l, 3, out arg2);
			LLHSDKUtils.Pay(arg0, arg1, arg2);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int EventLog_s(IntPtr l)
	{
		try
		{
			string arg0;
			// All four arguments are read as strings, at indexes 1 to 4 in call order.
			checkType(l, 1, out arg0);
			string arg1;
			checkType(l, 2, out arg1);
			string arg2;
			checkType(l, 3, out arg2);
			string arg3;
			checkType(l, 4, out arg3);
			LLHSDKUtils.EventLog(arg0, arg1, arg2, arg3);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int QuerySkus_s(IntPtr l)
	{
		try
		{
			System.String[] arg0;
			// checkArray turns the Lua value at index 1 into a string array before the call.
			checkArray(l, 1, out arg0);
			LLHSDKUtils.QuerySkus(arg0);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CustomerServerConversation_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			System.String[] arg1;
			// The array comes second here, after the string at index 1, so it is read from index
			// 2.
			checkArray(l, 2, out arg1);
			LLHSDKUtils.CustomerServerConversation(arg0, arg1);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int CustomerServerFAQ_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			System.String[] arg1;
			checkArray(l, 2, out arg1);
			LLHSDKUtils.CustomerServerFAQ(arg0, arg1);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int TermsOfService_s(IntPtr l)
	{
		try
		{
			LLHSDKUtils.TermsOfService();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int WebView_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			LLHSDKUtils.WebView(arg0);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int Update_s(IntPtr l)
	{
		try
		{
			LLHSDKUtils.Update();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	public static void reg(IntPtr l)
	{
		// getTypeTable opens the Lua table named LLHSDKUtils. Each addMember then registers a
		// wrapper under its method name, and SLua reads the _s suffix as marking a static member
		// and drops it from the Lua-side name.
		getTypeTable(l,"LLHSDKUtils");
		addMember(l, SetQUARORIOAppID_s);
		addMember(l, SetQUARORIOGameID_s);
		addMember(l, SetQUARORIOAdjustToken_s);
		addMember(l, SetVersionName_s);
		addMember(l, SetVersionCode_s);
		addMember(l, ClearSkuItems_s);
		addMember(l, Init_s);
		addMember(l, getAppID_s);
		addMember(l, getGameID_s);
		addMember(l, getAdjustToken_s);
		addMember(l, GetPackageName_s);
		addMember(l, GetIdfa_s);
		addMember(l, GetAndroidId_s);
		addMember(l, GetOSType_s);
		addMember(l, GetOSVersion_s);
		addMember(l, GetAppVersion_s);
		addMember(l, GetDeviceModel_s);
		addMember(l, GetChannelId_s);
		addMember(l, QueryCurrentUser_s);
		addMember(l, Login_s);
		addMember(l, SwitchOrBind_s);
		addMember(l, Switch_s);
		addMember(l, Pay_s);
		addMember(l, EventLog_s);
		addMember(l, QuerySkus_s);
		addMember(l, CustomerServerConversation_s);
		addMember(l, CustomerServerFAQ_s);
		addMember(l, TermsOfService_s);
		addMember(l, WebView_s);
		addMember(l, Update_s);
		// This must come after all addMember calls, because it finishes the type table and
		// attaches constructor so Lua can create LLHSDKUtils instances.
		createTypeMetatable(l, constructor, typeof(LLHSDKUtils));
	}
}
