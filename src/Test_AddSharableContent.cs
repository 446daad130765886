/*
 * Test buttons that build sharable content from random values and offer it to SharableCenter.
 */
using UnityEngine;

public class Test_AddSharableContent : MonoBehaviour
{
    public void WonLuckyWheel()
    {
        // Integer Random.Range excludes its maximum, so this passes 50 to 199. CollectedHat gets 1
        // to 19, and BeatSpecialStickman gets 1 or 2.
        SharableContent sharableContent
            = Entry.Instance.sharableContentBuilder.WonLuckyWheel(Random.Range(50, 200),
            500000);

        SharableCenter.TryAddSharableContent(sharableContent);
    }

    public void CollectedHat()
    {
        SharableContent sharableContent
            = Entry.Instance.sharableContentBuilder.CollectedHat(Random.Range(1, 20));

        SharableCenter.TryAddSharableContent(sharableContent);
    }

    public void BeatSpecialStickman()
    {
        SharableContent sharableContent =
            Entry.Instance.sharableContentBuilder.BeatSpecialStickman(Random.Range(1, 3),
            Entry.Instance.stickmanMan.CurrentMaxHealth);

        SharableCenter.TryAddSharableContent(sharableContent);
    }
}
