// Stand-in for the SimpleAndroidNotifications plug-in: the device's list of scheduled notifications.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon
    {
        AppIcon
    }

    public static class NotificationManager
    {
        public static List<string> Scheduled = new List<string>();

        public static void SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon)
        {
            Scheduled.Add($"{title}/{message} in {delay.TotalSeconds} s");
            Debug.Log("Notification scheduled: " + Scheduled[Scheduled.Count - 1]);
        }

        public static void CancelAll()
        {
            Debug.Log($"Notifications cancelled: {Scheduled.Count}");
            Scheduled.Clear();
        }
    }
}
