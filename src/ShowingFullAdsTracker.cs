using UnityEngine;

/// <summary>
/// True while a full-screen ad shows.
/// </summary>
public class ShowingFullAdsTracker : MonoBehaviour
{
    public bool IsShowingFullAds { get; set; }
}
