/*
 * Fetches the current date and time from a web service and keeps it in static state, together with
 * LastUpdated and an OnUpdated event. A static flag lets only one fetch run at a time across
 * instances. A network or HTTP error schedules another attempt after RetryInterval real seconds. A
 * parsed reply sets the date and LastUpdated, then fires OnUpdated.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class InternetTime : MonoBehaviour
{
    private const float RetryInterval = 120;

    /// <summary>
    /// -1 means never updated. After success it holds Time.time + 1, which stays above zero even at
    /// Time.time 0, as DailyRewardTracker's "&lt;= 0" check needs.
    /// </summary>
    public static float LastUpdated { get; private set; } = -1f;

    private static DateTime updatedDateTime;
    private static bool isUpdating = false;

    [SerializeField]
    private string dateTimeService = "https://time-service.example/services/datetime.php";

    [Header("Test")]
    [SerializeField]
    private bool test_useTestDate;

    [SerializeField]
    private string test_testDate;


    public static event Action OnUpdated;

    /*******************************************/

    public static DateTime UpdatedDateTime
    {
        get
        {
            if (LastUpdated < 0)
            {
                // Reading before the first successful update throws instead of returning a default
                // date.
                throw new Exception("InternetTime never updated");
            }

            return updatedDateTime;
        }
    }

    public void Awake()
    {
        TryUpdateNow();
    }

    public bool TryUpdateNow()
    {
        if (isUpdating)
        {
            return false;
        }

        StartCoroutine(UpdateDateTime());
        return true;
    }

    private IEnumerator UpdateDateTime()
    {
        isUpdating = true;

        // The test date set in the scene is processed in place of the web request.
        if (test_useTestDate && ProcessDateTimeResult(test_testDate))
        {
            LastUpdated = Time.time + 1f;
            OnUpdated?.Invoke();
            isUpdating = false;
            yield break;
        }

        using (UnityWebRequest webRequest = UnityWebRequest.Get(dateTimeService))
        {
            yield return webRequest.SendWebRequest();

            if (webRequest.isNetworkError || webRequest.isHttpError)
            {
                StartCoroutine(RetryUpdate());

                Debug.LogWarningFormat("InternetTime update error: {0}", webRequest.error);
 }
            else
            {
                // A reply that doesn't parse leaves the stored date and LastUpdated unchanged and
                // schedules no retry.
                bool success = ProcessDateTimeResult(webRequest.downloadHandler.text);

                if (success)
                {
                    LastUpdated = Time.time + 1f;

                    OnUpdated?.Invoke();
                }
            }

        }

        // Cleared after the request completes, or at destroy; the scheduled retry waits 120 s, so
        // by then this flag is already false.
        isUpdating = false;
    }

    private IEnumerator RetryUpdate()
    {
        yield return new WaitForSecondsRealtime(RetryInterval);
        TryUpdateNow();
    }

    private bool ProcessDateTimeResult(string dateTimeResult)
    {
        // DateTime.TryParse follows the current culture's rules, and the date is stored only when
        // parsing succeeds.
        bool success = DateTime.TryParse(dateTimeResult, out DateTime parsed);
        if (success)
        {
            updatedDateTime = parsed;
        }
        return success;
    }

    public void OnDestroy()
    {
        // A request in flight stops with this component; the next one may start.
        isUpdating = false;
    }
}
