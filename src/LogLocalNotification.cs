/*
 * Marked obsolete; its Awake has no body, so attaching it has no effect.
 */
using System;
using Assets.SimpleAndroidNotifications;
using UnityEngine;

[Obsolete]
public class LogLocalNotification : MonoBehaviour
{
    public void Awake()
    {
    }
}
