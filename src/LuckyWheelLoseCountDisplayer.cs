/*
 * Displays the player's lucky-wheel loss count from player data and leaves the string formatting
 * to ValueDisplayer.
 */
using FMod;
using UnityEngine;

public class LuckyWheelLoseCountDisplayer : ValueDisplayer<int>
{
    private PlayerData playerData;

    public void Awake()
    {
        playerData = Entry.Instance.playerDataObject.Data;
    }

    protected override int GetCurrentValue()
    {
        return playerData.LuckyWheelLoseCount;
    }
}
