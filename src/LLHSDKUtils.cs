/*
 * Exposes the QUARORIO LLHSDK calls to Lua as static wrappers and holds app and version values
 * that Lua sets and reads back. Init hands the SDK SendJsonMessageToLua as its callback, which
 * only queues the JSON string; Update later drains that queue and forwards each message to
 * GameRoot.GameApp_SendMessageToLua, so callbacks reach Lua only when Update runs. The shared
 * queue is locked on both sides so enqueuing and draining can happen on different threads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
using SLua;

[SLua.CustomLuaClassAttribute]
public class LLHSDKUtils
{
	private const string LUADLL = "EngineDll";

	private static string m_curAppUid = string.Empty;

	private static Queue<string> callbackqueue = new Queue<string>();

	private static ArrayList m_SkuItems = new ArrayList();

	/// <summary>
	/// These hold empty strings until the matching Set methods run, and the get methods return them
	/// as stored.
	/// </summary>
	private static string m_QUARORIO_AppID = string.Empty;
	private static string m_QUARORIO_GameID = string.Empty;
	private static string m_QUARORIO_AdjustToken = string.Empty;
	private static string m_lastpayitem = string.Empty;

	/// <summary>
	/// GetAppVersion returns this stored name, not a value read from the SDK, so SetVersionName
	/// must run first.
	/// </summary>
	private static string m_VersionName = string.Empty;
	private static string m_VersionCode = string.Empty;

	public static void SetQUARORIOAppID(string id)
	{
		m_QUARORIO_AppID = id;
	}
	public static void SetQUARORIOGameID(string id)
	{
		m_QUARORIO_GameID = id;
	}
	public static void SetQUARORIOAdjustToken(string adjust)
	{
		m_QUARORIO_AdjustToken = adjust;
	}

	static string QUARORIO_GetAppID()
	{
		return m_QUARORIO_AppID;
	}

	static string QUARORIO_GetGameID()
	{
		return m_QUARORIO_GameID;
	}

	static string QUARORIO_GetAdjustToken()
	{
		return m_QUARORIO_AdjustToken;
	}

	public static void SetVersionName(string str)
	{
		m_VersionName = str;
	}

	static string getApplicationVersionName()
	{
		return m_VersionName;
	}

	public static void SetVersionCode(string str)
	{
		m_VersionCode = str;
	}

	static string getApplicationVersionCode()
	{
		return m_VersionCode;
	}

	public static void ClearSkuItems()
	{
		m_SkuItems.Clear();
	}

	public static void Init()
	{
		// Passes SendJsonMessageToLua as the callback, which is how SDK JSON results enter the
		// queue drained by Update.
		QUARORIO.SDK.LLHSDK.QUARORIOInit(SendJsonMessageToLua);
	}

	public static string getAppID()
	{
		return QUARORIO_GetAppID();
	}

	public static string getGameID()
	{
		return QUARORIO_GetGameID();
	}

	public static string getAdjustToken()
	{
		return QUARORIO_GetAdjustToken();
	}

	public static string GetPackageName()
	{
		return QUARORIO.SDK.LLHSDK.QUARORIOGetPackageName();
	}

	public static string GetIdfa()
	{
		return QUARORIO.SDK.LLHSDK.QUARORIOGetIdfa();
	}

	public static string GetAndroidId()
	{
		return QUARORIO.SDK.LLHSDK.QUARORIOGetAndroidId();
	}

	public static string GetOSType()
	{
		return QUARORIO.SDK.LLHSDK.QUARORIOGetOSType();
	}

	public static string GetOSVersion()
	{
		return QUARORIO.SDK.LLHSDK.QUARORIOGetOSVersion();
	}

	public static string GetAppVersion()
	{
		return getApplicationVersionName();
	}

	public static string GetDeviceModel()
	{
		return QUARORIO.SDK.LLHSDK.QUARORIOGetDeviceModel();
	}

	public static string GetChannelId()
	{
		return QUARORIO.SDK.LLHSDK.QUARORIOGetChannelId();
	}

	public static void QueryCurrentUser()
	{
		QUARORIO.SDK.LLHSDK.QUARORIOQueryCurrentUser();
	}

	public static void Login()
	{
		QUARORIO.SDK.LLHSDK.QUARORIOLogin();
    }

    public static void SwitchOrBind()
	{
		QUARORIO.SDK.LLHSDK.QUARORIOSwitchOrBind();
	}

	public static void Switch()
	{
		QUARORIO.SDK.LLHSDK.QUARORIOSwitch();
	}

	public static void Pay(string productId, string ext, int type)
	{
		QUARORIO.SDK.LLHSDK.QUARORIOPay(productId, ext, type);
	}

	public static void EventLog(string key, string param1, string param2, string param3)
	{
		QUARORIO.SDK.LLHSDK.QUARORIOEventLog(key, param1, param2, param3);
	}

	public static void QuerySkus(string[] productIds)
	{
		QUARORIO.SDK.LLHSDK.QUARORIOQuerySkus(productIds);
	}

	public static void CustomerServerConversation(string hastable, params string[] tags)
	{
		QUARORIO.SDK.LLHSDK.QUARORIOCustomerServerConversation(hastable, tags);
	}

	public static void CustomerServerFAQ(string hastable, params string[] tags)
	{
		QUARORIO.SDK.LLHSDK.QUARORIOCustomerServerFAQ(hastable, tags);
	}

	public static void TermsOfService()
	{
		QUARORIO.SDK.LLHSDK.QUARORIOTermsOfService();
	}

	public static void WebView(string url)
	{
		QUARORIO.SDK.LLHSDK.QUARORIOWebView(url);
	}

	/// <summary>
	/// Kept out of the Lua bindings; it only enqueues under the lock so the caller returns at once,
	/// leaving delivery to Update.
	/// </summary>
	[SLua.DoNotToLua]
	public static void SendJsonMessageToLua(string js)
	{
		lock (callbackqueue)
		{
			callbackqueue.Enqueue(js);
		}
	}


	public static void Update()
	{
		lock (callbackqueue)
		{
			try
			{
				// Drains everything queued so far, in arrival order; if forwarding throws, the
				// failing message is already dequeued and is not requeued, while any later ones
				// stay queued for the next Update.
				while (callbackqueue.Count != 0)
				{
					var js = callbackqueue.Dequeue();
					// Runs while the lock is held, so new callbacks wait until this loop finishes.
					GameRoot.GameApp_SendMessageToLua(js);
				}
			}
			catch (Exception e)
			{
				Unity3dUtils.PlatformDebugExceptionLog(e);
			}
		}
	}
}
