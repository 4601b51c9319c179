/*
 * Queues local push notifications through static calls and hands them to an Android Java plugin
 * class. addLocalNotification stores or retimes entries in a static list, stamped in milliseconds.
 * callHide first cancels every id it sent last time, then schedules the queue again with fresh
 * random ids, so repeated calls replace rather than stack notifications. ClearWhileReconnect drops
 * the queue, and RegisterLocalPushs clears notifications already showing.
 */
#region

using SLua;
using UnityEngine;

#endregion

[CustomLuaClass]
public class LocalPushNotification
{
	/// <summary>
	/// Only the first 50 queued entries, in insertion order, are scheduled by callHide; later ones
	/// stay queued but are not sent.
	/// </summary>
	private static int max_alarm = 50;

	private static string fullClassName = "com.bririvan.engine.UnityNotificationManager";

	private class NotifyItem
	{
		public string ptitle;
		public string pContent;
		public long ptime_stamp;
		public bool isDailyLoop;
	}

	private static System.Collections.ArrayList m_notifyList;

	/// <summary>
	/// Ids sent by the last callHide, cancelled before the queue is sent again.
	/// </summary>
	private static System.Collections.Generic.List<int> m_sentIds = new System.Collections.Generic.List<int>();

	private static System.Random m_random = new System.Random();

	// single gateway here, so that schedule should first clear, then callback to set
	public static void RegisterLocalPushs()
	{
        ClearNotifications();
    }

	//添加本地推送
	public static void addLocalNotification(string title, string message, long delayseconds, bool pIsDailyloop)
	{
		if (m_notifyList == null)
			m_notifyList = new System.Collections.ArrayList();
		for (int i = 0; i < m_notifyList.Count; i++)
		{
			NotifyItem tmp = (NotifyItem)m_notifyList[i];
			// An entry with the same title and message is retimed in place rather than added
			// again; a 60-second delay sets its stamp to now plus 60,000 ms.
			if (tmp.ptitle.CompareTo(title) == 0 && tmp.pContent.CompareTo(message) == 0)
			{
				tmp.ptime_stamp = Common.currentTimeMillis() + delayseconds * 1000;
				tmp.isDailyLoop = pIsDailyloop;
				return;
			}
		}
		NotifyItem newItem = new NotifyItem();
		newItem.ptime_stamp = Common.currentTimeMillis() + delayseconds * 1000;
		newItem.isDailyLoop = pIsDailyloop;
		newItem.ptitle = title;
		newItem.pContent = message;
		Common.Log("local push：" + title + ":" + message);
		m_notifyList.Add(newItem);
	}

	public static void callHide()
	{
		// While the queue is null this returns before cancelling, so ids from an earlier send stay
		// scheduled.
		if (m_notifyList == null)
			return;
		long now = Common.currentTimeMillis();
		foreach (int id in m_sentIds)
			CancelNotification(id);
		m_sentIds.Clear();
		for (int i = 0; i < m_notifyList.Count && i < max_alarm; i++)
		{
			NotifyItem itemSend = (NotifyItem)m_notifyList[i];
			// A daily entry whose time has passed comes round again a day later.
			while (itemSend.isDailyLoop && itemSend.ptime_stamp <= now + 1000)
				itemSend.ptime_stamp += 24 * 3600 * 1000L;
			// Entries due within the next second are not sent but stay queued; the delay is cut to
			// whole seconds, so 5,500 ms ahead is passed as 5.
			if (itemSend.ptime_stamp > now + 1000)
				SendNotification_impl((itemSend.ptime_stamp - now) / 1000, itemSend.ptitle, itemSend.pContent);
		}
	}

	public static void ClearWhileReconnect()
	{
		if (m_notifyList != null)
		{
			m_notifyList.Clear();
			m_notifyList = null;
		}
	}

	private static void SendNotification_impl(long delaySeconds, string title, string message)
	{
		Color32 bgColor = new Color32(255, 68, 68, 255);
		bool sound = true;
		bool vibrate = true;
		bool lights = true;
		string bigIcon = string.Empty;
		// Each send takes a fresh id from one generator, kept so that the next callHide cancels it.
		int id = m_random.Next();
		m_sentIds.Add(id);
		SendNotification_impl(id, delaySeconds, title, message, bgColor, sound, vibrate, lights, bigIcon);
	}

	private static void SendNotification_impl(int id, long delaySeconds, string title, string message, Color32 bgColor, bool sound = true, bool vibrate = true, bool lights = true, string bigIcon = "")
	{
		// A newly constructed object is never null, so this test always passes and only names the
		// instance.
		if (new AndroidJavaClass(fullClassName) is AndroidJavaClass pluginClass)
		{
			Common.Log("UNITY_ANDROID OneTime");
            // The delay goes back to milliseconds and the message is passed twice. The colour is
            // packed as r*65536+g*256+b, so 255, 68, 68 gives 16729156, with alpha dropped.
            pluginClass.CallStatic("SetNotification", id, delaySeconds * 1000, title, message, message, sound ? 1 : 0, vibrate ? 1 : 0, lights ? 1 : 0, bigIcon, "notify_icon_small", bgColor.r * 65536 + bgColor.g * 256 + bgColor.b, Application.identifier);
		}
	}

	private static void CancelNotification(int id)
	{

		if (new AndroidJavaClass(fullClassName) is AndroidJavaClass pluginClass)
			pluginClass.CallStatic("CancelPendingNotification", id);
	}

	public static void ClearNotifications()
	{
		if (new AndroidJavaClass(fullClassName) is AndroidJavaClass pluginClass)
			pluginClass.CallStatic("ClearShowingNotifications");
	}
}
