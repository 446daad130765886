/*
 * Displays the player's lucky-wheel win count from player data and leaves the string formatting to
 * ValueDisplayer.
 */
using FMod;
using UnityEngine;

public class LuckyWheelWinCountDisplayer : ValueDisplayer<int>
{
    private PlayerData playerData;

    public void Awake()
    {
        playerData = Entry.Instance.playerDataObject.Data;
    }

    protected override int GetCurrentValue()
    {
        return playerData.LuckyWheelWinCount;
    }
}
