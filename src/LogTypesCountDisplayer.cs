/*
 * Shows Reporter's log counts in the order exceptions, errors, asserts, warnings, logs, and
 * refreshes whenever Reporter adds a log while this is enabled.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LogTypesCountDisplayer : MonoBehaviour
{
    [SerializeField]
    private Text text;

    public void OnEnable()
    {
        // Refreshing on enable picks up logs that were added while disabled, since those raised no
        // update here.
        UpdateCount();
        Reporter.OnLogAdded += Reporter_OnLogAdded;
    }

    public void OnDisable()
    {
        // Unsubscribing on disable stops the static event from calling into a hidden object.
        Reporter.OnLogAdded -= Reporter_OnLogAdded;
    }

    private void Reporter_OnLogAdded()
    {
        UpdateCount();
    }

    private void UpdateCount()
    {
        string format = "{0} - {1} - {2} - {3} - {4}";
        // A count above 99 shows as "99+".
        text.text = string.Format(format,
            Reporter.GetLogTypeCount(LogType.Exception, 99),
            Reporter.GetLogTypeCount(LogType.Error, 99),
            Reporter.GetLogTypeCount(LogType.Assert, 99),
            Reporter.GetLogTypeCount(LogType.Warning, 99),
            Reporter.GetLogTypeCount(LogType.Log, 99));
    }
}
