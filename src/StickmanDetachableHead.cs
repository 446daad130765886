/*
 * A head whose weight depends on time and game state. It returns 0 for minTimeToDrop real seconds
 * after the session's first head, and 0 while full-screen ads show. Before any hat has dropped it
 * returns firstHatDetachableWeight; after that it returns detachableWeight.
 */
using UnityEngine;

public class StickmanDetachableHead : StickmanDetachable
{
    [Header("StickmanDetachableHead")]
    [SerializeField]
    private float firstHatDetachableWeight = 1f;
    [SerializeField]
    private float minTimeToDrop = 60;


    /// <summary>
    /// This is static and uses -99 to mean unset, so every head shares one start time for the whole
    /// session.
    /// </summary>
    private static float startTime = -99f;

    /***********************************/

    public override float Weight
    {
        get
        {
            if (startTime < 0)
            {
                startTime = Time.realtimeSinceStartup;
                return 0;
            }

            // With a start at 10 s, a read at 50 s and the default 60: 40 < 60, so the weight is
            // 0.
            if (Time.realtimeSinceStartup - startTime < minTimeToDrop)
            {
                return 0;
            }

            if (Entry.Instance.showingFullAdsTracker.IsShowingFullAds)
            {
                return 0;
            }

            if (Entry.Instance.playerDataObject.Data.HatDropsCount == 0)
            {
                return firstHatDetachableWeight;
            }

            return detachableWeight;
        }
    }

    public void Awake()
    {
        if (startTime < 0)
        {
            startTime = Time.realtimeSinceStartup;
        }
    }
}
