/*
 * Shows the player's CurrentDamageRate, which DamageRateLogger keeps updated, as a large-number
 * string from BigNumberStringUnited.
 */
using UnityEngine;
using UnityEngine.UI;
using FMod;

public class DamageRateDisplayer : ValueDisplayer<double>
{
    private PlayerData playerData;

    /********************************************/

    public void Awake()
    {
        playerData = Entry.Instance.playerDataObject.Data;
    }

    protected override double GetCurrentValue()
    {
        return playerData.CurrentDamageRate;
    }

    protected override string GetString(double value)
    {
        return BigNumberStringUnited.ToLargeNumberString(value);
    }
}
