// Stand-in for the Android notification plugin (com.bririvan.engine.UnityNotificationManager) that LocalPushNotification calls.
using System;
using System.Collections.Generic;

namespace com.bririvan.engine
{
    /// <summary>
    /// Keeps the scheduled notifications; one is showing once its time has passed.
    /// </summary>
    public static class UnityNotificationManager
    {
        public class Notification
        {
            public int id;
            public long delayMs, time;
            public string title, message;
            public bool showing => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() >= time;
        }

        public static readonly List<Notification> notifications = new List<Notification>();

        /// <summary>
        /// Ignores ticker, sound, vibrate, lights, icons, bgColor and unityClass, which the Android
        /// plugin uses for the notification it posts.
        /// </summary>
        public static void SetNotification(int id, long delayMs, string title, string message, string ticker, int sound, int vibrate,
            int lights, string bigIcon, string smallIcon, int bgColor, string unityClass)
        {
            notifications.RemoveAll(n => n.id == id);
            notifications.Add(new Notification { id = id, delayMs = delayMs, time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds() + delayMs, title = title, message = message });
        }

        public static void CancelPendingNotification(int id) => notifications.RemoveAll(n => n.id == id && !n.showing);

        public static void ClearShowingNotifications() => notifications.RemoveAll(n => n.showing);
    }
}
