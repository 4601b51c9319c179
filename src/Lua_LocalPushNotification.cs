/*
 * Binds LocalPushNotification's static methods and a constructor into Lua through SLua. Each
 * wrapper reads its arguments from index 1, calls the static method, pushes true and returns 1, or
 * returns error(l,e) when an exception is thrown.
 */
using SLua;
using System;

public class Lua_LocalPushNotification : LuaObject
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int constructor(IntPtr l)
	{
		try
		{
			// The new instance is pushed after the success flag, which is why this method returns
			// 2.
			LocalPushNotification o = new LocalPushNotification();
			pushValue(l, true);
			pushValue(l, o);
			return 2;
		}
		catch (Exception e)
		{
			return error(l, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int RegisterLocalPushs_s(IntPtr l)
	{
		try
		{
			LocalPushNotification.RegisterLocalPushs();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int addLocalNotification_s(IntPtr l)
	{
		try
		{
			string arg0;
			checkType(l, 1, out arg0);
			string arg1;
			checkType(l, 2, out arg1);
			long arg2;
			// The four arguments are read in order as string, string, long and bool, so the long
			// at index 3 comes from a Lua number.
			checkType(l, 3, out arg2);
			bool arg3;
			checkType(l, 4, out arg3);
			LocalPushNotification.addLocalNotification(arg0, arg1, arg2, arg3);
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int callHide_s(IntPtr l)
	{
		try
		{
			LocalPushNotification.callHide();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ClearWhileReconnect_s(IntPtr l)
	{
		try
		{
			LocalPushNotification.ClearWhileReconnect();
			pushValue(l, true);
			return 1;
		}
		catch(Exception e)
		{
			return error(l,e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	public static int ClearNotifications_s(IntPtr l)
	{
		try
		{
			LocalPushNotification.ClearNotifications();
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
		// The table is named LocalPushNotification, and the _s suffix on each wrapper registers it
		// as a static function. The metatable is created last, after all members have been added.
		getTypeTable(l,"LocalPushNotification");
		addMember(l, RegisterLocalPushs_s);
		addMember(l, addLocalNotification_s);
		addMember(l, callHide_s);
		addMember(l, ClearWhileReconnect_s);
		addMember(l, ClearNotifications_s);
		createTypeMetatable(l, constructor, typeof(LocalPushNotification));
	}
}
