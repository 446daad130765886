using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Counts every log by type.
/// </summary>
public class Reporter : MonoBehaviour
{
    private static Dictionary<LogType, int> counts = new Dictionary<LogType, int>();

    public static event Action OnLogAdded;

    /***************************************/

    public void Awake()
    {
        Application.logMessageReceived += Application_logMessageReceived;
    }

    /// <summary>
    /// The count as text; past max it reads "99+" for a max of 99.
    /// </summary>
    public static string GetLogTypeCount(LogType type, int max)
    {
        counts.TryGetValue(type, out int count);
        return count > max ? max + "+" : count.ToString();
    }

    private static void Application_logMessageReceived(string condition, string stackTrace, LogType type)
    {
        counts.TryGetValue(type, out int count);
        counts[type] = count + 1;

        OnLogAdded?.Invoke();
    }
}
