/*
 * Requests the advertising identifier and logs it when it arrives. The callback's tracking flag
 * and error message are not read.
 */
using UnityEngine;

public class ShowIDFA : MonoBehaviour
{
    public void Log()
    {
        Application.RequestAdvertisingIdentifierAsync((advertisingId, trackingEnabled, errorMsg) =>
        {
            Debug.LogFormat("Android Advertising ID: {0}", advertisingId);
        });
    }
}
