using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The 30-day reward table (days 0 to 29); its values are in DailyRewardDataSetting.json.
/// </summary>
public class DailyRewardDataSetting : ScriptableObject
{
    [SerializeField]
    private List<DailyRewardData> rewards;

    public DailyRewardData GetRewardData(int day)
    {
        return rewards[day];
    }
}
