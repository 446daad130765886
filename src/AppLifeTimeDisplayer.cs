/*
 * Shows the days elapsed since the player's recorded install time. It reads the clock in ticks and
 * formats the difference with the Inspector-set format string.
 */
using FMod;
using System;
using UnityEngine;

public class AppLifeTimeDisplayer : ValueDisplayer<long>
{
    [Header("AppLifeTimeDisplayer")]
    [SerializeField]
    private string formatString;

    private PlayerData playerData;

    public void Awake()
    {
        playerData = Entry.Instance.playerDataObject.Data;
    }

    protected override string GetString(long value)
    {
        // A negative install time means none is recorded, so "NaN" is shown instead of a day
        // count.
        if (playerData.InstallTime < 0)
        {
            return "NaN";
        }

        return TimeSpan.FromTicks(value - playerData.InstallTime).TotalDays.ToString(formatString);
    }

    protected override bool IsDifferentValue(long oldValue, long newValue)
    {
        // A tick is 100 ns, so 60000 ticks is 6 ms of clock advance.
        return newValue - oldValue > 60000;
    }

    protected override long GetCurrentValue()
    {
        return DateTime.Now.Ticks;
    }
}
