using System;

public enum DailyRewardStatus
{
    Unvailable,
    NotCollected,
    Collected
}

public enum DailyRewardType
{
    AdCoin,
    RawPrescoin,
    Prescoin
}

/// <summary>
/// One day of the daily reward table.
/// </summary>
[Serializable]
public class DailyRewardData
{
    public DailyRewardType dailyRewardType;
    public int amount;
    public int backgroundLevel;

    public void Apply()
    {
        PlayerData data = Entry.Instance.playerDataObject.Data;
        switch (dailyRewardType)
        {
            case DailyRewardType.AdCoin:
                data.AdCoins += amount;
                break;
            case DailyRewardType.RawPrescoin:
                data.RawPrescoins += amount;
                break;
            case DailyRewardType.Prescoin:
                data.Prescoins += amount;
                break;
        }
    }
}
