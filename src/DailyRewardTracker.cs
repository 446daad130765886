/*
 * Holds the static daily-reward state: which day of a 30-day cycle is due and whether today's
 * reward is taken. Awake marks a first launch as collected. Otherwise it waits for InternetTime's
 * first update, then compares the internet date with the last collected date. Collect records that
 * date and day in player data and raises OnCollected.
 */
using System;
using UnityEngine;

public class DailyRewardTracker : MonoBehaviour
{
    private static DateTime currentDateTime = DateTime.MinValue;

    public static int CurrentConsecutiveDay { get; private set; } = -1;

    public static DailyRewardStatus Status { get; private set; } = DailyRewardStatus.Unvailable;

    public static event Action OnAvailable;
    public static event Action OnCollected;

    /***************************************/

    public void Awake()
    {
        if (Entry.Instance.IsFirstLaunch)
        {
            Status = DailyRewardStatus.Collected;
            return;
        }

        // LastUpdated starts at -1 and becomes Time.time + 1 on success, so any value above zero
        // means a date is ready.
        if (InternetTime.LastUpdated <= 0)
        {
            InternetTime.OnUpdated += InternetTime_OnUpdated;
            return;
        }

        Init();
    }

    public static void Collect()
    {
        if (Status != DailyRewardStatus.NotCollected)
        {
            Debug.LogErrorFormat("Tryied collect daily reward when status is {0}", Status);
            return;
        }

        PlayerData data = Entry.Instance.playerDataObject.Data;
        data.LastTimeCollectedDailyReward = currentDateTime;
        data.LastDailyRewardConsecutiveDay = CurrentConsecutiveDay;

        Status = DailyRewardStatus.Collected;

        OnCollected?.Invoke();
    }

    private static void InternetTime_OnUpdated()
    {
        // Unsubscribing first stops a later InternetTime update from running Init again.
        InternetTime.OnUpdated -= InternetTime_OnUpdated;
        Init();
    }

    private static void Init()
    {
        // .Date drops the time of day, so any two times on the same calendar date compare equal.
        currentDateTime = InternetTime.UpdatedDateTime.Date;
        DateTime lastCollected = Entry.Instance.playerDataObject.Data.LastTimeCollectedDailyReward.Date;

        if (currentDateTime == lastCollected)
        {
            Status = DailyRewardStatus.Collected;
            return;
        }

        // Days run 0 to 29 and wrap: a last day of 5 gives 6, and 29 gives 0. The day advances by
        // one however many calendar days have passed.
        if (Entry.Instance.playerDataObject.Data.LastDailyRewardConsecutiveDay >= 29)
        {
            CurrentConsecutiveDay = 0;
        }
        else
        {
            CurrentConsecutiveDay = Entry.Instance.playerDataObject.Data.LastDailyRewardConsecutiveDay + 1;
        }

        Status = DailyRewardStatus.NotCollected;

        DailyRewardTracker.OnAvailable?.Invoke();
    }
}
