using FMod;
using UnityEngine;

public class SharableContentBuilder : MonoBehaviour
{
    [SerializeField]
    private string wonLuckyWheelFormat = "I won {0} coins of {1} on the lucky wheel!";
    [SerializeField]
    private string collectedHatFormat = "I collected hat #{0}!";
    [SerializeField]
    private string beatSpecialStickmanFormat = "I beat special stickman #{0} with {1} health!";

    /***************************************/

    public SharableContent WonLuckyWheel(int coins, int jackpot)
    {
        return Build(wonLuckyWheelFormat, coins, jackpot);
    }

    public SharableContent CollectedHat(int hatId)
    {
        return Build(collectedHatFormat, hatId);
    }

    public SharableContent BeatSpecialStickman(int stickmanId, double health)
    {
        return Build(beatSpecialStickmanFormat, stickmanId, BigNumberStringUnited.ToLargeNumberString(health));
    }

    private SharableContent Build(string format, params object[] values)
    {
        return new SharableContent { Message = string.Format(format, values) };
    }
}
