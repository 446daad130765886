/*
 * A test hook that adds a 30-second notification each time LocalNotificationsManager asks for
 * notifications, which happens when the app loses focus.
 */
using System;
using UnityEngine;

public class Test_LocalNotification : MonoBehaviour
{
	public void Schedule30sLocalNotif()
    {
        // Removing before adding keeps a single subscription however often the button is pressed;
        // removing a handler that isn't attached does nothing.
        LocalNotificationsManager.Instance.OnRequestNotification -= Instance_OnRequestNotification;
        LocalNotificationsManager.Instance.OnRequestNotification += Instance_OnRequestNotification;
    }

	private void Instance_OnRequestNotification()
    {
        LocalNotificationsManager.Notification notification = new LocalNotificationsManager.Notification()
        {
            content = "Test body",
            delay = TimeSpan.FromSeconds(30),
            title = "Test Title"
        };

        LocalNotificationsManager.Instance.AddScheduledNotification(notification);
    }
}
