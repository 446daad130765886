using System;

[Serializable]
public class PlayerData
{
    public static event Action OnAdCoinsChanged;

    private int adCoins;

    /***************************************/

    /// <summary>
    /// DateTime ticks of the first launch; -1 until set.
    /// </summary>
    public long InstallTime { get; set; } = -1;

    public double CurrentDamageRate { get; set; }

    public int StickmanKilledCount { get; set; }
    public int HatDropsCount { get; set; }

    public int LuckyWheelSpinsCount { get; set; }
    public int LuckyWheelWinCount { get; set; }
    public int LuckyWheelLoseCount { get; set; }

    /// <summary>
    /// Seconds.
    /// </summary>
    public float TimeSpentInGame { get; set; }

    public DateTime LastTimeCollectedDailyReward { get; set; }
    public int LastDailyRewardConsecutiveDay { get; set; } = -1;

    public int AdCoins
    {
        get { return adCoins; }
        set
        {
            adCoins = value;
            OnAdCoinsChanged?.Invoke();
        }
    }

    public int RawPrescoins { get; set; }
    public int Prescoins { get; set; }
}
