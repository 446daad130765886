/*
 * A scene-persistent singleton that cancels pending Android notifications whenever the app gains
 * focus and schedules a fresh set when it loses focus. On losing focus it empties its list and
 * raises OnRequestNotification, so subscribers can add entries through AddScheduledNotification.
 * It then sends each entry to the Android notification plugin with its delay.
 */
using System;
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;
using UnityEngine;

public class LocalNotificationsManager : MonoBehaviour
{
    [Serializable]
    public struct Notification
    {
        public string title;
        public string content;
        /// <summary>
        /// Because the delay is NonSerialized, it can't be set in the Inspector and has to be
        /// filled in by code.
        /// </summary>
        [NonSerialized]
        public TimeSpan delay;
    }

    public delegate void NotificationScheduler();

    /***************************************/

    public static LocalNotificationsManager Instance { get; private set; }

    public event NotificationScheduler OnRequestNotification;

    private List<Notification> scheduledNotifications = new List<Notification>();

    /***************************************/

    public void Awake()
    {
        // A later copy of this component destroys its own object, so the first Instance stays in
        // place.
        if (Instance != null)
        {
            Destroy(gameObject);
            return;
        }

        Instance = this;
        DontDestroyOnLoad(gameObject);

        RequestUserPermission();
        ClearAllNotifications();
    }

    public void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            ClearAllNotifications();
            return;
        }

        // Clearing first means each loss of focus schedules only what subscribers add now, not
        // entries from earlier losses.
        scheduledNotifications.Clear();

        OnRequestNotification?.Invoke();

        ScheduleAllNotifications();
    }

    public void AddScheduledNotification(Notification notification)
    {
        scheduledNotifications.Add(notification);
    }

    /***************************************/

    private void RequestUserPermission()
    {
        RequestAndroidUserPermission();
    }

    private void RequestIosUserPermission()
    {
    }

    private void RequestAndroidUserPermission()
    {
    }

    private void ClearAllNotifications()
    {
        ClearAllAndroidNotification();
    }

    private void ClearAllIosNotifications()
    {
    }

    private void ClearAllAndroidNotification()
    {
        NotificationManager.CancelAll();
    }

    private void ScheduleAllNotifications()
    {
        foreach (Notification notification in scheduledNotifications)
        {
            ScheduleNotification(notification);
        }
    }

    private void ScheduleNotification(Notification notification)
    {
        ScheduleAndroidNotification(notification);
    }

    private void ScheduleIosNotification(Notification notification)
    {
    }

    private void ScheduleAndroidNotification(Notification notification)
    {
        // The notification uses the app icon and an accent colour of RGB 0, 0.6, 1.
        NotificationManager.SendWithAppIcon(notification.delay, notification.title, notification.content,
            new Color(0f, 0.6f, 1f), NotificationIcon.AppIcon);
    }
}
