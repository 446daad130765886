/// <summary>
/// The game's events, sent through Tenjin.
/// </summary>
public static class MyAnalytics
{
    public static void LogCollectDailyReward(int day)
    {
        InitTenjin.TenjinInstance.SendEvent("CollectDailyReward", day.ToString());
    }
}
