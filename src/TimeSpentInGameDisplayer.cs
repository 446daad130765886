/*
 * Shows the player's TimeSpentInGame divided by 3600, as hours.
 */
using UnityEngine;
using FMod;

public class TimeSpentInGameDisplayer : ValueDisplayer<float>
{
    [Header("TimeSpentInGameDisplayer")]
    [SerializeField]
    private string formatString = "0.00 'hrs'";

    /******************************************/

    private PlayerData playerData;

    public void Awake()
    {
        playerData = Entry.Instance.playerDataObject.Data;
    }

    protected override string GetString(float value)
    {
        // A value of 5400 gives 1.5, which the default format shows as "1.50 hrs"; the quoted
        // 'hrs' is literal text.
        return (value / 3600).ToString(formatString);
    }

    protected override float GetCurrentValue()
    {
        return playerData.TimeSpentInGame;
    }
}
